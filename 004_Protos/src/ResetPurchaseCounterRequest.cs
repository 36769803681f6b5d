namespace Protos
{
  /// <summary>
  /// Resets the player's limited purchase counters (a test command).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetPurchaseCounterRequest")]
  public class ResetPurchaseCounterRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
