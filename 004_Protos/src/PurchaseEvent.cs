/*
 * Records a purchase as a string id, an int price, an int item sell id and a transaction id
 * string, at tags 1 to 4. Each one is left out when it holds its default.
 */
namespace Protos
{
  /// <summary>
  /// A purchase made through Synergy.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PurchaseEvent")]
  public class PurchaseEvent : global::ProtoBuf.IExtensible
  {
    private string _synergyId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"synergy_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string SynergyId
    {
      get { return _synergyId; }
      set { _synergyId = value; }
    }
    /// <summary>
    /// A price of 0 is skipped on the wire, so a zero price and an unset price decode the same.
    /// </summary>
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Price
    {
      get { return _price; }
      set { _price = value; }
    }
    /// <summary>
    /// ItemSellId is an int, unlike the string SynergySellId in PlayerUpdateRequest, so comparing
    /// the two needs a conversion.
    /// </summary>
    private int _itemSellId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_sell_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ItemSellId
    {
      get { return _itemSellId; }
      set { _itemSellId = value; }
    }
    /// <summary>
    /// A plain string with no uniqueness check in this class; two events with the same transaction
    /// id both encode and decode without error.
    /// </summary>
    private string _transactionId = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"transaction_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TransactionId
    {
      get { return _transactionId; }
      set { _transactionId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
