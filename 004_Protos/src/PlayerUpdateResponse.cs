/*
 * An empty reply with only the extension hook; it encodes to zero bytes unless it holds kept
 * unknown fields.
 */
namespace Protos
{
  /// <summary>
  /// Reply to a player update.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerUpdateResponse")]
  public class PlayerUpdateResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
