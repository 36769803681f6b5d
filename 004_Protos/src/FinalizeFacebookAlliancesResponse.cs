/*
 * Returns a repeated list of allies as a protobuf-net message; the list is created with the object
 * and has no setter, so it is empty rather than null when no allies are sent, and readers append
 * into it.
 */
namespace Protos
{
  /// <summary>
  /// The allies made from Facebook friends.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FinalizeFacebookAlliancesResponse")]
  public class FinalizeFacebookAlliancesResponse : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Protos.Ally> _ally = new global::System.Collections.Generic.List<Protos.Ally>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ally", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Ally> Ally
    {
      get { return _ally; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
