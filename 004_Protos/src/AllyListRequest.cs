/*
 * An empty protobuf-net message that declares no fields, so its only state is the extension
 * object, which keeps any unknown fields that arrive with it.
 */
namespace Protos
{
  /// <summary>
  /// Asks for the player's ally list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllyListRequest")]
  public class AllyListRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
