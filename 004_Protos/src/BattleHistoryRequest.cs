/*
 * Carries one optional string, EventId, as field 1; left at "" it is not written, so the request
 * encodes to zero bytes and the receiver reads EventId as "".
 */
namespace Protos
{
  /// <summary>
  /// Asks for the player's past battles, optionally within one event.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleHistoryRequest")]
  public class BattleHistoryRequest : global::ProtoBuf.IExtensible
  {
    private string _eventId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
