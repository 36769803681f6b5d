/*
 * Describes one purchase: the item id, an int payment currency, a receipt and signature pair, the
 * platform and the store version string. Tags 1, 2, 4, 5, 7 and 8 are declared; fields arriving
 * under 3 or 6 map to no property and are kept in the extension store. Every field has a default,
 * so a request with only ItemId set writes just that one field.
 */
namespace Protos
{
  /// <summary>
  /// Buys a store item, with the receipt when it is paid through a platform store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoreTransactionRequest")]
  public class StoreTransactionRequest : global::ProtoBuf.IExtensible
  {
    private string _itemId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ItemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// A raw int, not an enum, so any currency value sent is stored as is; 0 is the default and is
    /// omitted.
    /// </summary>
    private int _paymentCurrency = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"payment_currency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PaymentCurrency
    {
      get { return _paymentCurrency; }
      set { _paymentCurrency = value; }
    }
    /// <summary>
    /// Receipt and Signature are opaque strings that are neither parsed nor checked here; empty
    /// values are left off the wire.
    /// </summary>
    private string _receipt = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"receipt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Receipt
    {
      get { return _receipt; }
      set { _receipt = value; }
    }
    private string _signature = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Signature
    {
      get { return _signature; }
      set { _signature = value; }
    }
    /// <summary>
    /// Defaults to DEV, as StoreRequest does, and a DEV value is omitted from the message.
    /// </summary>
    private Protos.StorePlatform _storePlatform = Protos.StorePlatform.DEV;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"store_platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.StorePlatform.DEV)]
    public Protos.StorePlatform StorePlatform
    {
      get { return _storePlatform; }
      set { _storePlatform = value; }
    }
    /// <summary>
    /// A plain string with no link checked here to the StoreVersion carried by Store or
    /// StoreResponse; any comparison is up to the receiver.
    /// </summary>
    private string _storeVersion = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"store_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string StoreVersion
    {
      get { return _storeVersion; }
      set { _storeVersion = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
