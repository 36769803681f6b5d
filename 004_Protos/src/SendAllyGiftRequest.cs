/*
 * Lists the allies to gift by string id, each id written as its own tag-1 entry in list order.
 */
namespace Protos
{
  /// <summary>
  /// Sends a gift to the given allies.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendAllyGiftRequest")]
  public class SendAllyGiftRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Read-only: callers add ids to the existing list and deserialization appends to it; an empty
    /// list sends no tag 1 at all, and duplicate ids are kept as given.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _allyId = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ally_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> AllyId
    {
      get { return _allyId; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
