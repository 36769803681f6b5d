/*
 * Holds one large record of scalar values, nested message objects and repeated lists, and lets
 * protobuf-net turn it into protocol buffers wire bytes and back by the tag number on each
 * property. Every property passes straight through to a private field, and that field's
 * initializer supplies the value used when a tag is absent from the input. Scalar and
 * nested-message properties have setters. Each list is exposed through a get-only property, so the
 * serializer fills the one list the object owns. Tags the contract does not declare are kept in
 * the extension object reached through IExtensible, so they survive a read followed by a write.
 */
namespace Protos
{
    /// <summary>
    /// ProtoContract marks the type for protobuf-net, which picks up members through the
    /// ProtoMember attributes below. The Name here is the message name used when protobuf-net
    /// describes the contract as a schema and plays no part in the binary encoding. Serializable
    /// also opts the private fields into .NET runtime serialization.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerResponse")]
    public class PlayerResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor before reading any
        /// field, so the field initializers run first and set the starting values: empty strings,
        /// zero numbers, false flags, null nested messages and empty lists.
        /// </summary>
        public PlayerResponse() {}
        
        /// <summary>
        /// The initializer and the DefaultValue attribute agree on the empty string, so an empty Id
        /// is left off the wire entirely and reading a message without tag 1 leaves it empty. An
        /// explicitly sent empty string and a missing field therefore read back the same.
        /// </summary>
        private string _id = "";
        /// <summary>
        /// Tag 1 holding a string gives the key byte 0x0A (1 shifted left by 3, ORed with wire type
        /// 2), followed by a varint length and the UTF-8 bytes. Changing the number would make data
        /// encoded earlier land in a different property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Id
        {
            get { return _id; }
            // The setter stores null as given, and the getter then returns null rather than the
            // empty string; protobuf-net writes nothing for a null string.
            set { _id = value; }
        }
        private string _name = "";
        /// <summary>
        /// With Name set to "Bo" the encoded field is 0x12 0x02 followed by the two character
        /// bytes. The key 0x12 is tag 2 shifted left by 3 with wire type 2, and 0x02 is the byte
        /// length.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// A Level of 5 is written as the key 0x18 (tag 3 shifted left by 3, wire type 0) followed
        /// by the single varint byte 0x05. A Level of 0 equals the declared default and is not
        /// written at all.
        /// </summary>
        private int _level = default(int);
        /// <summary>
        /// TwosComplement encodes the int as a plain varint. Small non-negative values are compact,
        /// but any negative value is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _xp = default(int);
        /// <summary>
        /// An Xp of 300 becomes the key 0x20 and the varint bytes 0xAC 0x02: the low seven bits,
        /// 44, go first with the continuation bit set, then the remaining 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Xp
        {
            get { return _xp; }
            set { _xp = value; }
        }
        /// <summary>
        /// Xp, CurrentLevelXp and NextLevelXp are independent fields. Nothing here checks that one
        /// lies between the others, so any combination a sender sets is stored as received.
        /// </summary>
        private int _current_level_xp = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"current_level_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int CurrentLevelXp
        {
            get { return _current_level_xp; }
            set { _current_level_xp = value; }
        }
        private int _next_level_xp = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"next_level_xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int NextLevelXp
        {
            get { return _next_level_xp; }
            set { _next_level_xp = value; }
        }
        /// <summary>
        /// The 64-bit time values are stored exactly as sent, with no conversion or unit applied by
        /// this type. A zero cannot be told apart from an absent field.
        /// </summary>
        private long _current_server_time = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"current_server_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long CurrentServerTime
        {
            get { return _current_server_time; }
            set { _current_server_time = value; }
        }
        /// <summary>
        /// StaminaFullTime and EnergyFullTime at tags 8 and 9 are not compared with
        /// CurrentServerTime here; any arithmetic between them is left to callers.
        /// </summary>
        private long _stamina_full_time = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"stamina_full_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long StaminaFullTime
        {
            get { return _stamina_full_time; }
            set { _stamina_full_time = value; }
        }
        private long _energy_full_time = default(long);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"energy_full_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long EnergyFullTime
        {
            get { return _energy_full_time; }
            set { _energy_full_time = value; }
        }
        /// <summary>
        /// Nested messages start as null, and a null value is skipped on write. After reading a
        /// message without tag 10 this property is still null, so callers must check it before use.
        /// When protobuf-net merges data into an existing instance, a present tag 10 is merged into
        /// the Inventory already held rather than replacing it.
        /// </summary>
        private Inventory _inventory = null;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"inventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Inventory Inventory
        {
            get { return _inventory; }
            set { _inventory = value; }
        }
        private int _trophies = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"trophies", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Trophies
        {
            get { return _trophies; }
            set { _trophies = value; }
        }
        /// <summary>
        /// FtueState, FtueComplete and FtueStep (tag 17) are separate values, and this type keeps
        /// no rule linking them.
        /// </summary>
        private int _ftue_state = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ftue_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int FtueState
        {
            get { return _ftue_state; }
            set { _ftue_state = value; }
        }
        /// <summary>
        /// A false flag equals the default and is not written, so receivers see false both when it
        /// was sent as false and when it was never sent.
        /// </summary>
        private bool _ftue_complete = default(bool);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"ftue_complete", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool FtueComplete
        {
            get { return _ftue_complete; }
            set { _ftue_complete = value; }
        }
        /// <summary>
        /// Like every bool here, tag 14 is encoded as a one-byte varint, 0x01, when true, and is
        /// absent when false.
        /// </summary>
        private bool _can_submit_ticket = default(bool);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"can_submit_ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool CanSubmitTicket
        {
            get { return _can_submit_ticket; }
            set { _can_submit_ticket = value; }
        }
        /// <summary>
        /// Each repeated field is a readonly list created once per instance. protobuf-net adds
        /// decoded elements to it, so deserializing into an instance that already holds items
        /// appends rather than replaces. Callers change the contents with Add, Remove or Clear,
        /// since the list itself cannot be reassigned.
        /// </summary>
        private readonly global::System.Collections.Generic.List<InterstitialMessage> _interstitial_messages = new global::System.Collections.Generic.List<InterstitialMessage>();
        /// <summary>
        /// Repeated members carry no IsRequired or DefaultValue because an empty list writes
        /// nothing. Without IsPacked, each element is written in list order under its own tag 15
        /// key and length prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name=@"interstitial_messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<InterstitialMessage> InterstitialMessages
        {
            get { return _interstitial_messages; }
        }
  
        private int _player_pvemaps_completed = default(int);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"player_pvemaps_completed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int PlayerPvemapsCompleted
        {
            get { return _player_pvemaps_completed; }
            set { _player_pvemaps_completed = value; }
        }
        private int _ftue_step = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"ftue_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int FtueStep
        {
            get { return _ftue_step; }
            set { _ftue_step = value; }
        }
        /// <summary>
        /// Tags 18 and 19 follow the string rules of Id: empty by default and left off the wire
        /// when empty.
        /// </summary>
        private string _synergy_id = "";
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"synergy_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SynergyId
        {
            get { return _synergy_id; }
            set { _synergy_id = value; }
        }
        private string _synergy_sell_id = "";
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"synergy_sell_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SynergySellId
        {
            get { return _synergy_sell_id; }
            set { _synergy_sell_id = value; }
        }
        /// <summary>
        /// ShareIncentive uses the InventoryDelta type, not Inventory. Like the other nested
        /// messages, it stays null unless tag 20 is present.
        /// </summary>
        private InventoryDelta _share_incentive = null;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"share_incentive", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public InventoryDelta ShareIncentive
        {
            get { return _share_incentive; }
            set { _share_incentive = value; }
        }
        private int _amount_spent = default(int);
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"amount_spent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AmountSpent
        {
            get { return _amount_spent; }
            set { _amount_spent = value; }
        }
        /// <summary>
        /// Zero is the default and is never written, so a receiver cannot tell a rank of zero from
        /// a missing rank.
        /// </summary>
        private int _leaderboard_rank = default(int);
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"leaderboard_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int LeaderboardRank
        {
            get { return _leaderboard_rank; }
            set { _leaderboard_rank = value; }
        }
        private int _name_change_count = default(int);
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"name_change_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int NameChangeCount
        {
            get { return _name_change_count; }
            set { _name_change_count = value; }
        }
        private bool _eula_accepted = default(bool);
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"eula_accepted", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool EulaAccepted
        {
            get { return _eula_accepted; }
            set { _eula_accepted = value; }
        }
        /// <summary>
        /// The regeneration rates and refresh costs below are plain ints with no range checks. A
        /// negative value is accepted and costs ten bytes on the wire.
        /// </summary>
        private int _stamina_regen_rate = default(int);
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"stamina_regen_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int StaminaRegenRate
        {
            get { return _stamina_regen_rate; }
            set { _stamina_regen_rate = value; }
        }
        private int _energy_regen_rate = default(int);
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"energy_regen_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int EnergyRegenRate
        {
            get { return _energy_regen_rate; }
            set { _energy_regen_rate = value; }
        }
        private int _stamina_refresh_cost = default(int);
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"stamina_refresh_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int StaminaRefreshCost
        {
            get { return _stamina_refresh_cost; }
            set { _stamina_refresh_cost = value; }
        }
        private int _energy_refresh_cost = default(int);
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"energy_refresh_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int EnergyRefreshCost
        {
            get { return _energy_refresh_cost; }
            set { _energy_refresh_cost = value; }
        }
        private int _squad_slots_max = default(int);
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"squad_slots_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SquadSlotsMax
        {
            get { return _squad_slots_max; }
            set { _squad_slots_max = value; }
        }
        /// <summary>
        /// SquadSlotsCosts travels as one opaque string, and any list or number format inside it is
        /// neither parsed nor checked here. The same holds for SquadSlotsLevels at tag 34 and for
        /// the consume worth strings.
        /// </summary>
        private string _squad_slots_costs = "";
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"squad_slots_costs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SquadSlotsCosts
        {
            get { return _squad_slots_costs; }
            set { _squad_slots_costs = value; }
        }
        /// <summary>
        /// Unlike most fields, _banners has no initializer, but an int field starts at 0 anyway,
        /// matching the DefaultValue. The Obsolete attribute only makes the compiler warn when code
        /// uses the property; protobuf-net still reads and writes tag 31.
        /// </summary>
        private int _banners;
        [global::ProtoBuf.ProtoMember(31, IsRequired=false, Name=@"banners", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Obsolete]
        public int Banners
        {
            get { return _banners; }
            set { _banners = value; }
        }
        /// <summary>
        /// Tag 32 follows the same pattern as tag 31: marked obsolete for callers, still part of
        /// the contract on the wire.
        /// </summary>
        private int _max_banners;
        [global::ProtoBuf.ProtoMember(32, IsRequired=false, Name=@"max_banners", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Obsolete]
        public int MaxBanners
        {
            get { return _max_banners; }
            set { _max_banners = value; }
        }
        /// <summary>
        /// In this repeated string field each string is written with its own tag 33 key, so order
        /// is kept and duplicates are stored as separate entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _swrve_ab_variants = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(33, Name=@"swrve_ab_variants", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> SwrveAbVariants
        {
            get { return _swrve_ab_variants; }
        }

        private string _squad_slots_levels = "";
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"squad_slots_levels", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string SquadSlotsLevels
        {
            get { return _squad_slots_levels; }
            set { _squad_slots_levels = value; }
        }
        /// <summary>
        /// Tag 35 is also marked obsolete yet still serialized, with false as its unwritten
        /// default.
        /// </summary>
        private bool _enable_fortify_and_consume2;
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"enable_fortify_and_consume2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        [global::System.Obsolete]
        public bool EnableFortifyAndConsume2
        {
            get { return _enable_fortify_and_consume2; }
            set { _enable_fortify_and_consume2 = value; }
        }
        /// <summary>
        /// The standard and giant worth strings (tags 36, 37, 43 and 44) come in pairs but are
        /// independent values; nothing here requires both, or either, to be set.
        /// </summary>
        private string _consume_xp_base_worths_standard = "";
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"consume_xp_base_worths_standard", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ConsumeXpBaseWorthsStandard
        {
            get { return _consume_xp_base_worths_standard; }
            set { _consume_xp_base_worths_standard = value; }
        }
        private string _consume_xp_base_worths_giant = "";
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"consume_xp_base_worths_giant", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ConsumeXpBaseWorthsGiant
        {
            get { return _consume_xp_base_worths_giant; }
            set { _consume_xp_base_worths_giant = value; }
        }
        /// <summary>
        /// Tags 38 and 39 are not declared, so numbering jumps to 40. Data arriving under those
        /// tags is not dropped but kept in the extension object. AllyCode is a 64-bit varint, and
        /// negative values take ten bytes.
        /// </summary>
        private long _ally_code = default(long);
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"ally_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long AllyCode
        {
            get { return _ally_code; }
            set { _ally_code = value; }
        }
        private bool _early_feature_access = default(bool);
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"early_feature_access", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool EarlyFeatureAccess
        {
            get { return _early_feature_access; }
            set { _early_feature_access = value; }
        }
        /// <summary>
        /// Tag 42 is skipped here, as are 48 and 49 further down. Any new member must take a number
        /// that no existing member uses, or the two would collide on the wire.
        /// </summary>
        private string _consume_level_xp_bonus_worths_standard = "";
        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"consume_level_xp_bonus_worths_standard", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ConsumeLevelXpBonusWorthsStandard
        {
            get { return _consume_level_xp_bonus_worths_standard; }
            set { _consume_level_xp_bonus_worths_standard = value; }
        }
        private string _consume_level_xp_bonus_worths_giant = "";
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"consume_level_xp_bonus_worths_giant", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ConsumeLevelXpBonusWorthsGiant
        {
            get { return _consume_level_xp_bonus_worths_giant; }
            set { _consume_level_xp_bonus_worths_giant = value; }
        }
        /// <summary>
        /// FixedSize writes the float as four little-endian IEEE 754 bytes after the key. Tag 45
        /// with wire type 5 gives the key 365, encoded as the two varint bytes 0xED 0x02. A
        /// coefficient of exactly 0.0f is the default and is not written.
        /// </summary>
        private float _consume_same_promote_group_bonus_coefficient = default(float);
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"consume_same_promote_group_bonus_coefficient", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float ConsumeSamePromoteGroupBonusCoefficient
        {
            get { return _consume_same_promote_group_bonus_coefficient; }
            set { _consume_same_promote_group_bonus_coefficient = value; }
        }
        /// <summary>
        /// The three coefficients are kept exactly as sent; no clamping or scaling is applied here,
        /// so how they combine with other values is decided by callers.
        /// </summary>
        private float _consume_same_faction_bonus_coefficient = default(float);
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"consume_same_faction_bonus_coefficient", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float ConsumeSameFactionBonusCoefficient
        {
            get { return _consume_same_faction_bonus_coefficient; }
            set { _consume_same_faction_bonus_coefficient = value; }
        }
        private float _consume_same_promote_level_bonus_coefficient = default(float);
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"consume_same_promote_level_bonus_coefficient", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float ConsumeSamePromoteLevelBonusCoefficient
        {
            get { return _consume_same_promote_level_bonus_coefficient; }
            set { _consume_same_promote_level_bonus_coefficient = value; }
        }
        /// <summary>
        /// Tag 50 with wire type 2 gives key 402, which needs two varint bytes, 0x92 0x03, in front
        /// of each Unit's length prefix. Every tag from 16 upward costs a two-byte key.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Unit> _unit = new global::System.Collections.Generic.List<Unit>();
        [global::ProtoBuf.ProtoMember(50, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Unit> Unit
        {
            get { return _unit; }
        }
  
        /// <summary>
        /// This type does not tie the length of Squad to SquadSlotsAvailable or SquadSlotsMax; each
        /// is filled separately from its own tag.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Squad> _squad = new global::System.Collections.Generic.List<Squad>();
        [global::ProtoBuf.ProtoMember(51, Name=@"squad", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Squad> Squad
        {
            get { return _squad; }
        }
  
        private int _squad_slots_available = default(int);
        [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"squad_slots_available", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SquadSlotsAvailable
        {
            get { return _squad_slots_available; }
            set { _squad_slots_available = value; }
        }
        /// <summary>
        /// Gallery follows the nested-message rules of Inventory: null until tag 53 is read,
        /// skipped on write while null.
        /// </summary>
        private Gallery _gallery = null;
        [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"gallery", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Gallery Gallery
        {
            get { return _gallery; }
            set { _gallery = value; }
        }
        /// <summary>
        /// Each PVPEvent is written under its own tag 54 key with a length prefix, and decoded
        /// events are appended in the order they arrive.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PVPEvent> _pvp_event = new global::System.Collections.Generic.List<PVPEvent>();
        [global::ProtoBuf.ProtoMember(54, Name=@"pvp_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PVPEvent> PvpEvent
        {
            get { return _pvp_event; }
        }

        /// <summary>
        /// Rune elements are handled the same way under tag 55; an empty list adds no bytes to the
        /// message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Rune> _rune = new global::System.Collections.Generic.List<Rune>();
        [global::ProtoBuf.ProtoMember(55, Name=@"rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Rune> Rune
        {
            get { return _rune; }
        }
  
        /// <summary>
        /// PveStatus stays null unless tag 56 is present, so callers must check it before reading
        /// its members.
        /// </summary>
        private PVEStatus _pve_status = null;
        [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"pve_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PVEStatus PveStatus
        {
            get { return _pve_status; }
            set { _pve_status = value; }
        }

        /// <summary>
        /// Achievement and AchievementGalleryEntry are two independent lists, and nothing here
        /// keeps their lengths or orders in step.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Achievement> _achievement = new global::System.Collections.Generic.List<Achievement>();
        [global::ProtoBuf.ProtoMember(57, Name=@"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Achievement> Achievement
        {
            get { return _achievement; }
        }
        private readonly global::System.Collections.Generic.List<GalleryEntry> _achievementGalleryEntry = new global::System.Collections.Generic.List<GalleryEntry>();
        /// <summary>
        /// This member's name is camelCase where the others use underscores. The name only affects
        /// schema text, while the binary encoding uses tag 58 alone, so renaming it would not
        /// change encoded bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(58, Name=@"achievementGalleryEntry", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GalleryEntry> AchievementGalleryEntry
        {
            get { return _achievementGalleryEntry; }
        }
  
        /// <summary>
        /// Store is a nested message that is null until tag 59 is read. Merging a second tag 59
        /// into an existing instance combines it with the Store already held.
        /// </summary>
        private Store _store = null;
        [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"store", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Store Store
        {
            get { return _store; }
            set { _store = value; }
        }
        /// <summary>
        /// The flag and unlock-level pairs at tags 60, 61, 64 and 65 are stored independently, and
        /// this type never compares an unlock level with Level.
        /// </summary>
        private bool _ftue_complete_fortify = default(bool);
        [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"ftue_complete_fortify", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool FtueCompleteFortify
        {
            get { return _ftue_complete_fortify; }
            set { _ftue_complete_fortify = value; }
        }
        private int _fortify_feature_unlock_level = default(int);
        [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"fortify_feature_unlock_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int FortifyFeatureUnlockLevel
        {
            get { return _fortify_feature_unlock_level; }
            set { _fortify_feature_unlock_level = value; }
        }
        /// <summary>
        /// A count of zero is not written, so a receiver sees zero both for no awards and for an
        /// absent field.
        /// </summary>
        private int _number_of_ally_incentive_awards_available = default(int);
        [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"number_of_ally_incentive_awards_available", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int NumberOfAllyIncentiveAwardsAvailable
        {
            get { return _number_of_ally_incentive_awards_available; }
            set { _number_of_ally_incentive_awards_available = value; }
        }
        private bool _is_incentive_for_ally_code_entry_available = default(bool);
        [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"is_incentive_for_ally_code_entry_available", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool IsIncentiveForAllyCodeEntryAvailable
        {
            get { return _is_incentive_for_ally_code_entry_available; }
            set { _is_incentive_for_ally_code_entry_available = value; }
        }
        private bool _ftue_complete_consume = default(bool);
        [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"ftue_complete_consume", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool FtueCompleteConsume
        {
            get { return _ftue_complete_consume; }
            set { _ftue_complete_consume = value; }
        }
        private int _consume_feature_unlock_level = default(int);
        [global::ProtoBuf.ProtoMember(65, IsRequired=false, Name=@"consume_feature_unlock_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ConsumeFeatureUnlockLevel
        {
            get { return _consume_feature_unlock_level; }
            set { _consume_feature_unlock_level = value; }
        }
        /// <summary>
        /// NexusMapEvent follows the same append-on-read list rules as InterstitialMessages, under
        /// tag 66.
        /// </summary>
        private readonly global::System.Collections.Generic.List<NexusMapEvent> _nexus_map_event = new global::System.Collections.Generic.List<NexusMapEvent>();
        [global::ProtoBuf.ProtoMember(66, Name=@"nexus_map_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<NexusMapEvent> NexusMapEvent
        {
            get { return _nexus_map_event; }
        }
  
        /// <summary>
        /// Like the other time values, LastLoginTime is stored as a raw 64-bit number with no
        /// conversion.
        /// </summary>
        private long _last_login_time = default(long);
        [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name=@"last_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long LastLoginTime
        {
            get { return _last_login_time; }
            set { _last_login_time = value; }
        }
        /// <summary>
        /// ConnectedPlatforms is null by default and stays null when tag 68 is absent.
        /// </summary>
        private ConnectedPlatforms _connected_platforms = null;
        [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name=@"connected_platforms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ConnectedPlatforms ConnectedPlatforms
        {
            get { return _connected_platforms; }
            set { _connected_platforms = value; }
        }
        /// <summary>
        /// StaminaMax, EnergyMax and PotionMax are not compared with any current amount or
        /// regeneration value by this type.
        /// </summary>
        private int _stamina_max = default(int);
        [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name=@"stamina_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int StaminaMax
        {
            get { return _stamina_max; }
            set { _stamina_max = value; }
        }
        private int _energy_max = default(int);
        [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"energy_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int EnergyMax
        {
            get { return _energy_max; }
            set { _energy_max = value; }
        }
        private bool _show_pending_payment_icon = default(bool);
        [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name=@"show_pending_payment_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool ShowPendingPaymentIcon
        {
            get { return _show_pending_payment_icon; }
            set { _show_pending_payment_icon = value; }
        }
        private int _potion_max = default(int);
        [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name=@"potion_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int PotionMax
        {
            get { return _potion_max; }
            set { _potion_max = value; }
        }
        private bool _age_gate_shown = default(bool);
        [global::ProtoBuf.ProtoMember(73, IsRequired = false, Name=@"age_gate_shown", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool AgeGateShown
        {
            get { return _age_gate_shown; }
            set { _age_gate_shown = value; }
        }
        /// <summary>
        /// AgeGateShown and AgeGatePassed are separate flags. Passed can be true while Shown is
        /// false, since nothing here links them.
        /// </summary>
        private bool _age_gate_passed = default(bool);
        [global::ProtoBuf.ProtoMember(74, IsRequired = false, Name=@"age_gate_passed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool AgeGatePassed
        {
            get { return _age_gate_passed; }
            set { _age_gate_passed = value; }
        }
        /// <summary>
        /// Day, month and year are three separate ints with no calendar validation, so an
        /// impossible date such as day 31 of month 2 is stored as received. A zero in any part
        /// reads the same as an absent part.
        /// </summary>
        private int _age_gate_day = default(int);
        [global::ProtoBuf.ProtoMember(75, IsRequired = false, Name=@"age_gate_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AgeGateDay
        {
            get { return _age_gate_day; }
            set { _age_gate_day = value; }
        }
        private int _age_gate_month = default(int);
        [global::ProtoBuf.ProtoMember(76, IsRequired = false, Name=@"age_gate_month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AgeGateMonth
        {
            get { return _age_gate_month; }
            set { _age_gate_month = value; }
        }
        private int _age_gate_year = default(int);
        [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name=@"age_gate_year", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AgeGateYear
        {
            get { return _age_gate_year; }
            set { _age_gate_year = value; }
        }
        private int _guild_feature_unlock_level = default(int);
        [global::ProtoBuf.ProtoMember(78, IsRequired = false, Name=@"guild_feature_unlock_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int GuildFeatureUnlockLevel
        {
            get { return _guild_feature_unlock_level; }
            set { _guild_feature_unlock_level = value; }
        }
        /// <summary>
        /// GuildData is null until tag 79 is read, so code reading guild fields must check it
        /// first.
        /// </summary>
        private GuildData _guild_data = null;
        [global::ProtoBuf.ProtoMember(79, IsRequired = false, Name=@"guild_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GuildData GuildData
        {
            get { return _guild_data; }
            set { _guild_data = value; }
        }
        /// <summary>
        /// GuildMessages reuses the GuildMessagesResponse message type as a nested field, so its
        /// whole content is embedded as one length-prefixed block under tag 80.
        /// </summary>
        private GuildMessagesResponse _guild_messages = null;
        [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name=@"guild_messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GuildMessagesResponse GuildMessages
        {
            get { return _guild_messages; }
            set { _guild_messages = value; }
        }
        /// <summary>
        /// Despite the singular name, ProvingGroundsWeek is a list of ProvingGroundsEvent items,
        /// one per tag 81 occurrence.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProvingGroundsEvent> _proving_grounds_week = new global::System.Collections.Generic.List<ProvingGroundsEvent>();
        [global::ProtoBuf.ProtoMember(81, Name=@"proving_grounds_week", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProvingGroundsEvent> ProvingGroundsWeek
        {
            get { return _proving_grounds_week; }
        }
  
        /// <summary>
        /// False is the default for tag 82 and is not written, so a receiver cannot tell an
        /// explicit false from an absent value.
        /// </summary>
        private bool _allow_push_notifications = default(bool);
        [global::ProtoBuf.ProtoMember(82, IsRequired = false, Name=@"allow_push_notifications", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool AllowPushNotifications
        {
            get { return _allow_push_notifications; }
            set { _allow_push_notifications = value; }
        }
        /// <summary>
        /// Tag 83 is the highest number used here, and the Gear list follows the same append and
        /// per-element encoding rules as the other lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Gear> _gear = new global::System.Collections.Generic.List<Gear>();
        [global::ProtoBuf.ProtoMember(83, Name=@"gear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Gear> Gear
        {
            get { return _gear; }
        }
        /// <summary>
        /// Holds data for tags that no member declares. It stays null until protobuf-net or a
        /// caller asks for it with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Delegates to Extensible.GetExtensionObject. When createIfMissing is true it creates the
        /// extension lazily and stores it in the referenced field; otherwise it returns whatever is
        /// stored, possibly null. As an explicit interface member it is reachable only through an
        /// IExtensible reference. protobuf-net uses it to keep unread tags and write them back on
        /// serialization.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
