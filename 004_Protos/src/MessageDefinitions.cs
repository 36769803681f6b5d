/*
 * Declares the protobuf-net contracts for interstitial messages, the request and response that
 * exchange them, the key and value parameters attached to them, and a player inventory with item
 * lists and three pairs of tier fields. Scalar members use the same pattern throughout. Each field
 * is initialised to the value named in its DefaultValue attribute, so a value equal to that
 * default is left out on write and restored on read. Repeated members are read-only lists that the
 * serializer fills in place. Every class stores unrecognised tags in an extension object so they
 * round-trip.
 */
namespace Protos
{
    /// <summary>
    /// A flat record with tags 1 to 7 and 10 to 33. Data from a sender that uses tags 8 or 9 is not
    /// mapped to any property and lands in the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"InterstitialMessage")]
    [global::System.Serializable]
    public class InterstitialMessage : global::ProtoBuf.IExtensible
    {
        public InterstitialMessage() { }

        private string _titleKey = "";
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"title_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string TitleKey
        {
            get { return _titleKey; }
            set { _titleKey = value; }
        }
        private string _messageKey = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"message_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string MessageKey
        {
            get { return _messageKey; }
            set { _messageKey = value; }
        }
        /// <summary>
        /// Getter-only and created in the initializer, so it is never null. Deserialization appends
        /// each texture_key occurrence to this list, and merging into an existing instance adds to
        /// its entries rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _textureKey = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"texture_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> TextureKey
        {
            get { return _textureKey; }
        }

        /// <summary>
        /// Initialised to MAINSCREEN to match its DefaultValue. A MAINSCREEN link is therefore
        /// never written, and a message without tag 4 still reads back as MAINSCREEN rather than
        /// the enum's zero member.
        /// </summary>
        private InterstitialLinkTyped _linkTyped = InterstitialLinkTyped.MAINSCREEN;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"link_typed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(InterstitialLinkTyped.MAINSCREEN)]
        public InterstitialLinkTyped LinkTyped
        {
            get { return _linkTyped; }
            set { _linkTyped = value; }
        }
        /// <summary>
        /// Holds zero or more InterstitialParam entries in wire order. Each one is written as its
        /// own length-delimited tag 5 field.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Protos.InterstitialParam> _param = new global::System.Collections.Generic.List<Protos.InterstitialParam>();
        [global::ProtoBuf.ProtoMemberAttribute(5, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.InterstitialParam> Param
        {
            get { return _param; }
        }

        /// <summary>
        /// Zero is the DefaultValue, so an ExpireTime of 0 is omitted and reads back as 0.
        /// StartTime, HiddenUntil and HiddenAfter follow the same rule.
        /// </summary>
        private long _expireTime = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"expire_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long ExpireTime
        {
            get { return _expireTime; }
            set { _expireTime = value; }
        }
        private readonly global::System.Collections.Generic.List<string> _data = new global::System.Collections.Generic.List<string>();
        /// <summary>
        /// ObsoleteAttribute only makes the compiler warn where Data is used. protobuf-net still
        /// reads and writes it under tag 7 like any other repeated string.
        /// </summary>
        [global::System.ObsoleteAttribute]
        [global::ProtoBuf.ProtoMemberAttribute(7, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> Data
        {
            get { return _data; }
        }

        private string _id = "";
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Both the initializer and the DefaultValue are 1. Setting 1 writes nothing, and a message
        /// lacking tag 11 reads back as 1, not 0. Setting 3 writes tag 11 with the varint 3.
        /// </summary>
        private int _maxViewCount = 1;
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = @"max_view_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(1)]
        public int MaxViewCount
        {
            get { return _maxViewCount; }
            set { _maxViewCount = value; }
        }
        private string _link = "";
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name = @"link", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string Link
        {
            get { return _link; }
            set { _link = value; }
        }
        private string _summaryKey = "";
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name = @"summary_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string SummaryKey
        {
            get { return _summaryKey; }
            set { _summaryKey = value; }
        }
        private string _summaryThumb = "";
        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name = @"summary_thumb", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string SummaryThumb
        {
            get { return _summaryThumb; }
            set { _summaryThumb = value; }
        }
        private string _packId = "";
        [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name = @"pack_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string PackId
        {
            get { return _packId; }
            set { _packId = value; }
        }
        /// <summary>
        /// Zero is the default and is not sent, so only a nonzero weight appears on the wire.
        /// </summary>
        private int _loadingScreenWeight = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name = @"loading_screen_weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int LoadingScreenWeight
        {
            get { return _loadingScreenWeight; }
            set { _loadingScreenWeight = value; }
        }
        private long _startTime = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name = @"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        private string _loadingScreenTextKey = "";
        [global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = false, Name = @"loading_screen_text_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string LoadingScreenTextKey
        {
            get { return _loadingScreenTextKey; }
            set { _loadingScreenTextKey = value; }
        }
        private string _loadingScreenSubtextKey = "";
        [global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name = @"loading_screen_subtext_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string LoadingScreenSubtextKey
        {
            get { return _loadingScreenSubtextKey; }
            set { _loadingScreenSubtextKey = value; }
        }
        private string _messageType = "";
        [global::ProtoBuf.ProtoMemberAttribute(20, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }
        private string _subtitleKey = "";
        [global::ProtoBuf.ProtoMemberAttribute(21, IsRequired = false, Name = @"subtitle_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string SubtitleKey
        {
            get { return _subtitleKey; }
            set { _subtitleKey = value; }
        }
        /// <summary>
        /// Like the other repeated message fields, entries are appended during a read, and an empty
        /// list writes nothing for tag 22.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Protos.GuaranteeMessage> _guaranteeMessage = new global::System.Collections.Generic.List<Protos.GuaranteeMessage>();
        [global::ProtoBuf.ProtoMemberAttribute(22, Name = @"guarantee_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.GuaranteeMessage> GuaranteeMessage
        {
            get { return _guaranteeMessage; }
        }

        private string _bulkPackId = "";
        [global::ProtoBuf.ProtoMemberAttribute(23, IsRequired = false, Name = @"bulk_pack_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string BulkPackId
        {
            get { return _bulkPackId; }
            set { _bulkPackId = value; }
        }
        /// <summary>
        /// Null unless set. A null Award is skipped on write, and a message without tag 24 leaves
        /// it null, so readers must check it before use.
        /// </summary>
        private Protos.InventoryDelta _award = null;
        [global::ProtoBuf.ProtoMemberAttribute(24, IsRequired = false, Name = @"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Protos.InventoryDelta Award
        {
            get { return _award; }
            set { _award = value; }
        }
        /// <summary>
        /// Repeated int without packing. Each element goes out as its own tag 25 varint, so a list
        /// {2, 5} writes two separate fields. A negative element would take ten bytes under
        /// TwosComplement.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _interstitialType = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMemberAttribute(25, Name = @"interstitial_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> InterstitialType
        {
            get { return _interstitialType; }
        }

        private string _urlLink = "";
        [global::ProtoBuf.ProtoMemberAttribute(26, IsRequired = false, Name = @"url_link", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string UrlLink
        {
            get { return _urlLink; }
            set { _urlLink = value; }
        }
        /// <summary>
        /// False is the default. Only a true flag is written, and an absent tag 27 reads back as
        /// false.
        /// </summary>
        private bool _featured = default(bool);
        [global::ProtoBuf.ProtoMemberAttribute(27, IsRequired = false, Name = @"featured", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool Featured
        {
            get { return _featured; }
            set { _featured = value; }
        }
        private readonly global::System.Collections.Generic.List<Protos.InterstitialAnnouncementContent> _announcementContent = new global::System.Collections.Generic.List<Protos.InterstitialAnnouncementContent>();
        /// <summary>
        /// The camelCase Name only changes the schema name. The binary format identifies the field
        /// by tag 28, so renaming it here does not affect encoded data, but changing the tag does.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(28, Name = @"announcementContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.InterstitialAnnouncementContent> AnnouncementContent
        {
            get { return _announcementContent; }
        }

        private string _announcementButtonText = "";
        [global::ProtoBuf.ProtoMemberAttribute(29, IsRequired = false, Name = @"announcementButtonText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string AnnouncementButtonText
        {
            get { return _announcementButtonText; }
            set { _announcementButtonText = value; }
        }
        private string _announcementFooterText = "";
        [global::ProtoBuf.ProtoMemberAttribute(30, IsRequired = false, Name = @"announcementFooterText", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string AnnouncementFooterText
        {
            get { return _announcementFooterText; }
            set { _announcementFooterText = value; }
        }
        /// <summary>
        /// HiddenUntil and HiddenAfter each default to 0 and are independent fields. The code here
        /// does not relate one to the other or to StartTime and ExpireTime.
        /// </summary>
        private long _hiddenUntil = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(31, IsRequired = false, Name = @"hidden_until", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long HiddenUntil
        {
            get { return _hiddenUntil; }
            set { _hiddenUntil = value; }
        }
        private long _hiddenAfter = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(32, IsRequired = false, Name = @"hidden_after", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long HiddenAfter
        {
            get { return _hiddenAfter; }
            set { _hiddenAfter = value; }
        }
        /// <summary>
        /// Repeated Claim entries under tag 33, appended in the order they appear on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Protos.Claim> _claim = new global::System.Collections.Generic.List<Protos.Claim>();
        [global::ProtoBuf.ProtoMemberAttribute(33, Name = @"claim", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.Claim> Claim
        {
            get { return _claim; }
        }

        /// <summary>
        /// Created only on demand when createIfMissing is true. Until then it stays null, and a
        /// message with no unknown tags carries no extension data.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so a fresh request serializes to an empty payload. Only unknown fields
    /// kept in its extension object would add bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"InterstitialMessageRequest")]
    [global::System.Serializable]
    public class InterstitialMessageRequest : global::ProtoBuf.IExtensible
    {
        public InterstitialMessageRequest() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContractAttribute(Name = @"InterstitialMessageResponse")]
    [global::System.Serializable]
    public class InterstitialMessageResponse : global::ProtoBuf.IExtensible
    {
        public InterstitialMessageResponse() { }

        /// <summary>
        /// Each InterstitialMessage is written as a separate tag 1 field. A response holding three
        /// messages carries three tag 1 entries, read back in the same order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Protos.InterstitialMessage> _messages = new global::System.Collections.Generic.List<Protos.InterstitialMessage>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.InterstitialMessage> Messages
        {
            get { return _messages; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single parameter with a typed key, a free-form string key and a string value. All three
    /// are optional, so a parameter with every field at its default serializes to nothing.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"InterstitialParam")]
    [global::System.Serializable]
    public class InterstitialParam : global::ProtoBuf.IExtensible
    {
        public InterstitialParam() { }

        /// <summary>
        /// Has no initializer, so a fresh instance holds the enum's zero member. The DefaultValue
        /// attribute names PVEMAPID, and a KeyTyped equal to PVEMAPID is left out on write.
        /// </summary>
        private Protos.InterstitialParamKeyTyped _keyTyped;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"key_typed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Protos.InterstitialParamKeyTyped.PVEMAPID)]
        public Protos.InterstitialParamKeyTyped KeyTyped
        {
            get { return _keyTyped; }
            set { _keyTyped = value; }
        }
        /// <summary>
        /// Value and Key both start as "". An empty string is not written, and an absent field
        /// reads back as "".
        /// </summary>
        private string _value = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        private string _key = "";
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The lists are never null and are filled in place. The three tier end and days-to-claim pairs
    /// are plain fields, and the code here does not tie them to one another.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"Inventory")]
    [global::System.Serializable]
    public class Inventory : global::ProtoBuf.IExtensible
    {
        public Inventory() { }

        /// <summary>
        /// Each InventoryItem is appended in wire order. Reading into an Inventory that already
        /// holds items keeps the old entries and adds the new ones after them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Protos.InventoryItem> _item = new global::System.Collections.Generic.List<Protos.InventoryItem>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.InventoryItem> Item
        {
            get { return _item; }
        }

        /// <summary>
        /// Separate from Item under tag 2. The code here does not link a PurchasedItem to any
        /// InventoryItem.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Protos.PurchasedItem> _purchased = new global::System.Collections.Generic.List<Protos.PurchasedItem>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"purchased", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.PurchasedItem> Purchased
        {
            get { return _purchased; }
        }

        /// <summary>
        /// Zero is both the initial value and the DefaultValue, so a tier with no end set writes
        /// nothing for tag 3 and reads back as 0. Tags 5 and 7 for the other tiers behave the same
        /// way.
        /// </summary>
        private long _vipBronzeEnd = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"vip_bronze_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long VipBronzeEnd
        {
            get { return _vipBronzeEnd; }
            set { _vipBronzeEnd = value; }
        }
        /// <summary>
        /// A count of 0 is omitted on write. A negative count would still be written, as a ten-byte
        /// TwosComplement varint.
        /// </summary>
        private int _vipBronzeDaysToClaim = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"vip_bronze_days_to_claim", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int VipBronzeDaysToClaim
        {
            get { return _vipBronzeDaysToClaim; }
            set { _vipBronzeDaysToClaim = value; }
        }
        private long _vipSilverEnd = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"vip_silver_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long VipSilverEnd
        {
            get { return _vipSilverEnd; }
            set { _vipSilverEnd = value; }
        }
        private int _vipSilverDaysToClaim = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"vip_silver_days_to_claim", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int VipSilverDaysToClaim
        {
            get { return _vipSilverDaysToClaim; }
            set { _vipSilverDaysToClaim = value; }
        }
        private long _vipGoldEnd = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"vip_gold_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long VipGoldEnd
        {
            get { return _vipGoldEnd; }
            set { _vipGoldEnd = value; }
        }
        private int _vipGoldDaysToClaim = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"vip_gold_days_to_claim", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int VipGoldDaysToClaim
        {
            get { return _vipGoldDaysToClaim; }
            set { _vipGoldDaysToClaim = value; }
        }
        /// <summary>
        /// Keeps tags beyond 8 from another sender, so re-serializing an Inventory does not drop
        /// them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
