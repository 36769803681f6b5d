/*
 * Has no fields of its own, so the message type alone makes up the request. Unknown incoming
 * fields are kept in the extension object.
 */
namespace Protos
{
  /// <summary>
  /// Links the player's account to Facebook.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LinkFacebookRequest")]
  public class LinkFacebookRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
