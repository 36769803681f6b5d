/*
 * Declares protobuf-net message contracts: each class maps its properties to numbered wire fields
 * through ProtoMember attributes, and the protobuf-net serializer does all reading and writing, so
 * the classes hold only field storage and the extension hook. Optional scalar members pair a field
 * initializer with a matching DefaultValue, so a value equal to that default is left off the wire
 * and an absent field reads back as the default. Repeated members are get-only lists created empty
 * with the object and filled in place on read. Every class implements IExtensible and keeps fields
 * it does not recognise in its extensionObject, so data from a wider schema survives a read
 * followed by a re-write. Most request classes carry a single string key, and the claim responses
 * return some mix of inventory deltas, achievements and gallery entries.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

namespace Protos {
  #region Messages

  /// <summary>
  /// Holds a key string plus a link enum. A Key of "" is not written, so a tip with no key set
  /// costs no bytes for field 1.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "BattleTip")]
  public class BattleTip : global::ProtoBuf.IExtensible {
    private BattleTipLink _link;
    /// <summary>
    /// Holds wire fields that no property here claims; it stays null until protobuf-net asks for it
    /// with createIfMissing set, and its contents are written back out on serialization so unknown
    /// fields are not dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Starting at "" to match DefaultValue("") means a message without field 1 deserializes to ""
    /// rather than null, and setting "" back skips the field on write.
    /// </summary>
    private string _key = "";
    public BattleTip() {
    }
    /// <summary>
    /// Field number 1, not the property name, is the identity on the wire; renaming Key is
    /// harmless, but renumbering breaks reading of existing data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Key {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// TwosComplement writes the enum's underlying int as a plain varint, so a negative member
    /// would cost ten bytes. A value equal to MAINSCREENLINK is omitted on write, and a reader that
    /// finds no field 2 keeps whatever _link held after construction.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "link", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BattleTipLink.MAINSCREENLINK)]
    public BattleTipLink Link {
      get { return _link; }
      set { _link = value; }
    }
    /// <summary>
    /// Passing the field by ref lets the library assign extensionObject on first use when
    /// createIfMissing is true; with false and nothing stored it hands back null, so callers must
    /// cope with that.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs two optional string keys; both default to "", so a bullet point with neither set
  /// serializes to an empty payload.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "BulletPoint")]
  public class BulletPoint : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private string _iconKey = "";
    private string _textKey = "";
    public BulletPoint() {
    }
    /// <summary>
    /// "icon_key" is the schema-level field name used when a .proto is produced from these
    /// contracts; the wire format itself only carries the number 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "icon_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string IconKey {
      get { return _iconKey; }
      set { _iconKey = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "text_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TextKey {
      get { return _textKey; }
      set { _textKey = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Has no fields at all, so it serializes to zero bytes unless extension data was kept; the
  /// receiver learns what is asked only from which message type it decodes.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "BuySquadSlotRequest")]
  public class BuySquadSlotRequest : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    public BuySquadSlotRequest() {
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Returns only an Inventory snapshot, which may be absent.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "BuySquadSlotResponse")]
  public class BuySquadSlotResponse : global::ProtoBuf.IExtensible {
    private Inventory _inventory;
    private global::ProtoBuf.IExtension extensionObject;
    public BuySquadSlotResponse() {
    }
    /// <summary>
    /// DefaultValue(null) means a null inventory is not written, and a decoded response without
    /// field 1 leaves Inventory null, so readers must check before use.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "inventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Inventory Inventory {
      get { return _inventory; }
      set { _inventory = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Both members are required, so each is written on every serialization even when empty; neither
  /// has an initializer or DefaultValue.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "CategoryFilter")]
  public class CategoryFilter : global::ProtoBuf.IExtensible {
    /// <summary>
    /// With no initializer this starts as null, unlike the "" defaults on the optional strings
    /// elsewhere in these contracts.
    /// </summary>
    private string _type;
    private string _value;
    private global::ProtoBuf.IExtension extensionObject;
    public CategoryFilter() {
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Type {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Value {
      get { return _value; }
      set { _value = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Carries six optional settings; every one whose value equals its default is omitted, so a
  /// receiver cannot tell a value left untouched from one explicitly set to "", 0 or INVALID.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ChangeSettingsRequest")]
  public class ChangeSettingsRequest : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Both ints start at 0, matching their DefaultValue(0) attributes, so a zero icon or level is
    /// never sent.
    /// </summary>
    private int _icon;
    private int _requiredLevel;
    private global::ProtoBuf.IExtension extensionObject;
    private string _language = "";
    private string _description = "";
    private string _messageOfTheDay = "";
    /// <summary>
    /// Initialized to INVALID to match DefaultValue(GuildStatus.INVALID); a status left at INVALID
    /// is not written and an absent field 4 decodes back to INVALID.
    /// </summary>
    private GuildStatus _status = GuildStatus.INVALID;
    public ChangeSettingsRequest() {
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Language {
      get { return _language; }
      set { _language = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Description {
      get { return _description; }
      set { _description = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "message_of_the_day", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string MessageOfTheDay {
      get { return _messageOfTheDay; }
      set { _messageOfTheDay = value; }
    }
    [global::System.ComponentModel.DefaultValue(GuildStatus.INVALID)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GuildStatus Status {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Written as tag byte 0x28 (field 5, varint) then the value; for Icon = 5 the bytes are 0x28
    /// 0x05, and values of 128 or more take a second value byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int Icon {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Field 6 uses tag byte 0x30; RequiredLevel = 200 encodes as 0x30 0xC8 0x01, because 200
    /// splits into low seven bits 0x48 with the continuation bit set, then 1.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(0)]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "required_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RequiredLevel {
      get { return _requiredLevel; }
      set { _requiredLevel = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs a mandatory result code with optional guild data.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ChangeSettingsResponse")]
  public class ChangeSettingsResponse : global::ProtoBuf.IExtensible {
    private GuildResponseCode _responseCode;
    private GuildData _guildData;
    private global::ProtoBuf.IExtension extensionObject;
    public ChangeSettingsResponse() {
    }
    /// <summary>
    /// IsRequired forces this field out on every serialization, even when the code is the enum's
    /// zero value, so field 1 is present in every encoded response.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GuildResponseCode ResponseCode {
      get { return _responseCode; }
      set { _responseCode = value; }
    }
    /// <summary>
    /// A null GuildData is omitted; a response decoded without field 2 leaves it null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "guild_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GuildData GuildData {
      get { return _guildData; }
      set { _guildData = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Holds an int type, a string parameter, a quantity and a claimed flag, all optional with their
  /// own defaults.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "Claim")]
  public class Claim : global::ProtoBuf.IExtensible {
    private int _type;
    private bool _claimed;
    private global::ProtoBuf.IExtension extensionObject;
    private string _param = "";
    /// <summary>
    /// Starting at 1 to match DefaultValue(1) means a quantity of 1 is never written and an absent
    /// field 3 decodes as 1; a quantity of 0 differs from the default, so it is written as 0x18
    /// 0x00.
    /// </summary>
    private int _quantity = 1;
    public Claim() {
    }
    [global::System.ComponentModel.DefaultValue(0)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type {
      get { return _type; }
      set { _type = value; }
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Param {
      get { return _param; }
      set { _param = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(1)]
    public int Quantity {
      get { return _quantity; }
      set { _quantity = value; }
    }
    /// <summary>
    /// False is omitted; true goes out as varint 1 under tag byte 0x20, giving the two bytes 0x20
    /// 0x01.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(false)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "claimed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool Claimed {
      get { return _claimed; }
      set { _claimed = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Names one achievement by its string id.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimAchievementRequest")]
  public class ClaimAchievementRequest : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private string _achievementId = "";
    public ClaimAchievementRequest() {
    }
    /// <summary>
    /// Strings are written length-delimited as UTF-8 under tag 0x0A; an id of "a1" encodes as 0x0A
    /// 0x02 0x61 0x31, and "" is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "achievement_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AchievementId {
      get { return _achievementId; }
      set { _achievementId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Has the same single field 1 "message_id" shape as the delayed-purchase request and the
  /// link-incentive request; identical bytes decode into any of them, so only the receiver's choice
  /// of type tells them apart.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimAllyCodeIncentiveRequest")]
  public class ClaimAllyCodeIncentiveRequest : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private string _messageId = "";
    public ClaimAllyCodeIncentiveRequest() {
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "message_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string MessageId {
      get { return _messageId; }
      set { _messageId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Returns an optional single award and a list of gallery entries.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimAllyCodeIncentiveResponse")]
  public class ClaimAllyCodeIncentiveResponse : global::ProtoBuf.IExtensible {
    private InventoryDelta _award;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly and created empty, so GalleryEntry is never null; callers add to it rather than
    /// replace it, and decoding into an instance that already has entries appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GalleryEntry> _galleryEntry = new global::System.Collections.Generic.List<GalleryEntry>();
    public ClaimAllyCodeIncentiveResponse() {
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public InventoryDelta Award {
      get { return _award; }
      set { _award = value; }
    }
    /// <summary>
    /// Repeated members carry no IsRequired or DefaultValue; each element is written as its own
    /// field-2 record in list order, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = "gallery_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GalleryEntry> GalleryEntry {
      get { return _galleryEntry; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Carries a list of ids instead of the single string key the other claim requests use.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimAllyGiftRequest")]
  public class ClaimAllyGiftRequest : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Each id is written as a separate length-delimited record under tag 0x0A, in list order;
    /// duplicates are kept because neither the list nor the encoding removes them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _id = new global::System.Collections.Generic.List<string>();
    public ClaimAllyGiftRequest() {
    }
    [global::ProtoBuf.ProtoMember(1, Name = "id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> Id {
      get { return _id; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Returns only an optional single award, with no gallery list, unlike the ally-code response.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimAllyGiftResponse")]
  public class ClaimAllyGiftResponse : global::ProtoBuf.IExtensible {
    private InventoryDelta _award;
    private global::ProtoBuf.IExtension extensionObject;
    public ClaimAllyGiftResponse() {
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public InventoryDelta Award {
      get { return _award; }
      set { _award = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Names one pending purchase by its message id; "" is omitted on write.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimDelayedPurchaseRequest")]
  public class ClaimDelayedPurchaseRequest : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private string _messageId = "";
    public ClaimDelayedPurchaseRequest() {
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "message_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string MessageId {
      get { return _messageId; }
      set { _messageId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Combines an updated inventory, the purchase result, the amount spent and a store snapshot with
  /// lists of achievements and gallery entries; every member is optional or repeated, so any subset
  /// may arrive.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimDelayedPurchaseResponse")]
  public class ClaimDelayedPurchaseResponse : global::ProtoBuf.IExtensible {
    private Inventory _inventory;
    private InventoryDelta _purchasedResult;
    /// <summary>
    /// Starts at 0 to match DefaultValue(0), so a zero amount is not sent.
    /// </summary>
    private int _amountSpent;
    private Store _store;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Both lists are created empty with the object and filled in place when decoding.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Achievement> _achievement = new global::System.Collections.Generic.List<Achievement>();
    private readonly global::System.Collections.Generic.List<GalleryEntry> _galleryEntry = new global::System.Collections.Generic.List<GalleryEntry>();
    public ClaimDelayedPurchaseResponse() {
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "inventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Inventory Inventory {
      get { return _inventory; }
      set { _inventory = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "purchased_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public InventoryDelta PurchasedResult {
      get { return _purchasedResult; }
      set { _purchasedResult = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name = "achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Achievement> Achievement {
      get { return _achievement; }
    }
    [global::ProtoBuf.ProtoMember(4, Name = "gallery_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GalleryEntry> GalleryEntry {
      get { return _galleryEntry; }
    }
    /// <summary>
    /// Tag byte 0x28; an amount of 250 encodes as 0x28 0xFA 0x01, since 250 splits into low seven
    /// bits 0x7A with the continuation bit set, then 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "amount_spent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int AmountSpent {
      get { return _amountSpent; }
      set { _amountSpent = value; }
    }
    /// <summary>
    /// Nested messages are written length-delimited under tag 0x32 for field 6; a null Store writes
    /// nothing.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "store", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Store Store {
      get { return _store; }
      set { _store = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Names one pending incentive by its message id; "" is omitted on write.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimFacebookLinkIncentiveRequest")]
  public class ClaimFacebookLinkIncentiveRequest : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private string _messageId = "";
    public ClaimFacebookLinkIncentiveRequest() {
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "message_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string MessageId {
      get { return _messageId; }
      set { _messageId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Same field layout as the ally-code incentive response: optional award as field 1, repeated
  /// gallery entries as field 2.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimFacebookLinkIncentiveResponse")]
  public class ClaimFacebookLinkIncentiveResponse : global::ProtoBuf.IExtensible {
    private InventoryDelta _award;
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<GalleryEntry> _galleryEntry = new global::System.Collections.Generic.List<GalleryEntry>();
    public ClaimFacebookLinkIncentiveResponse() {
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public InventoryDelta Award {
      get { return _award; }
      set { _award = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name = "gallery_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GalleryEntry> GalleryEntry {
      get { return _galleryEntry; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Names one event by its string id; an empty id is not written.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimGameEventRewardRequest")]
  public class ClaimGameEventRewardRequest : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private string _eventId = "";
    public ClaimGameEventRewardRequest() {
    }
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "event_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string EventId {
      get { return _eventId; }
      set { _eventId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Unlike the single-award responses above, award here is repeated, so several inventory deltas
  /// can come back from one claim.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimGameEventRewardResponse")]
  public class ClaimGameEventRewardResponse : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// All three lists start empty and are never null; each element goes out as its own record
    /// under its field number.
    /// </summary>
    private readonly global::System.Collections.Generic.List<InventoryDelta> _award = new global::System.Collections.Generic.List<InventoryDelta>();
    private readonly global::System.Collections.Generic.List<Achievement> _achievement = new global::System.Collections.Generic.List<Achievement>();
    private readonly global::System.Collections.Generic.List<GalleryEntry> _galleryEntry = new global::System.Collections.Generic.List<GalleryEntry>();
    public ClaimGameEventRewardResponse() {
    }
    [global::ProtoBuf.ProtoMember(1, Name = "award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<InventoryDelta> Award {
      get { return _award; }
    }
    [global::ProtoBuf.ProtoMember(2, Name = "achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Achievement> Achievement {
      get { return _achievement; }
    }
    [global::ProtoBuf.ProtoMember(3, Name = "gallery_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GalleryEntry> GalleryEntry {
      get { return _galleryEntry; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Same single "event_id" field 1 layout as the game-event request, so the two encode to
  /// identical bytes for the same id.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimGuildEventRewardRequest")]
  public class ClaimGuildEventRewardRequest : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private string _eventId = "";
    public ClaimGuildEventRewardRequest() {
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "event_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EventId {
      get { return _eventId; }
      set { _eventId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Field numbers and types match the game-event response exactly: repeated award as 1,
  /// achievement as 2, gallery_entry as 3.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimGuildEventRewardResponse")]
  public class ClaimGuildEventRewardResponse : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Created empty with the object; reading into a reused instance adds to these lists rather
    /// than clearing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<InventoryDelta> _award = new global::System.Collections.Generic.List<InventoryDelta>();
    private readonly global::System.Collections.Generic.List<Achievement> _achievement = new global::System.Collections.Generic.List<Achievement>();
    private readonly global::System.Collections.Generic.List<GalleryEntry> _galleryEntry = new global::System.Collections.Generic.List<GalleryEntry>();
    public ClaimGuildEventRewardResponse() {
    }
    [global::ProtoBuf.ProtoMember(1, Name = "award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<InventoryDelta> Award {
      get { return _award; }
    }
    [global::ProtoBuf.ProtoMember(2, Name = "achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Achievement> Achievement {
      get { return _achievement; }
    }
    [global::ProtoBuf.ProtoMember(3, Name = "gallery_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GalleryEntry> GalleryEntry {
      get { return _galleryEntry; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Third request with the same "event_id" field 1 layout; only the decoded type separates it from
  /// the game and guild event requests.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimProvingGroundsRewardRequest")]
  public class ClaimProvingGroundsRewardRequest : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private string _eventId = "";
    public ClaimProvingGroundsRewardRequest() {
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "event_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EventId {
      get { return _eventId; }
      set { _eventId = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Shares the three repeated fields of the other event reward responses; empty lists contribute
  /// no bytes.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimProvingGroundsRewardResponse")]
  public class ClaimProvingGroundsRewardResponse : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly, so the lists cannot be swapped out; callers clear or add to the existing
    /// instances.
    /// </summary>
    private readonly global::System.Collections.Generic.List<InventoryDelta> _award = new global::System.Collections.Generic.List<InventoryDelta>();
    private readonly global::System.Collections.Generic.List<Achievement> _achievement = new global::System.Collections.Generic.List<Achievement>();
    private readonly global::System.Collections.Generic.List<GalleryEntry> _galleryEntry = new global::System.Collections.Generic.List<GalleryEntry>();
    public ClaimProvingGroundsRewardResponse() {
    }
    [global::ProtoBuf.ProtoMember(1, Name = "award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<InventoryDelta> Award {
      get { return _award; }
    }
    [global::ProtoBuf.ProtoMember(2, Name = "achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Achievement> Achievement {
      get { return _achievement; }
    }
    [global::ProtoBuf.ProtoMember(3, Name = "gallery_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GalleryEntry> GalleryEntry {
      get { return _galleryEntry; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Carries a single string id under field 1.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "ClaimRequest")]
  public class ClaimRequest : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Starts at "" so a decoded request without field 1 yields "" rather than null.
    /// </summary>
    private string _id = "";
    public ClaimRequest() {
    }
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id {
      get { return _id; }
      set { _id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  #endregion
}

#endregion Designer generated code
