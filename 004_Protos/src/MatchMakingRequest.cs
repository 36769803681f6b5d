/*
 * Asks for an opponent, either a specific player by id or one within an event. Both ids are
 * optional strings, and empty ones are not sent.
 */
namespace Protos
{
  /// <summary>
  /// Asks for an opponent, a given one or one within an event.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MatchMakingRequest")]
  public class MatchMakingRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Numbering starts at 2. A field 1 received from a peer has no member here and ends up in the
    /// extension object instead of being lost. Nothing prevents both ids from being set.
    /// </summary>
    private string _enemyPlayerId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enemy_player_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EnemyPlayerId
    {
      get { return _enemyPlayerId; }
      set { _enemyPlayerId = value; }
    }
    private string _eventId = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EventId
    {
      get { return _eventId; }
      set { _eventId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
