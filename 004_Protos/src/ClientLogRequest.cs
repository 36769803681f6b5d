/*
 * Sends a list of ClientLog messages as repeated field 1, each entry a length-prefixed submessage
 * in list order.
 */
namespace Protos
{
  /// <summary>
  /// Sends the client's recent log lines.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientLogRequest")]
  public class ClientLogRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created with the object and never replaced; callers add entries, and an empty list encodes
    /// to zero bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.ClientLog> _log = new global::System.Collections.Generic.List<Protos.ClientLog>();
    [global::ProtoBuf.ProtoMember(1, Name=@"log", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.ClientLog> Log
    {
      get { return _log; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
