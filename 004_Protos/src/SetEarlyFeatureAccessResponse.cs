/*
 * Has no fields; the reply body is empty, and any unknown fields read into it are kept in the
 * extension object, created on first use.
 */
namespace Protos
{
  /// <summary>
  /// Reply to setting early feature access.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SetEarlyFeatureAccessResponse")]
  public class SetEarlyFeatureAccessResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
