/*
 * Requests the replay of one battle by naming a battle id and a player id. Both are strings that
 * start empty and are left off the wire when empty, so an unset id and an empty id look the same
 * to the reader.
 */
namespace Protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleReplayRequest")]
  public class BattleReplayRequest : global::ProtoBuf.IExtensible
  {
    private string _battleId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battle_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string BattleId
    {
      get { return _battleId; }
      set { _battleId = value; }
    }

    private string _playerId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string PlayerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    /// <summary>
    /// Keeps any undeclared fields from the incoming message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
