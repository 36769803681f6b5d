namespace Protos
{
  /// <summary>
  /// Asks for allies among the player's Facebook friends.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FacebookAllyRequest")]
  public class FacebookAllyRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
