/*
 * Holds a bundle of definition tables in one protobuf-net message: thirteen repeated fields and
 * one optional nested FortifyData message, each bound to a fixed field tag. Each repeated field is
 * exposed through a get-only property over a readonly list created at construction, so the
 * serializer fills it by adding items and callers never see a null list. FortifyData is the only
 * member with a setter and the only one that can be null. Fields with tags the class does not
 * declare are kept in the extension object, so they are written back out when the message is
 * serialized again.
 */
namespace Protos {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameDataResponse")]
    public class GameDataResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Stays null until it is set or read from the wire; because its DefaultValue is null, a
        /// null value is left out of the output.
        /// </summary>
        private FortifyData _fortifyData;
        /// <summary>
        /// Backing store for unknown fields; it stays null until GetExtensionObject is asked to
        /// create it, either by the reader on an unrecognised tag or by a caller passing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tag 1: each UnitDef is written as its own length-delimited nested message, one field
        /// entry per list item, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.UnitDef> Units {
            get { return _units; }
        }
        /// <summary>
        /// Never reassigned, so deserializing into an existing instance appends to the items
        /// already held instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Protos.UnitDef> _units = new global::System.Collections.Generic.List<Protos.UnitDef>();
        /// <summary>
        /// Tag 3: rune definitions, appended to the readonly list during deserialization like every
        /// other repeated field here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"runes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.RuneDef> Runes {
            get { return _runes; }
        }
        private readonly global::System.Collections.Generic.List<Protos.RuneDef> _runes = new global::System.Collections.Generic.List<Protos.RuneDef>();
        [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"battle_environments", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.BattleEnvironment> BattleEnvironments {
            get { return _battleEnvironments; }
        }
        private readonly global::System.Collections.Generic.List<Protos.BattleEnvironment> _battleEnvironments = new global::System.Collections.Generic.List<Protos.BattleEnvironment>();
        [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"xp_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.XpTable> XpTable {
            get { return _xpTable; }
        }
        private readonly global::System.Collections.Generic.List<Protos.XpTable> _xpTable = new global::System.Collections.Generic.List<Protos.XpTable>();
        [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"consume_progression_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.ConsumeProgressionTable> ConsumeProgressionTable {
            get { return _consumeProgressionTable; }
        }
        private readonly global::System.Collections.Generic.List<Protos.ConsumeProgressionTable> _consumeProgressionTable = new global::System.Collections.Generic.List<Protos.ConsumeProgressionTable>();
        [global::ProtoBuf.ProtoMemberAttribute(7, Name=@"archetype", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.ArchetypeDef> Archetype {
            get { return _archetype; }
        }
        private readonly global::System.Collections.Generic.List<Protos.ArchetypeDef> _archetype = new global::System.Collections.Generic.List<Protos.ArchetypeDef>();
        /// <summary>
        /// With no IsRequired flag and a null default, an unset FortifyData is skipped on write and
        /// reads back as null, so consumers must check it before use.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fortify_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FortifyData FortifyData {
            get { return _fortifyData; }
            set { _fortifyData = value; }
        }
        /// <summary>
        /// Tag 9: PveMap entries exposed under the name NexusMap; the property name and the element
        /// type name differ, but only the tag and the wire name matter to the serializer.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(9, Name=@"nexus_map", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.PveMap> NexusMap {
            get { return _nexusMap; }
        }
        private readonly global::System.Collections.Generic.List<Protos.PveMap> _nexusMap = new global::System.Collections.Generic.List<Protos.PveMap>();
        [global::ProtoBuf.ProtoMemberAttribute(10, Name=@"tutorial_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.TutorialMessage> TutorialMessage {
            get { return _tutorialMessage; }
        }
        private readonly global::System.Collections.Generic.List<Protos.TutorialMessage> _tutorialMessage = new global::System.Collections.Generic.List<Protos.TutorialMessage>();
        [global::ProtoBuf.ProtoMemberAttribute(11, Name=@"voucher_def", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.Voucher> VoucherDef {
            get { return _voucherDef; }
        }
        private readonly global::System.Collections.Generic.List<Protos.Voucher> _voucherDef = new global::System.Collections.Generic.List<Protos.Voucher>();
        [global::ProtoBuf.ProtoMemberAttribute(12, Name=@"key_def", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.Key> KeyDef {
            get { return _keyDef; }
        }
        private readonly global::System.Collections.Generic.List<Protos.Key> _keyDef = new global::System.Collections.Generic.List<Protos.Key>();
        [global::ProtoBuf.ProtoMemberAttribute(13, Name=@"guild_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.GuildIcon> GuildIcon {
            get { return _guildIcon; }
        }
        private readonly global::System.Collections.Generic.List<Protos.GuildIcon> _guildIcon = new global::System.Collections.Generic.List<Protos.GuildIcon>();
        [global::ProtoBuf.ProtoMemberAttribute(14, Name=@"gear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Protos.GearDef> Gear {
            get { return _gear; }
        }
        private readonly global::System.Collections.Generic.List<Protos.GearDef> _gear = new global::System.Collections.Generic.List<Protos.GearDef>();
        /// <summary>
        /// Without an IsPacked flag, each int gets its own field header and varint; a negative
        /// value takes ten bytes because TwosComplement writes it as a 64-bit varint.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(15, Name=@"gear_rarity_gold_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> GearRarityGoldValue {
            get { return _gearRarityGoldValue; }
        }
        private readonly global::System.Collections.Generic.List<int> _gearRarityGoldValue = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference; Extensible.GetExtensionObject fills extensionObject through the ref parameter
        /// when createIfMissing is true and none exists yet.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
