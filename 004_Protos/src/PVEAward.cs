/*
 * Describes an award: a nested InventoryDelta, an xp gain and two integer rarity-preview lists.
 * The preview lists mirror InventoryDelta's own preview fields 5 and 6 but sit here under tags 3
 * and 4. The award can therefore carry two sets of previews, and nothing here keeps them in step.
 */
namespace Protos
{
  /// <summary>
  /// An award of a PVE node: inventory, xp and rarity previews.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PVEAward")]
  public class PVEAward : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null unless the sender includes it, so callers must check it before reading its lists.
    /// </summary>
    private Protos.InventoryDelta _inventoryDelta = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inventory_delta", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.InventoryDelta InventoryDelta
    {
      get { return _inventoryDelta; }
      set { _inventoryDelta = value; }
    }
    /// <summary>
    /// An xp gain of 0 is not written. A gain of 120 is sent as key 0x10 followed by 0x78.
    /// </summary>
    private int _xpGain = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"xp_gain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int XpGain
    {
      get { return _xpGain; }
      set { _xpGain = value; }
    }
    /// <summary>
    /// Each preview entry goes out as its own tagged varint under tag 3, not packed, in list order.
    /// Reading appends entries to the existing list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _unitRarityPreview = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"unit_rarity_preview", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> UnitRarityPreview
    {
      get { return _unitRarityPreview; }
    }
    private readonly global::System.Collections.Generic.List<int> _runeRarityPreview = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rune_rarity_preview", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> RuneRarityPreview
    {
      get { return _runeRarityPreview; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
