/*
 * Records one purchase as eight members: the buying player, the app version, an item id, a cost, a
 * quantity, a currency number, a list of rewarded items and a timestamp. Scalars default to zero
 * or empty and are omitted at their defaults, Player stays null until set, and the RewardedItem
 * list is created empty and filled by adding items. The class does not combine Cost and Quantity
 * into a total.
 */
namespace Protos
{
  /// <summary>
  /// Analytics event: the player bought an item.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerPurchaseEvent")]
  public class PlayerPurchaseEvent : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null by default; when it is left null, no player data is sent at all.
    /// </summary>
    private Protos.EventPlayer _player = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.EventPlayer Player
    {
      get { return _player; }
      set { _player = value; }
    }
    private string _appVersion = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"app_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AppVersion
    {
      get { return _appVersion; }
      set { _appVersion = value; }
    }
    /// <summary>
    /// An empty item id equals the default and is not sent, so a receiver sees an empty string.
    /// </summary>
    private string _itemId = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ItemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// Cost is stored as given: with a cost of 50 and a quantity of 2, this class sends 50 and 2,
    /// never 100.
    /// </summary>
    private int _cost = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private int _quantity = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }
    /// <summary>
    /// Currency is a plain int here rather than an enum, so any integer can be set and sent; 0 is
    /// the default and is omitted.
    /// </summary>
    private int _currency = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"currency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Currency
    {
      get { return _currency; }
      set { _currency = value; }
    }
    /// <summary>
    /// Each RewardedItem is written as its own length-delimited entry under tag 7, in list order;
    /// an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.RewardedItem> _rewardedItem = new global::System.Collections.Generic.List<Protos.RewardedItem>();
    [global::ProtoBuf.ProtoMember(7, Name=@"rewarded_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.RewardedItem> RewardedItem
    {
      get { return _rewardedItem; }
    }
    /// <summary>
    /// Tag 8 carries a signed 64-bit varint, and 0 is not written.
    /// </summary>
    private long _timestamp = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long Timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
