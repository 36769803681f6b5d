/*
 * Wraps the post-purge state in one message: a nested GetRosterResponse under tag 1 and each Rune
 * as its own tag-2 entry.
 */
namespace Protos
{
  /// <summary>
  /// The roster and runes after purging.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PurgeRosterResponse")]
  public class PurgeRosterResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null until set and not written while null, so a reader that finds no tag 1 gets null rather
    /// than an empty roster.
    /// </summary>
    private Protos.GetRosterResponse _roster = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.GetRosterResponse Roster
    {
      get { return _roster; }
      set { _roster = value; }
    }
    /// <summary>
    /// Read-only list: deserialization appends each tag-2 rune to this instance, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Rune> _rune = new global::System.Collections.Generic.List<Protos.Rune>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Rune> Rune
    {
      get { return _rune; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
