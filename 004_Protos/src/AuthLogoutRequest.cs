/*
 * Declares no fields, so an instance serializes to zero bytes; any fields a peer adds are kept in
 * the extension store and written back out.
 */
namespace Protos
{
  /// <summary>
  /// Ends the current session.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AuthLogoutRequest")]
  public class AuthLogoutRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
