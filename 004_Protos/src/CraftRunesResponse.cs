/*
 * Carries a required response code, an optional crafted count and the resulting rune list under
 * fields 1 to 3.
 */
namespace Protos
{
  /// <summary>
  /// Result of crafting: how many runes were made and the player's runes afterwards.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CraftRunesResponse")]
  public class CraftRunesResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// IsRequired = true and no DefaultValue, so protobuf-net writes the code even when it is the
    /// enum's zero value; its key byte is (1 &lt;&lt; 3) | 0 = 8.
    /// </summary>
    private Protos.RuneCraftingResponseCode _responseCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Protos.RuneCraftingResponseCode ResponseCode
    {
      get { return _responseCode; }
      set { _responseCode = value; }
    }
    private int _craftedRuneCount = default(int);
    /// <summary>
    /// A count of 0 is not written, so zero crafted runes and an absent count read the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crafted_rune_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CraftedRuneCount
    {
      get { return _craftedRuneCount; }
      set { _craftedRuneCount = value; }
    }
    /// <summary>
    /// Filled in place on deserialization; it stays empty when the sender included no runes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Rune> _runeInventory = new global::System.Collections.Generic.List<Protos.Rune>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rune_inventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Rune> RuneInventory
    {
      get { return _runeInventory; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
