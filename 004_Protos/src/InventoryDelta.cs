/*
 * Groups what a reply grants the player: lists of items, units, runes and gear, two integer
 * rarity-preview lists, and a reason with a unit id. Each list is a repeated protobuf field with
 * no setter, so deserializing fills the existing list, and merging two payloads into one instance
 * joins their entries. The two strings are omitted when empty. The class is nested in
 * MatchedPlayer.GuaranteedAward and PVEAward.InventoryDelta.
 */
namespace Protos
{
  /// <summary>
  /// Items, units, runes and gear that a reply adds to the player, the rarities of units and runes
  /// an award may hold, and why it was given (the reason and the unit it is for).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InventoryDelta")]
  public class InventoryDelta : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty list writes nothing. A reply with no items therefore reads back as an empty list,
    /// never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.InventoryItem> _item = new global::System.Collections.Generic.List<Protos.InventoryItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.InventoryItem> Item
    {
      get { return _item; }
    }
    private readonly global::System.Collections.Generic.List<Protos.Unit> _unit = new global::System.Collections.Generic.List<Protos.Unit>();
    [global::ProtoBuf.ProtoMember(2, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Unit> Unit
    {
      get { return _unit; }
    }
    private readonly global::System.Collections.Generic.List<Protos.Rune> _rune = new global::System.Collections.Generic.List<Protos.Rune>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Rune> Rune
    {
      get { return _rune; }
    }
    private readonly global::System.Collections.Generic.List<Protos.Gear> _gear = new global::System.Collections.Generic.List<Protos.Gear>();
    [global::ProtoBuf.ProtoMember(4, Name=@"gear", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Gear> Gear
    {
      get { return _gear; }
    }
    /// <summary>
    /// Rarity values are plain ints, each written with its own tag rather than packed. An entry of
    /// 5 costs two bytes: key 0x28, then 0x05.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _unitRarityPreview = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(5, Name=@"unit_rarity_preview", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> UnitRarityPreview
    {
      get { return _unitRarityPreview; }
    }
    /// <summary>
    /// Uses the same layout as UnitRarityPreview under tag 6 (key 0x30). Entries keep the order in
    /// which they were sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _runeRarityPreview = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(6, Name=@"rune_rarity_preview", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> RuneRarityPreview
    {
      get { return _runeRarityPreview; }
    }
    /// <summary>
    /// Reason and UnitId are free strings. Nothing here checks that UnitId matches any entry in the
    /// Unit list.
    /// </summary>
    private string _reason = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Reason
    {
      get { return _reason; }
      set { _reason = value; }
    }
    private string _unitId = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"unit_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnitId
    {
      get { return _unitId; }
      set { _unitId = value; }
    }
    /// <summary>
    /// Keeps unknown incoming fields so that a read-then-write round trip does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
