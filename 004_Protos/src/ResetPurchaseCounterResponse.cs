/*
 * Has no fields: the reply body is empty, and any unknown fields read from the wire are held by
 * the extension object, created only when first needed.
 */
namespace Protos
{
  /// <summary>
  /// Reply to resetting the purchase counters.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetPurchaseCounterResponse")]
  public class ResetPurchaseCounterResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
