/*
 * Describes one way to pay with five fields: currency and subtype codes, a price, an in-app
 * product id and a cost key. All are optional. Zero and empty values are left off the wire and
 * read back the same.
 */
namespace Protos
{
  /// <summary>
  /// One way to pay for a store item.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Offer")]
  public class Offer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// PaymentCurrency and CurrencySubtype are raw ints, not enums. Any value is accepted, and
    /// their meaning is not defined in this class.
    /// </summary>
    private int _paymentCurrency = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payment_currency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PaymentCurrency
    {
      get { return _paymentCurrency; }
      set { _paymentCurrency = value; }
    }
    private int _currencySubtype = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currency_subtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CurrencySubtype
    {
      get { return _currencySubtype; }
      set { _currencySubtype = value; }
    }
    /// <summary>
    /// Price is a plain int with no unit shown here. A price of 250 is sent as key 0x18 followed by
    /// bytes 0xFA 0x01, and a price of 0 is not sent at all.
    /// </summary>
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Price
    {
      get { return _price; }
      set { _price = value; }
    }
    /// <summary>
    /// After reading, an in-app product id of 0 cannot be told apart from no product id.
    /// </summary>
    private int _inAppProductId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"in_app_product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InAppProductId
    {
      get { return _inAppProductId; }
      set { _inAppProductId = value; }
    }
    /// <summary>
    /// CostKey is a string alongside the numeric fields. Which of them a reader relies on is not
    /// decided here.
    /// </summary>
    private string _costKey = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cost_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string CostKey
    {
      get { return _costKey; }
      set { _costKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
