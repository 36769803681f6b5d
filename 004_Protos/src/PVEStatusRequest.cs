/*
 * Has no fields of its own, so it encodes to zero bytes unless the extension object holds unknown
 * fields kept from an earlier decode.
 */
namespace Protos
{
  /// <summary>
  /// Asks for the player's PVE progress.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVEStatusRequest")]
  public class PVEStatusRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
