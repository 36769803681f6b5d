/*
 * Carries one optional bool under tag 1.
 */
namespace Protos
{
  /// <summary>
  /// Turns early access to new features on or off.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetEarlyFeatureAccessRequest")]
  public class SetEarlyFeatureAccessRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// False is the default and is not written, so a request that turns access off serializes to
    /// zero bytes and reads back as false.
    /// </summary>
    private bool _earlyFeatureAccess = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"early_feature_access", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool EarlyFeatureAccess
    {
      get { return _earlyFeatureAccess; }
      set { _earlyFeatureAccess = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
