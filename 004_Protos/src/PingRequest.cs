/*
 * An empty message with only the extension hook, so its encoded form is zero bytes unless unknown
 * fields were kept from decoding.
 */
namespace Protos
{
  /// <summary>
  /// Checks that the server answers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PingRequest")]
  public class PingRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
