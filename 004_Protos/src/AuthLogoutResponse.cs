/*
 * An empty protobuf-net message: it encodes to zero bytes, so sending it is the whole reply;
 * unknown fields land in the extension store.
 */
namespace Protos
{
  /// <summary>
  /// Reply to a logout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AuthLogoutResponse")]
  public class AuthLogoutResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
