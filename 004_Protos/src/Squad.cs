/*
 * Describes a squad as a protobuf message with a repeated list of SquadCell sub-messages, an
 * optional giant unit id, a squad index and a repeated list of rune ids. Both lists are created
 * with the object and have no setter, so protobuf-net fills them in place while reading.
 */
namespace Protos
{
  /// <summary>
  /// A squad: its cells, giant unit and runes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Squad")]
  public class Squad : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list exists from construction and each cell read from the wire is appended to it.
    /// Reading into an already filled Squad therefore adds to the cells it held instead of
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.SquadCell> _cell = new global::System.Collections.Generic.List<Protos.SquadCell>();
    [global::ProtoBuf.ProtoMember(1, Name=@"cell", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.SquadCell> Cell
    {
      get { return _cell; }
    }
    private string _giantUnitId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"giant_unit_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string GiantUnitId
    {
      get { return _giantUnitId; }
      set { _giantUnitId = value; }
    }
    /// <summary>
    /// Sent as a plain varint, so a negative index takes ten bytes on the wire. An index of 0
    /// equals the default and is left out.
    /// </summary>
    private int _squadIndex = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"squad_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SquadIndex
    {
      get { return _squadIndex; }
      set { _squadIndex = value; }
    }
    /// <summary>
    /// Each rune id is its own tagged string entry, kept in wire order and with duplicates kept as
    /// written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _runeId = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rune_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> RuneId
    {
      get { return _runeId; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
