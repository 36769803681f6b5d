/*
 * Holds the answer for one PVE node: an optional Squad message plus three repeated lists of units,
 * difficulties and unit battle data. protobuf-net fills the lists through their getters, since
 * they have no setters, and writes one entry per item when sending. Tag 1 has no member here, so
 * anything arriving under it is kept in the extension object.
 */
namespace Protos
{
  /// <summary>
  /// The enemy squad of a PVE node, its units and their difficulty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVESquadResponse")]
  public class PVESquadResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null by default and left off the wire while null, so a reader must check Squad before using
    /// it.
    /// </summary>
    private Protos.Squad _squad = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"squad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.Squad Squad
    {
      get { return _squad; }
      set { _squad = value; }
    }
    /// <summary>
    /// Readonly and created empty, so the property is never null; decoding adds items to this same
    /// list, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Unit> _unit = new global::System.Collections.Generic.List<Protos.Unit>();
    [global::ProtoBuf.ProtoMember(3, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Unit> Unit
    {
      get { return _unit; }
    }
    /// <summary>
    /// Difficulty values go out as one varint entry each, because the member is not marked packed.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Difficulty> _relativeDifficulty = new global::System.Collections.Generic.List<Protos.Difficulty>();
    [global::ProtoBuf.ProtoMember(4, Name=@"relative_difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<Protos.Difficulty> RelativeDifficulty
    {
      get { return _relativeDifficulty; }
    }
    private readonly global::System.Collections.Generic.List<Protos.UnitBattleData> _unitBattleData = new global::System.Collections.Generic.List<Protos.UnitBattleData>();
    [global::ProtoBuf.ProtoMember(5, Name=@"unit_battle_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.UnitBattleData> UnitBattleData
    {
      get { return _unitBattleData; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
