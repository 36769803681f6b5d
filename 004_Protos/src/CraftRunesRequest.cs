/*
 * Sends a RuneCraftingMode enum as field 1 and a list of Rune messages as field 2.
 */
namespace Protos
{
  /// <summary>
  /// Crafts runes from the two input runes in the given mode.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CraftRunesRequest")]
  public class CraftRunesRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The initializer and DefaultValue are both SINGLE, so that mode is never written and a
    /// message without field 1 decodes as SINGLE; any other mode goes out as its enum value in a
    /// varint.
    /// </summary>
    private Protos.RuneCraftingMode _craftingMode = Protos.RuneCraftingMode.SINGLE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"crafting_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.RuneCraftingMode.SINGLE)]
    public Protos.RuneCraftingMode CraftingMode
    {
      get { return _craftingMode; }
      set { _craftingMode = value; }
    }
    /// <summary>
    /// Nothing here limits the count: zero, one or many runes are written as nested messages in
    /// list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Rune> _inputRunes = new global::System.Collections.Generic.List<Protos.Rune>();
    [global::ProtoBuf.ProtoMember(2, Name=@"input_runes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Rune> InputRunes
    {
      get { return _inputRunes; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
