/*
 * A request with no fields of its own: sending the bare message is the whole request, and unknown
 * incoming fields go to the extension object.
 */
namespace Protos
{
  /// <summary>
  /// Turns the pending Facebook ally requests into alliances.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FinalizeFacebookAlliancesRequest")]
  public class FinalizeFacebookAlliancesRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
