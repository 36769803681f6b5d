/*
 * An empty protobuf-net message with no fields, so its encoded form is zero bytes unless unknown
 * fields read earlier are kept in its extension object.
 */
namespace Protos
{
  /// <summary>
  /// Unlocks the full codex (a test command).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnlockFullCodexRequest")]
  public class UnlockFullCodexRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
