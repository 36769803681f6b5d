/*
 * Empty like the request: no fields, just the extension object that protobuf-net uses to keep
 * fields it does not recognise.
 */
namespace Protos
{
  /// <summary>
  /// Reply to a ping.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PingResponse")]
  public class PingResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
