/*
 * Declares no fields and so encodes to zero bytes; any extra fields the sender adds are held in
 * extensionObject and kept when it is serialized again.
 */
namespace Protos
{
  /// <summary>
  /// Reply to sending log lines.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientLogResponse")]
  public class ClientLogResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
