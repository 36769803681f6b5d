/*
 * Describes one gear definition: a required string id, display text, rune and category
 * localisation overrides, a list of CategoryFilter entries with a flag, a rarity number and an
 * icon name. Every member except Id is optional, with a DefaultValue equal to its initial value,
 * so unset members cost no bytes and read back as empty strings, false or 0. RuneLocKeys and
 * Categories are readonly lists that deserialization appends to.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GearDef")]
    public class GearDef : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Has no initializer, so it is null until set or read; unlike the optional strings below,
        /// it does not fall back to "".
        /// </summary>
        private string _id;
        private bool _catgeoriesSemanticAnd;
        private int _rarity;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The only member marked IsRequired, so the serializer writes it on every save instead of
        /// skipping it as a default.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Id {
            get { return _id; }
            set { _id = value; }
        }

        private string _title = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Title {
            get { return _title; }
            set { _title = value; }
        }
        private string _description = "";
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Description {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// Tag 4: repeated strings, one field entry per key, kept in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"rune_loc_keys", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> RuneLocKeys {
            get { return _runeLocKeys; }
        }
        private readonly global::System.Collections.Generic.List<string> _runeLocKeys = new global::System.Collections.Generic.List<string>();
        private string _runeLocOverride = "";
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"rune_loc_override", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string RuneLocOverride {
            get { return _runeLocOverride; }
            set { _runeLocOverride = value; }
        }
        /// <summary>
        /// The wire name is catgeories_semantic_and exactly as written; false is the default and is
        /// not written, so a reader that finds no tag 6 sees false.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"catgeories_semantic_and", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool CatgeoriesSemanticAnd {
            get { return _catgeoriesSemanticAnd; }
            set { _catgeoriesSemanticAnd = value; }
        }
        /// <summary>
        /// Tag 7: CategoryFilter messages appended to a readonly list; an empty list writes
        /// nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, Name=@"categories", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.CategoryFilter> Categories {
            get { return _categories; }
        }
        private readonly global::System.Collections.Generic.List<Protos.CategoryFilter> _categories = new global::System.Collections.Generic.List<Protos.CategoryFilter>();
        private string _categoryLocOverride = "";
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"category_loc_override", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string CategoryLocOverride {
            get { return _categoryLocOverride; }
            set { _categoryLocOverride = value; }
        }
        /// <summary>
        /// A varint; 0 equals the default and is skipped, so after a round trip an unset rarity and
        /// a rarity of 0 cannot be told apart.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Rarity {
            get { return _rarity; }
            set { _rarity = value; }
        }
        /// <summary>
        /// Same "" default handling as the other optional strings: "" is skipped on write and is
        /// what a reader gets when tag 10 is absent.
        /// </summary>
        private string _gearIcon = "";
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"gear_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string GearIcon {
            get { return _gearIcon; }
            set { _gearIcon = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
