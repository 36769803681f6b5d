/*
 * A protobuf-net message with a single repeated list of achievements at tag 1, plus an extension
 * store for unknown fields.
 */
namespace Protos
{
  /// <summary>
  /// The achievements that changed with the squad update.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateSquadResponse")]
  public class UpdateSquadResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty list writes nothing. Because the list is built at construction, a reader gets an
    /// empty list rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Achievement> _achievement = new global::System.Collections.Generic.List<Protos.Achievement>();
    [global::ProtoBuf.ProtoMember(1, Name=@"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Achievement> Achievement
    {
      get { return _achievement; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
