/*
 * Carries a bool flag and a target level at tags 1 and 2. The class itself does not relate the two
 * values or check either of them.
 */
namespace Protos
{
  /// <summary>
  /// Levels the player up.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerLevelUpRequest")]
  public class PlayerLevelUpRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// False is the default and is skipped, so the flag reaches the wire only when it is true.
    /// </summary>
    private bool _levelUpNextXp = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_up_next_xp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool LevelUpNextXp
    {
      get { return _levelUpNextXp; }
      set { _levelUpNextXp = value; }
    }
    /// <summary>
    /// Level 0 is not written; level 12 goes out as 0x10 0x0C.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Level
    {
      get { return _level; }
      set { _level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
