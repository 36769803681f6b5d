/*
 * Carries no fields of its own, so the reply serializes to an empty body; any fields it gets on
 * the wire are kept in the extension object.
 */
namespace Protos
{
  /// <summary>
  /// Reply to a map reset.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetMapProgressResponse")]
  public class ResetMapProgressResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
