namespace Protos
{
  /// <summary>
  /// Asks the server to flush its analytics cache for the player.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlushSwrveCacheRequest")]
  public class FlushSwrveCacheRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
