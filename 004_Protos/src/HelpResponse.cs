/*
 * Carries no data fields. Any fields that arrive are kept by protobuf-net in the extension object,
 * so they survive being read and written again.
 */
namespace Protos
{
  /// <summary>
  /// Reply to a support request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HelpResponse")]
  public class HelpResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
