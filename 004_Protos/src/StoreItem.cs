/*
 * Describes one catalog entry as a protobuf message with 24 fields: identity and ordering, display
 * strings, limits, a time window, banner and feature flags, an optional Filter sub-message, and
 * repeated Offer, PackCounter and BulletPoint lists. Scalar fields equal to their DefaultValue are
 * skipped on the wire, so a sparse item costs few bytes. The lists start empty and are appended to
 * on read. Both Store and StoreResponse carry lists of this type.
 */
namespace Protos
{
  /// <summary>
  /// One item of the store catalog.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoreItem")]
  public class StoreItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty id equals the default and is not written, so an item sent without an id reads back
    /// as "" rather than null.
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
    /// Sent as a signed varint. Int32 values are sign-extended to 64 bits, so a negative order such
    /// as -1 costs ten bytes, while 0 to 127 costs one.
    /// </summary>
    private int _order = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Order
    {
      get { return _order; }
      set { _order = value; }
    }
    /// <summary>
    /// False is the default and is not written. Only items with Hidden set to true carry field 3,
    /// encoded as a one-byte varint after its key.
    /// </summary>
    private bool _hidden = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hidden", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Hidden
    {
      get { return _hidden; }
      set { _hidden = value; }
    }
    /// <summary>
    /// Kept as a raw int rather than an enum, so any value read from the wire is stored unchanged.
    /// </summary>
    private int _itemType = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ItemType
    {
      get { return _itemType; }
      set { _itemType = value; }
    }
    /// <summary>
    /// Quantity and PurchaseLimit are independent varints; this class does not relate one to the
    /// other or reject negative values.
    /// </summary>
    private int _quantity = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }
    private int _purchaseLimit = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"purchase_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PurchaseLimit
    {
      get { return _purchaseLimit; }
      set { _purchaseLimit = value; }
    }
    /// <summary>
    /// The three ui_* strings are plain UTF-8 text; each one is omitted when empty.
    /// </summary>
    private string _uiHeaderbg = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ui_headerbg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UiHeaderbg
    {
      get { return _uiHeaderbg; }
      set { _uiHeaderbg = value; }
    }
    private string _uiMainbg = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ui_mainbg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UiMainbg
    {
      get { return _uiMainbg; }
      set { _uiMainbg = value; }
    }
    private string _uiIcon = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ui_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UiIcon
    {
      get { return _uiIcon; }
      set { _uiIcon = value; }
    }
    /// <summary>
    /// A value of 0 is the default and is not sent, so a reader cannot tell an explicit 0 from a
    /// missing field.
    /// </summary>
    private int _minRosterSpace = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"min_roster_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MinRosterSpace
    {
      get { return _minRosterSpace; }
      set { _minRosterSpace = value; }
    }
    /// <summary>
    /// Both window bounds are 64-bit signed varints. A bound of 0 is omitted and reads back as 0,
    /// so 0 and an absent bound look the same, and this class does not check that StartTime comes
    /// before EndTime.
    /// </summary>
    private long _startTime = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long StartTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private long _endTime = default(long);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long EndTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    /// <summary>
    /// An empty category is not written and reads back as "".
    /// </summary>
    private string _category = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Category
    {
      get { return _category; }
      set { _category = value; }
    }
    /// <summary>
    /// The banner flag and its text key are separate fields with no link enforced here, so an item
    /// can carry a key while ShowBanner is false.
    /// </summary>
    private bool _showBanner = default(bool);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"show_banner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ShowBanner
    {
      get { return _showBanner; }
      set { _showBanner = value; }
    }
    private string _bannerTextLocKey = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"banner_text_loc_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string BannerTextLocKey
    {
      get { return _bannerTextLocKey; }
      set { _bannerTextLocKey = value; }
    }
    /// <summary>
    /// Featured and FeaturedImage are likewise independent; an image string may be present on an
    /// item that is not featured.
    /// </summary>
    private bool _featured = default(bool);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"featured", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Featured
    {
      get { return _featured; }
      set { _featured = value; }
    }
    private string _featuredImage = "";
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"featured_image", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string FeaturedImage
    {
      get { return _featuredImage; }
      set { _featuredImage = value; }
    }
    /// <summary>
    /// Stored as a plain bool under tag 18. From tag 16 onward the field key no longer fits in one
    /// byte: (18 &lt;&lt; 3) | 0 = 144, which is over 127 and so takes two bytes.
    /// </summary>
    private bool _hideUnaffordable = default(bool);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"hide_unaffordable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool HideUnaffordable
    {
      get { return _hideUnaffordable; }
      set { _hideUnaffordable = value; }
    }
    /// <summary>
    /// Like MinRosterSpace, an explicit 0 is not sent and reads back as 0.
    /// </summary>
    private int _minGearSpace = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"min_gear_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MinGearSpace
    {
      get { return _minGearSpace; }
      set { _minGearSpace = value; }
    }
    /// <summary>
    /// Carried as an opaque string; nothing in this class parses its content.
    /// </summary>
    private string _lootBoxInfo = "";
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"loot_box_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string LootBoxInfo
    {
      get { return _lootBoxInfo; }
      set { _lootBoxInfo = value; }
    }
    /// <summary>
    /// A nested message that starts null. A null filter is not written, and a field 21 on the wire
    /// creates the object, so code using Filter must allow for null.
    /// </summary>
    private Protos.Filter _filter = null;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"filter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Protos.Filter Filter
    {
      get { return _filter; }
      set { _filter = value; }
    }
    /// <summary>
    /// Readonly lists: each element is a length-delimited sub-message repeated under its tag, and
    /// an empty list writes nothing and reads back empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Protos.Offer> _offer = new global::System.Collections.Generic.List<Protos.Offer>();
    [global::ProtoBuf.ProtoMember(22, Name=@"offer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.Offer> Offer
    {
      get { return _offer; }
    }
    private readonly global::System.Collections.Generic.List<Protos.PackCounter> _packCounter = new global::System.Collections.Generic.List<Protos.PackCounter>();
    [global::ProtoBuf.ProtoMember(23, Name=@"pack_counter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.PackCounter> PackCounter
    {
      get { return _packCounter; }
    }
    private readonly global::System.Collections.Generic.List<Protos.BulletPoint> _bulletPoint = new global::System.Collections.Generic.List<Protos.BulletPoint>();
    [global::ProtoBuf.ProtoMember(24, Name=@"bullet_point", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Protos.BulletPoint> BulletPoint
    {
      get { return _bulletPoint; }
    }
    /// <summary>
    /// Created lazily to hold fields whose tags this contract does not declare, so they survive a
    /// read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
