/*
 * An empty acknowledgement message with no fields; getting it back is the whole answer, and
 * unknown fields are kept in the extension object.
 */
namespace Protos
{
  /// <summary>
  /// Reply to flushing the analytics cache.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlushSwrveCacheResponse")]
  public class FlushSwrveCacheResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
