/*
 * Has no fields of its own; sending it is the whole request. Any unknown incoming fields are kept
 * in the extension object.
 */
namespace Protos
{
  /// <summary>
  /// Asks for the localization bundles.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LocalizationBundleRequest")]
  public class LocalizationBundleRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
