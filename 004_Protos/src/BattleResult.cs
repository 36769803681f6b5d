/*
 * Reports what a client receives once a battle resolves. This covers the battle id and time, the
 * enemy's squad, units and runes, the ordered actions, the outcome and its reason, and awards as
 * inventory deltas. It also carries the player's updated level, XP values, trophies and rank, plus
 * timers, flags and bonuses. Scalars are plain wrappers over backing fields declared at the top,
 * and collections are get-only lists that protobuf-net appends to while decoding. Unlike
 * BattleRecord and BattleReplay, the outcome here defaults to WIN, so a win is the value left off
 * the wire and an absent outcome decodes as a win.
 */
namespace Protos
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleResult")]
  public class BattleResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Scalar backing fields start at CLR defaults equal to their DefaultValue attributes, so zero
    /// values are skipped on write and restored on read.
    /// </summary>
    private long _unixTime;
    /// <summary>
    /// Every list is readonly and created here, so no collection property is ever null. Decoding
    /// into a reused instance appends to existing contents instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Unit> _enemyUnit = new global::System.Collections.Generic.List<Unit>();
    private readonly global::System.Collections.Generic.List<BattleAction> _action = new global::System.Collections.Generic.List<BattleAction>();
    private readonly global::System.Collections.Generic.List<InventoryDelta> _battleAward = new global::System.Collections.Generic.List<InventoryDelta>();
    private readonly global::System.Collections.Generic.List<Unit> _unit = new global::System.Collections.Generic.List<Unit>();
    /// <summary>
    /// Nested message fields start as null and are written only when assigned.
    /// </summary>
    private Squad _enemySquad;
    private OutcomeReason _outcomeReason;
    private Inventory _playerInventory;
    private int _playerLevel;
    private int _playerXp;
    private int _playerCurrentLevelXp;
    private int _playerNextLevelXp;
    private int _playerTrophies;
    private int _trophiesDelta;
    /// <summary>
    /// Three timestamps are declared as long and encoded with ZigZag, so a positive time t is
    /// written as the varint 2t.
    /// </summary>
    private long _currentServerTime;
    private long _staminaFullTime;
    private long _energyFullTime;
    private readonly global::System.Collections.Generic.List<BattleTip> _battleTip = new global::System.Collections.Generic.List<BattleTip>();
    private readonly global::System.Collections.Generic.List<Rune> _rune = new global::System.Collections.Generic.List<Rune>();
    private readonly global::System.Collections.Generic.List<Rune> _enemyRune = new global::System.Collections.Generic.List<Rune>();
    private readonly global::System.Collections.Generic.List<UnitEquippedRune> _unitEquippedRune = new global::System.Collections.Generic.List<UnitEquippedRune>();
    private readonly global::System.Collections.Generic.List<UnitEquippedRune> _enemyUnitEquippedRune = new global::System.Collections.Generic.List<UnitEquippedRune>();
    private readonly global::System.Collections.Generic.List<Achievement> _achievement = new global::System.Collections.Generic.List<Achievement>();
    private readonly global::System.Collections.Generic.List<GalleryEntry> _galleryEntry = new global::System.Collections.Generic.List<GalleryEntry>();
    private readonly global::System.Collections.Generic.List<GameChangerEffect> _gameChangerEffect = new global::System.Collections.Generic.List<GameChangerEffect>();
    private readonly global::System.Collections.Generic.List<UnitBattleData> _unitBattleData = new global::System.Collections.Generic.List<UnitBattleData>();
    /// <summary>
    /// Starts as an empty string so a result without tag 1 still has a non-null id.
    /// </summary>
    private string _id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unix_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long UnixTime
    {
      get { return _unixTime; }
      set { _unixTime = value; }
    }

    /// <summary>
    /// Stays null unless the sender set tag 3, so readers must check for null before reading it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enemy_squad", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(Squad))]
    public Squad EnemySquad
    {
      get { return _enemySquad; }
      set { _enemySquad = value; }
    }
    /// <summary>
    /// The enemy's units use tag 4, while the player's own units use tag 11 further down.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"enemy_unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Unit> EnemyUnit
    {
      get { return _enemyUnit; }
    }

    /// <summary>
    /// Actions keep the order in which they were written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleAction> Action
    {
      get { return _action; }
    }

    /// <summary>
    /// An empty log is not written, so an omitted log and an empty log look the same to the reader.
    /// </summary>
    private string _debugLog = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"debug_log", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DebugLog
    {
      get { return _debugLog; }
      set { _debugLog = value; }
    }

    /// <summary>
    /// The initializer and DefaultValue must stay equal. If only one changed, a skipped value would
    /// decode to something other than what the writer held.
    /// </summary>
    private Outcome _outcome = Outcome.WIN;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"outcome", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(Outcome.WIN)]
    public Outcome Outcome
    {
      get { return _outcome; }
      set { _outcome = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"outcome_reason", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(OutcomeReason.DEATH)]
    public OutcomeReason OutcomeReason
    {
      get { return _outcomeReason; }
      set { _outcomeReason = value; }
    }
    /// <summary>
    /// The inventory message is null unless tag 9 was present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"player_inventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(Inventory))]
    public Inventory PlayerInventory
    {
      get { return _playerInventory; }
      set { _playerInventory = value; }
    }
    /// <summary>
    /// Each award arrives as one InventoryDelta element appended in wire order. An empty list means
    /// no award entries were sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"battle_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<InventoryDelta> BattleAward
    {
      get { return _battleAward; }
    }

    /// <summary>
    /// The player's units under tag 11, separate from EnemyUnit under tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Unit> Unit
    {
      get { return _unit; }
    }

    /// <summary>
    /// Tags 12 to 16 are ZigZag ints. A value of 0 is not written, so a reader sees 0 whether the
    /// sender set 0 or left the field out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PlayerLevel
    {
      get { return _playerLevel; }
      set { _playerLevel = value; }
    }

    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"player_xp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PlayerXp
    {
      get { return _playerXp; }
      set { _playerXp = value; }
    }

    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"player_current_level_xp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PlayerCurrentLevelXp
    {
      get { return _playerCurrentLevelXp; }
      set { _playerCurrentLevelXp = value; }
    }

    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"player_next_level_xp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PlayerNextLevelXp
    {
      get { return _playerNextLevelXp; }
      set { _playerNextLevelXp = value; }
    }

    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"player_trophies", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PlayerTrophies
    {
      get { return _playerTrophies; }
      set { _playerTrophies = value; }
    }

    /// <summary>
    /// Unlike the neighbouring ints, this field uses a plain varint. A negative delta such as -5 is
    /// sign-extended to 64 bits and takes 10 bytes, where ZigZag would write 9 in one byte. Writer
    /// and reader must use the same format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"trophies_delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TrophiesDelta
    {
      get { return _trophiesDelta; }
      set { _trophiesDelta = value; }
    }

    /// <summary>
    /// Like UnixTime, this is a ZigZag long, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"current_server_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long CurrentServerTime
    {
      get { return _currentServerTime; }
      set { _currentServerTime = value; }
    }

    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"stamina_full_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long StaminaFullTime
    {
      get { return _staminaFullTime; }
      set { _staminaFullTime = value; }
    }

    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"energy_full_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long EnergyFullTime
    {
      get { return _energyFullTime; }
      set { _energyFullTime = value; }
    }

    /// <summary>
    /// A single optional delta, separate from the BattleAward list. It is null when tag 21 is
    /// absent.
    /// </summary>
    private InventoryDelta _replayAward;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"replay_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(InventoryDelta))]
    public InventoryDelta ReplayAward
    {
      get { return _replayAward; }
      set { _replayAward = value; }
    }

    /// <summary>
    /// The replay trophy gain and loss use separate tags, 22 and 23. Each is omitted when 0.
    /// </summary>
    private int _replayTrophiesGain;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"replay_trophies_gain", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ReplayTrophiesGain
    {
      get { return _replayTrophiesGain; }
      set { _replayTrophiesGain = value; }
    }

    private int _replayTrophiesLoss;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"replay_trophies_loss", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ReplayTrophiesLoss
    {
      get { return _replayTrophiesLoss; }
      set { _replayTrophiesLoss = value; }
    }

    /// <summary>
    /// Tags 24 and 25 are not declared here, so any data sent under them goes to the extension
    /// holder.
    /// </summary>
    private bool _rateThisApp;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"rate_this_app", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool RateThisApp
    {
      get { return _rateThisApp; }
      set { _rateThisApp = value; }
    }

    /// <summary>
    /// Battle tips are appended one per occurrence of tag 27.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, Name=@"battle_tip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleTip> BattleTip
    {
      get { return _battleTip; }
    }

    /// <summary>
    /// The player's runes use tag 28 and the enemy's use tag 29. BattleReplay uses tags 8 and 9 for
    /// lists of the same names, so converting between the two must go by property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, Name=@"rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Rune> Rune
    {
      get { return _rune; }
    }

    [global::ProtoBuf.ProtoMember(29, Name=@"enemy_rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Rune> EnemyRune
    {
      get { return _enemyRune; }
    }

    /// <summary>
    /// The lower-camel Name only affects name-based output and schemas. The binary encoding uses
    /// tag 30 alone.
    /// </summary>
    private int _winStreak;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"winStreak", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int WinStreak
    {
      get { return _winStreak; }
      set { _winStreak = value; }
    }

    /// <summary>
    /// False is the default and is not written.
    /// </summary>
    private bool _canRequestAlly;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"can_request_ally", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool CanRequestAlly
    {
      get { return _canRequestAlly; }
      set { _canRequestAlly = value; }
    }

    /// <summary>
    /// The XP bonus is a ZigZag int, omitted when 0.
    /// </summary>
    private int _xpRuneBonus;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"xp_rune_bonus", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int XpRuneBonus
    {
      get { return _xpRuneBonus; }
      set { _xpRuneBonus = value; }
    }

    /// <summary>
    /// Tags 33 and 34 are skipped. Achievements arrive as list elements in wire order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(35, Name=@"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Achievement> Achievement
    {
      get { return _achievement; }
    }

    [global::ProtoBuf.ProtoMember(36, Name=@"gallery_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GalleryEntry> GalleryEntry
    {
      get { return _galleryEntry; }
    }

    /// <summary>
    /// The banner count is omitted when 0, like the other ints.
    /// </summary>
    private int _playerMaxBanners;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"player_max_banners", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PlayerMaxBanners
    {
      get { return _playerMaxBanners; }
      set { _playerMaxBanners = value; }
    }

    /// <summary>
    /// Game changer effects are appended one per occurrence of tag 38.
    /// </summary>
    [global::ProtoBuf.ProtoMember(38, Name=@"game_changer_effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameChangerEffect> GameChangerEffect
    {
      get { return _gameChangerEffect; }
    }

    /// <summary>
    /// Both banner award bonuses, at tags 39 and 40, are ZigZag ints that are omitted when 0.
    /// </summary>
    private int _xpBannerAwardBonus;
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"xp_banner_award_bonus", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int XpBannerAwardBonus
    {
      get { return _xpBannerAwardBonus; }
      set { _xpBannerAwardBonus = value; }
    }

    private int _trophyBannerAwardBonus;
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"trophy_banner_award_bonus", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TrophyBannerAwardBonus
    {
      get { return _trophyBannerAwardBonus; }
      set { _trophyBannerAwardBonus = value; }
    }

    /// <summary>
    /// The player's and the enemy's equipped-rune entries use tags 41 and 42, mirroring the split
    /// between Rune and EnemyRune.
    /// </summary>
    [global::ProtoBuf.ProtoMember(41, Name=@"unit_equipped_rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UnitEquippedRune> UnitEquippedRune
    {
      get { return _unitEquippedRune; }
    }

    [global::ProtoBuf.ProtoMember(42, Name=@"enemy_unit_equipped_rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UnitEquippedRune> EnemyUnitEquippedRune
    {
      get { return _enemyUnitEquippedRune; }
    }

    /// <summary>
    /// Rank is a nested message that stays null unless tag 43 was present.
    /// </summary>
    private Rank _playerRank;
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"player_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(Rank))]
    public Rank PlayerRank
    {
      get { return _playerRank; }
      set { _playerRank = value; }
    }

    /// <summary>
    /// LossOffer is also nested and null by default, so readers must check for null before use.
    /// </summary>
    private LossOffer _lossOffer;
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"loss_offer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(LossOffer))]
    public LossOffer LossOffer
    {
      get { return _lossOffer; }
      set { _lossOffer = value; }
    }

    /// <summary>
    /// False is the default and is not written to the wire.
    /// </summary>
    private bool _awardDelayedLoot;
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"award_delayed_loot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool AwardDelayedLoot
    {
      get { return _awardDelayedLoot; }
      set { _awardDelayedLoot = value; }
    }

    /// <summary>
    /// Tag 46 here corresponds to tag 10 in BattleReplay's list of the same name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(46, Name=@"unit_battle_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UnitBattleData> UnitBattleData
    {
      get { return _unitBattleData; }
    }

    /// <summary>
    /// Collects fields with tags this class does not declare, including the gaps at 24, 25, 33 and
    /// 34.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false, this returns null until some unknown field has been stored.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
