/*
 * Names the map and event a payment applies to, as two strings at tags 1 and 2 with empty strings
 * as defaults.
 */
namespace Protos
{
  /// <summary>
  /// Pays to go on with a nexus map after a loss.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PayToContinueRequest")]
  public class PayToContinueRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty MapId equals the default and is not written, so the receiver sees it exactly as if
    /// the field had never been set.
    /// </summary>
    private string _mapId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string MapId
    {
      get { return _mapId; }
      set { _mapId = value; }
    }
    /// <summary>
    /// EventId goes out with key byte 0x12: tag 2 shifted left three bits, plus wire type 2 for
    /// length-delimited data.
    /// </summary>
    private string _eventId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
