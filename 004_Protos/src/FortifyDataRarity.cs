/*
 * Wraps a repeated float list so that a list of these forms a table; the floats are not packed, so
 * each takes a one-byte tag plus four fixed bytes, and ten levels use fifty bytes.
 */
namespace Protos
{
  /// <summary>
  /// The fortify bonus of one rarity, per tier level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FortifyDataRarity")]
  public class FortifyDataRarity : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<float> _tierLevelBonus = new global::System.Collections.Generic.List<float>();
    [global::ProtoBuf.ProtoMember(1, Name=@"tier_level_bonus", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::System.Collections.Generic.List<float> TierLevelBonus
    {
      get { return _tierLevelBonus; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
