/*
 * An empty reply message: it defines no fields, and any fields that arrive on the wire are kept
 * only in the extension object.
 */
namespace Protos
{
  /// <summary>
  /// Reply to a Facebook ally request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FacebookAllyResponse")]
  public class FacebookAllyResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
