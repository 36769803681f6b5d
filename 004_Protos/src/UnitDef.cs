/*
 * Describes one unit type as a protobuf message of 45 fields. They cover identity, rarity and art
 * references, promotion and level caps, base and per-level stats, training and consumption values,
 * faction, gear and star data, and four repeated string lists. Tags run from 1 to 46 with 28
 * unused, so a field 28 arriving on the wire is held in the extension store and written back on
 * output. Scalars equal to their DefaultValue are not written; ints and longs are varints, and the
 * two floats are fixed four-byte values.
 */
namespace Protos
{
  /// <summary>
  /// A unit definition: its stats, looks, abilities and progression tables.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnitDef")]
  public class UnitDef : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This id is an int, while SquadCell and Squad refer to units by string id; nothing in this
    /// type converts between the two.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// A raw int rather than an enum, so any rarity value read is kept unchanged; 0 is the default
    /// and is omitted.
    /// </summary>
    private int _rarity = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Rarity
    {
      get { return _rarity; }
      set { _rarity = value; }
    }
    /// <summary>
    /// The image and prefab fields are plain strings that are not resolved or checked here; each
    /// one is skipped when empty.
    /// </summary>
    private string _thumbImage = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"thumb_image", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ThumbImage
    {
      get { return _thumbImage; }
      set { _thumbImage = value; }
    }
    private string _unitPrefab = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unit_prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string UnitPrefab
    {
      get { return _unitPrefab; }
      set { _unitPrefab = value; }
    }
    /// <summary>
    /// The promotion fields are independent ints. This class does not check that PromotionLevel
    /// stays at or below MaxPromotionLevel, so readers that depend on that must check it
    /// themselves.
    /// </summary>
    private int _promotionLevel = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"promotion_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PromotionLevel
    {
      get { return _promotionLevel; }
      set { _promotionLevel = value; }
    }
    private int _maxPromotionLevel = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"max_promotion_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaxPromotionLevel
    {
      get { return _maxPromotionLevel; }
      set { _maxPromotionLevel = value; }
    }
    /// <summary>
    /// PromoteTo and PromoteGroup are bare ints with no reference followed or checked here; 0 is
    /// the default and is not sent.
    /// </summary>
    private int _promoteTo = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"promote_to", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PromoteTo
    {
      get { return _promoteTo; }
      set { _promoteTo = value; }
    }
    private int _promoteGroup = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"promote_group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PromoteGroup
    {
      get { return _promoteGroup; }
      set { _promoteGroup = value; }
    }
    /// <summary>
    /// Like the other caps, a MaxLevel of 0 is omitted and reads back as 0, so an explicit 0 cannot
    /// be told from an absent field.
    /// </summary>
    private int _maxLevel = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"max_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaxLevel
    {
      get { return _maxLevel; }
      set { _maxLevel = value; }
    }
    /// <summary>
    /// Varint size grows with the value: a BaseHealth of 1000 fits in two bytes after its one-byte
    /// key, (11 &lt;&lt; 3) | 0 = 88, while 100 fits in one.
    /// </summary>
    private int _baseHealth = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"base_health", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int BaseHealth
    {
      get { return _baseHealth; }
      set { _baseHealth = value; }
    }
    /// <summary>
    /// BasePower is encoded the same way as BaseHealth; the class does not combine the base stats
    /// with the level-change fields.
    /// </summary>
    private int _basePower = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"base_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int BasePower
    {
      get { return _basePower; }
      set { _basePower = value; }
    }
    /// <summary>
    /// MaxTrainingLevel and TrainingXpWorth are independent ints with no range check here.
    /// </summary>
    private int _maxTrainingLevel = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"max_training_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MaxTrainingLevel
    {
      get { return _maxTrainingLevel; }
      set { _maxTrainingLevel = value; }
    }
    private int _trainingXpWorth = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"training_xp_worth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TrainingXpWorth
    {
      get { return _trainingXpWorth; }
      set { _trainingXpWorth = value; }
    }
    /// <summary>
    /// A text value, not a key into another table as the later *_key fields appear to be; it is
    /// empty by default and then not written.
    /// </summary>
    private string _abilityDescription = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"ability_description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AbilityDescription
    {
      get { return _abilityDescription; }
      set { _abilityDescription = value; }
    }
    /// <summary>
    /// False is the default and is not sent. The key for tag 16 is (16 &lt;&lt; 3) | 0 = 128, which
    /// exceeds 127 and so needs two bytes, as does every later tag in this message.
    /// </summary>
    private bool _giant = default(bool);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"giant", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Giant
    {
      get { return _giant; }
      set { _giant = value; }
    }
    /// <summary>
    /// A raw int, like Faction and AbilityUnitTarget, so values outside any enum are kept as read.
    /// </summary>
    private int _role = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Role
    {
      get { return _role; }
      set { _role = value; }
    }
    /// <summary>
    /// The field initializer sets MEDIUM before reading, and MEDIUM is also the DefaultValue. A
    /// unit with MEDIUM initiative therefore sends no field 18, and a message without it reads back
    /// as MEDIUM.
    /// </summary>
    private Protos.Initiative _initiative = Protos.Initiative.MEDIUM;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"initiative", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(Protos.Initiative.MEDIUM)]
    public Protos.Initiative Initiative
    {
      get { return _initiative; }
      set { _initiative = value; }
    }
    private int _faction = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Faction
    {
      get { return _faction; }
      set { _faction = value; }
    }
    /// <summary>
    /// FixedSize writes a four-byte little-endian float with wire type 5, so the key is (20
    /// &lt;&lt; 3) | 5 = 165, two bytes, followed by four data bytes. A value of 0.0 equals the
    /// default and is skipped.
    /// </summary>
    private float _factionFormationBonus = default(float);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"faction_formation_bonus", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float FactionFormationBonus
    {
      get { return _factionFormationBonus; }
      set { _factionFormationBonus = value; }
    }
    /// <summary>
    /// BasePrefab and FactionPrefab are separate strings; nothing here chooses between them.
    /// </summary>
    private string _basePrefab = "";
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"base_prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string BasePrefab
    {
      get { return _basePrefab; }
      set { _basePrefab = value; }
    }
    private string _factionPrefab = "";
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"faction_prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string FactionPrefab
    {
      get { return _factionPrefab; }
      set { _factionPrefab = value; }
    }
    /// <summary>
    /// Obtainable and ObtainableTime are stored independently; this class does not require a time
    /// when the flag is set, and a time of 0 is omitted.
    /// </summary>
    private bool _obtainable = default(bool);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"obtainable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Obtainable
    {
      get { return _obtainable; }
      set { _obtainable = value; }
    }
    /// <summary>
    /// Repeated strings, one tagged entry per element. Wire order is kept in the list and
    /// duplicates are kept as written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _specialty = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(24, Name=@"specialty", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> Specialty
    {
      get { return _specialty; }
    }
    /// <summary>
    /// Same encoding as Specialty; an empty Group list writes nothing and reads back empty rather
    /// than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _group = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(25, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> Group
    {
      get { return _group; }
    }
    private long _obtainableTime = default(long);
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"obtainable_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ObtainableTime
    {
      get { return _obtainableTime; }
      set { _obtainableTime = value; }
    }
    /// <summary>
    /// LoreKey, TargetWeightDescriptionKey and EquippedRuneDescriptionKey are plain strings that
    /// are not resolved here; each one is skipped when empty.
    /// </summary>
    private string _loreKey = "";
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"lore_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string LoreKey
    {
      get { return _loreKey; }
      set { _loreKey = value; }
    }
    private string _targetWeightDescriptionKey = "";
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"target_weight_description_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string TargetWeightDescriptionKey
    {
      get { return _targetWeightDescriptionKey; }
      set { _targetWeightDescriptionKey = value; }
    }
    private string _equippedRuneDescriptionKey = "";
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"equipped_rune_description_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EquippedRuneDescriptionKey
    {
      get { return _equippedRuneDescriptionKey; }
      set { _equippedRuneDescriptionKey = value; }
    }
    private int _abilityUnitTarget = default(int);
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"ability_unit_target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AbilityUnitTarget
    {
      get { return _abilityUnitTarget; }
      set { _abilityUnitTarget = value; }
    }
    /// <summary>
    /// The consume table refs and LevelTableRef are names only; this class does not check that the
    /// tables they name exist.
    /// </summary>
    private string _consumeLevelTableRef = "";
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"consume_level_table_ref", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ConsumeLevelTableRef
    {
      get { return _consumeLevelTableRef; }
      set { _consumeLevelTableRef = value; }
    }
    /// <summary>
    /// The second fixed four-byte float in this message, written with key (33 &lt;&lt; 3) | 5 =
    /// 269, two bytes, followed by four data bytes. A multiplier of 0.0 is the default and is not
    /// sent, so an absent field reads as 0 rather than 1.
    /// </summary>
    private float _consumeXpWorthMultipler = default(float);
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"consume_xp_worth_multipler", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float ConsumeXpWorthMultipler
    {
      get { return _consumeXpWorthMultipler; }
      set { _consumeXpWorthMultipler = value; }
    }
    private string _consumeProgressionTableRef = "";
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"consume_progression_table_ref", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ConsumeProgressionTableRef
    {
      get { return _consumeProgressionTableRef; }
      set { _consumeProgressionTableRef = value; }
    }
    private string _archetype = "";
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"archetype", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Archetype
    {
      get { return _archetype; }
      set { _archetype = value; }
    }
    private string _levelTableRef = "";
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"level_table_ref", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string LevelTableRef
    {
      get { return _levelTableRef; }
      set { _levelTableRef = value; }
    }
    /// <summary>
    /// The per-level changes are signed varints, so a negative change such as -5 is allowed but
    /// costs ten bytes on the wire.
    /// </summary>
    private int _levelChangeHealth = default(int);
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"level_change_health", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int LevelChangeHealth
    {
      get { return _levelChangeHealth; }
      set { _levelChangeHealth = value; }
    }
    private int _levelChangePower = default(int);
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"level_change_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int LevelChangePower
    {
      get { return _levelChangePower; }
      set { _levelChangePower = value; }
    }
    private string _statCardHeader = "";
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"stat_card_header", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string StatCardHeader
    {
      get { return _statCardHeader; }
      set { _statCardHeader = value; }
    }
    /// <summary>
    /// ConsumeGroup and ConsumePriority are independent fields; any ordering they imply is left to
    /// the code that reads them.
    /// </summary>
    private string _consumeGroup = "";
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"consume_group", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ConsumeGroup
    {
      get { return _consumeGroup; }
      set { _consumeGroup = value; }
    }
    private int _consumePriority = default(int);
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"consume_priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ConsumePriority
    {
      get { return _consumePriority; }
      set { _consumePriority = value; }
    }
    /// <summary>
    /// NumGearSlots and NoGear are not tied together here, so a definition may carry both a nonzero
    /// slot count and NoGear set to true.
    /// </summary>
    private int _numGearSlots = default(int);
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"num_gear_slots", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int NumGearSlots
    {
      get { return _numGearSlots; }
      set { _numGearSlots = value; }
    }
    /// <summary>
    /// A star count of 0 equals the default and is not written.
    /// </summary>
    private int _starCount = default(int);
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"star_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int StarCount
    {
      get { return _starCount; }
      set { _starCount = value; }
    }
    /// <summary>
    /// A string id, in contrast to the int Id at tag 1; it is empty by default.
    /// </summary>
    private string _evoUpgradeId = "";
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"evo_upgrade_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string EvoUpgradeId
    {
      get { return _evoUpgradeId; }
      set { _evoUpgradeId = value; }
    }
    /// <summary>
    /// The tag list starts empty with the object and is appended to entry by entry on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _tag = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(45, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> Tag
    {
      get { return _tag; }
    }
    private bool _noGear = default(bool);
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"no_gear", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool NoGear
    {
      get { return _noGear; }
      set { _noGear = value; }
    }
    /// <summary>
    /// Created lazily to hold undeclared fields, including anything sent under the unused tag 28,
    /// so they are written back unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
