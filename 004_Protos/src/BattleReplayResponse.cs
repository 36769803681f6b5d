/*
 * Wraps a single optional BattleReplay under tag 1. When the sender leaves it null nothing is
 * written and the decoded property stays null, so callers must check it before reading its lists.
 */
namespace Protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleReplayResponse")]
  public class BattleReplayResponse : global::ProtoBuf.IExtensible
  {
    private BattleReplay _battleReplay;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battle_replay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(BattleReplay))]
    public BattleReplay BattleReplay
    {
      get { return _battleReplay; }
      set { _battleReplay = value; }
    }

    /// <summary>
    /// Holds any undeclared fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
