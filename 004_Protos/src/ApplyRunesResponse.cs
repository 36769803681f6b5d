/*
 * Returns two repeated fields, runes under tag 1 and achievements under tag 2, as a protobuf-net
 * message with no scalar fields. Both lists start empty and are never null, so readers can loop
 * over them without a null check.
 */
namespace Protos
{
  /// <summary>
  /// The player's runes after applying, and the achievements that changed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyRunesResponse")]
  public class ApplyRunesResponse : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Protos.Rune> _rune = new global::System.Collections.Generic.List<Protos.Rune>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Rune> Rune
    {
      get { return _rune; }
    }
    /// <summary>
    /// Holds only the achievements carried in the message; an empty list is a valid result and
    /// writes nothing under tag 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Achievement> _achievement = new global::System.Collections.Generic.List<Protos.Achievement>();
    [global::ProtoBuf.ProtoMember(2, Name=@"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Achievement> Achievement
    {
      get { return _achievement; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
