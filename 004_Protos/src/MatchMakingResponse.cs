/*
 * Returns the matched opponent as a nested MatchedPlayer, a list of unit battle data, a guild
 * event rank and a count of remaining nexts. Player starts as null and stays null when the reply
 * omits it, so callers must check it before use.
 */
namespace Protos
{
  /// <summary>
  /// The opponent found, with the battle data of its units.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MatchMakingResponse")]
  public class MatchMakingResponse : global::ProtoBuf.IExtensible
  {
    private Protos.MatchedPlayer _player = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.MatchedPlayer Player
    {
      get { return _player; }
      set { _player = value; }
    }
    /// <summary>
    /// Tag 2 has no member, and this list uses tag 3. Reading appends entries in the order
    /// received. Nothing here fixes how the entries pair with the opponent's units.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.UnitBattleData> _unitBattleData = new global::System.Collections.Generic.List<Protos.UnitBattleData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"unit_battle_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.UnitBattleData> UnitBattleData
    {
      get { return _unitBattleData; }
    }
    /// <summary>
    /// A rank of 0 is the default and is not written, so it cannot be told apart from an absent
    /// rank.
    /// </summary>
    private int _currentGuildEventRank = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"current_guild_event_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CurrentGuildEventRank
    {
      get { return _currentGuildEventRank; }
      set { _currentGuildEventRank = value; }
    }
    /// <summary>
    /// RemainingNexts works the same way: 0 is omitted, and a value of 2 travels as key 0x28
    /// followed by 0x02.
    /// </summary>
    private int _remainingNexts = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"remaining_nexts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RemainingNexts
    {
      get { return _remainingNexts; }
      set { _remainingNexts = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
