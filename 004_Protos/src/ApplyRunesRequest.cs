/*
 * Sends two rune lists and a squad index as a protobuf-net message, with runes to apply under tag
 * 1, runes to remove under tag 2 and the squad under tag 3. The two lists are separate fields, so
 * the same rune can appear in both, and no code here checks that.
 */
namespace Protos
{
  /// <summary>
  /// The runes to activate for a squad and the active runes they replace.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyRunesRequest")]
  public class ApplyRunesRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly, so the list object is never swapped; fill it with Add before serializing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Rune> _rune = new global::System.Collections.Generic.List<Protos.Rune>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Rune> Rune
    {
      get { return _rune; }
    }
    private readonly global::System.Collections.Generic.List<Protos.Rune> _runeToDelete = new global::System.Collections.Generic.List<Protos.Rune>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rune_to_delete", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Rune> RuneToDelete
    {
      get { return _runeToDelete; }
    }
    /// <summary>
    /// Varint-encoded. Index 0 matches the DefaultValue and is not written, and a negative index
    /// would take ten bytes on the wire.
    /// </summary>
    private int _squadIndex = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"squad_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SquadIndex
    {
      get { return _squadIndex; }
      set { _squadIndex = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
