/*
 * Holds fortify bonus tables as a protobuf-net message: a repeated list of FortifyDataRarity
 * items, each with its own float list, plus one float shared across factions.
 */
namespace Protos
{
  /// <summary>
  /// The bonuses fortifying gives: per rarity and per level, and for matching factions.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FortifyData")]
  public class FortifyData : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Protos.FortifyDataRarity> _rarityLevelBonus = new global::System.Collections.Generic.List<Protos.FortifyDataRarity>();
    /// <summary>
    /// Entries keep the order in which they were written; the message stores no rarity key, so
    /// position in the list is the only link to a rarity.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"rarity_level_bonus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.FortifyDataRarity> RarityLevelBonus
    {
      get { return _rarityLevelBonus; }
    }
    private float _factionBonus = default(float);
    /// <summary>
    /// A float with FixedSize costs four bytes when set; at 0 it equals the DefaultValue and is not
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"faction_bonus", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float FactionBonus
    {
      get { return _factionBonus; }
      set { _factionBonus = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
