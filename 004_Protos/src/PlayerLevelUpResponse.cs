/*
 * Returns six int values after a level-up: the level, the xp, the xp bounds of the current and
 * next level, and the stamina and energy maxima, at tags 1 to 6. Each is a plain get/set over a
 * private field, encoded as a varint and left out when zero. The class does not check whether the
 * xp values agree with each other.
 */
namespace Protos
{
  /// <summary>
  /// The player's level, xp and maxima after levelling up.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerLevelUpResponse")]
  public class PlayerLevelUpResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A level of 0 cannot be told apart from an unset level once decoded.
    /// </summary>
    private int _playerLevel = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PlayerLevel
    {
      get { return _playerLevel; }
      set { _playerLevel = value; }
    }
    private int _playerXp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PlayerXp
    {
      get { return _playerXp; }
      set { _playerXp = value; }
    }
    /// <summary>
    /// CurrentLevelXp and NextLevelXp are independent fields, and nothing here keeps CurrentLevelXp
    /// below NextLevelXp.
    /// </summary>
    private int _currentLevelXp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"current_level_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CurrentLevelXp
    {
      get { return _currentLevelXp; }
      set { _currentLevelXp = value; }
    }
    /// <summary>
    /// Values up to 127 take one byte after the key, so 100 encodes as 0x20 0x64 (key 4&lt;&lt;3 =
    /// 32).
    /// </summary>
    private int _nextLevelXp = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"next_level_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int NextLevelXp
    {
      get { return _nextLevelXp; }
      set { _nextLevelXp = value; }
    }
    /// <summary>
    /// The maxima are stored exactly as the sender sets them, negatives included, with no clamping.
    /// </summary>
    private int _maxStamina = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_stamina", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaxStamina
    {
      get { return _maxStamina; }
      set { _maxStamina = value; }
    }
    private int _maxEnergy = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"max_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaxEnergy
    {
      get { return _maxEnergy; }
      set { _maxEnergy = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
