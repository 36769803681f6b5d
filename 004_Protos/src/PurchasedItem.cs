/*
 * Pairs a store item id with a purchase count at tags 1 and 2.
 */
namespace Protos
{
  /// <summary>
  /// How often the player bought one store item.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PurchasedItem")]
  public class PurchasedItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty id is not sent at all, and it decodes back as an empty string.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Zero is the default and is not written; a quantity of 3 encodes as 0x10 0x03, and a negative
    /// count takes ten bytes for the value.
    /// </summary>
    private int _quantity = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
