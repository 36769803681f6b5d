/*
 * Declares the protobuf-net contracts for a guild join exchange and for a Key record that
 * describes an inventory entry. The request carries a guild id and optional application text, and
 * the response carries a result code and optional guild data. protobuf-net maps each property to
 * its ProtoMember tag and leaves out optional values that equal their DefaultValue. Each class
 * also keeps an extension object, so fields with tags it does not declare survive a read and are
 * written back out.
 */
namespace Protos
{
    [global::ProtoBuf.ProtoContractAttribute(Name = @"JoinGuildRequest")]
    [global::System.Serializable]
    public class JoinGuildRequest : global::ProtoBuf.IExtensible
    {
        public JoinGuildRequest() { }

        private string _guildId;
        /// <summary>
        /// IsRequired makes the serializer write tag 1 on every pass, even for an empty string,
        /// instead of skipping it the way the optional fields are skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"guild_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GuildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }
        /// <summary>
        /// Starts as "" rather than null, matching its DefaultValue. An empty text is therefore
        /// left off the wire, and a message read without it still yields "".
        /// </summary>
        private string _applicationText = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"application_text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string ApplicationText
        {
            get { return _applicationText; }
            set { _applicationText = value; }
        }

        /// <summary>
        /// Holder for unknown fields. It is passed by ref so protobuf-net can allocate it only when
        /// createIfMissing is true; otherwise the field stays null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContractAttribute(Name = @"JoinGuildResponse")]
    [global::System.Serializable]
    public class JoinGuildResponse : global::ProtoBuf.IExtensible
    {
        public JoinGuildResponse() { }

        private Protos.GuildResponseCode _responseCode;
        /// <summary>
        /// Required, so the code is written even when it is the enum's zero member. TwosComplement
        /// encodes it as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"response_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Protos.GuildResponseCode ResponseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }
        /// <summary>
        /// Null by default and omitted while null, so a response that carries only a code holds
        /// just tag 1.
        /// </summary>
        private Protos.GuildData _guildData = null;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"guild_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Protos.GuildData GuildData
        {
            get { return _guildData; }
            set { _guildData = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Every member is optional. A Key with only Name set to "Sword" serializes to tag 4 alone, and
    /// all other properties read back as their initial values.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = @"Key")]
    [global::System.Serializable]
    public class Key : global::ProtoBuf.IExtensible
    {
        public Key() { }

        private string _largeIcon = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"large_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string LargeIcon
        {
            get { return _largeIcon; }
            set { _largeIcon = value; }
        }
        private string _smallIcon = "";
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"small_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string SmallIcon
        {
            get { return _smallIcon; }
            set { _smallIcon = value; }
        }
        private string _name = "";
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _inventoryId = default(int);
        /// <summary>
        /// Declared after tags 2 to 4 but numbered 1. The wire format goes by tag number, not
        /// declaration order, so changing this number breaks existing data. A zero id is not
        /// written.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"inventory_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int InventoryId
        {
            get { return _inventoryId; }
            set { _inventoryId = value; }
        }
        private Protos.HighlightColor _highlightColor = null;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"highlight_color", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Protos.HighlightColor HighlightColor
        {
            get { return _highlightColor; }
            set { _highlightColor = value; }
        }
        private int _maxQuantity = default(int);
        /// <summary>
        /// A cap of 0 is skipped on write and reads back as 0, so an explicit 0 cannot be told
        /// apart from an unset value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"max_quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int MaxQuantity
        {
            get { return _maxQuantity; }
            set { _maxQuantity = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
