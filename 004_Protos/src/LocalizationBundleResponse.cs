/*
 * Returns the localization bundles as a repeated bytes field, one byte array per bundle. The
 * contents of the arrays are not interpreted here.
 */
namespace Protos
{
  /// <summary>
  /// The localization bundles, each as stored bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LocalizationBundleResponse")]
  public class LocalizationBundleResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each array is written as its own length-prefixed field 1 entry. An empty response reads back
    /// as an empty list, and reading appends to any arrays already held.
    /// </summary>
    private readonly global::System.Collections.Generic.List<byte[]> _localizationBundle = new global::System.Collections.Generic.List<byte[]>();
    [global::ProtoBuf.ProtoMember(1, Name=@"localization_bundle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> LocalizationBundle
    {
      get { return _localizationBundle; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
