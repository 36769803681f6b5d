/*
 * Holds one unit type's definition data: base stats, promotion data, art and localisation keys,
 * gallery flags and XP tables. Each setter stores its value and then calls the inherited Change().
 * Some values are derived on read instead of stored: max-level stats, fortify bonuses, ability
 * text keys, the cached frame image, and Obtainable, which also checks the server-adjusted clock.
 * ProcessGalleryEntry copies gallery flags from a protobuf entry. When a flag turns on, it raises
 * Newly flags and the shared gallery badge count in UnitDefinitionsDO, and ClearNewlyOwnedFlag
 * lowers that count again. Fought and Defeated changes are judged across the whole promotion
 * group, not only this unit.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

public class UnitDefinitionDO : DomainObject, ILoggable
{
    public const int PROMOTE_LEVEL_I = 0;
    public const int PROMOTE_LEVEL_II = 1;
    public const int PROMOTE_LEVEL_III = 2;
    public const int PROMOTE_LEVEL_IV = 3;

    public const float GIANT_CREATURE_SCALE_FACTOR = 2.0f;

    public const float TALL_CAMERA_HEIGHT = 3.0f;

    /// <summary>
    /// Assigned only by the FortifyDefinitionTable setter and read by the two MaxFortify
    /// properties; it stays null until a definition table is assigned.
    /// </summary>
    private FortifyTableDO _fortifyTable;

    private int _Id;
    public int Id
    {
        get => _Id;
        set
        {
            _Id = value;
            Change();
        }
    }

    private int _LevelChangePower;
    public int PowerChangePerLevel
    {
        get => _LevelChangePower;
        set
        {
            _LevelChangePower = value;
            Change();
        }
    }

    private int _LevelChangeHealth;
    public int HealthChangePerLevel
    {
        get => _LevelChangeHealth;
        set
        {
            _LevelChangeHealth = value;
            Change();
        }
    }

    /// <summary>
    /// Level 1 carries BaseHealth and each further level adds HealthChangePerLevel, so MaxLevel - 1
    /// steps are added; for example BaseHealth 100, HealthChangePerLevel 10 and MaxLevel 5 give 100
    /// + 4 * 10 = 140.
    /// </summary>
    public int HealthAtMaxLevel
    {
        get => BaseHealth + (MaxLevel - 1) * HealthChangePerLevel;
    }

    /// <summary>
    /// Same linear rule as HealthAtMaxLevel: BasePower 20, PowerChangePerLevel 3 and MaxLevel 10
    /// give 20 + 9 * 3 = 47.
    /// </summary>
    public int PowerAtMaxLevel
    {
        get => BasePower + (MaxLevel - 1) * PowerChangePerLevel;
    }

    /// <summary>
    /// Returns -1 instead of a bonus when no fortify table has been built, so callers must assign
    /// FortifyDefinitionTable first or treat -1 as missing; otherwise the maximum comes from the
    /// table built for this unit.
    /// </summary>
    public int MaxFortifyHealthBonus
    {
        get
        {
            if (_fortifyTable == null)
            {
                this.LogError("Attempting to query max fortify power bonus without assigning a FortifyTableDefinition first");
                return -1;
            }
            return _fortifyTable.CalculateBonusHealthMax();
        }
    }

    /// <summary>
    /// Gives the same -1 result when no table exists; otherwise the table computes the power
    /// maximum.
    /// </summary>
    public int MaxFortifyPowerBonus
    {
        get
        {
            if (_fortifyTable == null)
            {
                this.LogError("Attempting to query max fortify power bonus without assigning a FortifyTableDefinition first");
                return -1;
            }
            return _fortifyTable.CalculateBonusPowerMax();
        }
    }

    private FortifyTableDefinitionDO _FortifyDefinitionTable;
    public FortifyTableDefinitionDO FortifyDefinitionTable
    {
        get => _FortifyDefinitionTable;
        set
        {
            _FortifyDefinitionTable = value;
            // _fortifyTable is replaced only here, each time a definition is assigned, with this
            // unit passed to CreateTable.
            _fortifyTable = FortifyDefinitionTable.CreateTable(this);
            Change();
        }
    }

    private string _DefaultName;
    public string DefaultName
    {
        get => _DefaultName;
        set
        {
            _DefaultName = value;
            Change();
        }
    }

    private int _Rarity;
    public int Rarity
    {
        get => _Rarity;
        set
        {
            _Rarity = value;
            // Clears the cached frame so FrameImage recomputes it from the new rarity on its next
            // read.
            _FrameImage = null;
            Change();
        }
    }

    private AbilityUnitTargetEnum _AbilityUnitTarget;
    public AbilityUnitTargetEnum AbilityUnitTarget
    {
        get => _AbilityUnitTarget;
        set
        {
            _AbilityUnitTarget = value;
            Change();
        }
    }

    private int _Role;
    public int Role
    {
        get => _Role;
        set
        {
            _Role = value;
            Change();
        }
    }

    private string _ThumbImage;
    public string ThumbImage
    {
        get => _ThumbImage;
        set
        {
            _ThumbImage = value;
            Change();
        }
    }

    private int _Stars;
    public int Stars
    {
        get => _Stars;
        set
        {
            _Stars = value;
            // Clears the cached frame so the next FrameImage read uses the new star count.
            _FrameImage = null;
            Change();
        }
    }

    /// <summary>
    /// Cache for the frame image path; null means not computed yet, and the Rarity and Stars
    /// setters reset it.
    /// </summary>
    private string _FrameImage;
    public string FrameImage
    {
        get
        {
            // Computed lazily from rarity and stars on the first read after a reset, then reused;
            // filling the cache makes no Change() call.
            if (_FrameImage == null)
            {
                _FrameImage = RarityUtils.GetUnitRarityFrame((RarityEnum) _Rarity, _Stars);
            }
            return _FrameImage;
        }
    }

    private string _UnitPrefab;
    public string UnitPrefab
    {
        get => _UnitPrefab;
        set
        {
            _UnitPrefab = value;
            Change();
        }
    }

    private string _FactionPrefab;
    public string FactionPrefab
    {
        get => _FactionPrefab;
        set
        {
            _FactionPrefab = value;
            Change();
        }
    }

    private string _BasePrefab;
    public string BasePrefab
    {
        get => _BasePrefab;
        set
        {
            _BasePrefab = value;
            Change();
        }
    }

    private int _PromotionLevel;
    public int PromotionLevel
    {
        get => _PromotionLevel;
        set
        {
            _PromotionLevel = value;
            Change();
        }
    }

    private int _MaxPromotionLevel;
    public int MaxPromotionLevel
    {
        get => _MaxPromotionLevel;
        set
        {
            _MaxPromotionLevel = value;
            Change();
        }
    }

    private int _PromoteTo;
    public int PromoteTo
    {
        get => _PromoteTo;
        set
        {
            _PromoteTo = value;
            Change();
        }
    }

    private int _PromoteGroup;
    public int PromoteGroup
    {
        get => _PromoteGroup;
        set
        {
            _PromoteGroup = value;
            Change();
        }
    }

    private int _MaxLevel;
    public int MaxLevel
    {
        get => _MaxLevel;
        set
        {
            _MaxLevel = value;
            Change();
        }
    }

    private int _BaseHealth;
    public int BaseHealth
    {
        get => _BaseHealth;
        set
        {
            _BaseHealth = value;
            Change();
        }
    }

    private int _BasePower;
    public int BasePower
    {
        get => _BasePower;
        set
        {
            _BasePower = value;
            Change();
        }
    }

    private int _MaxTrainingLevel;
    public int MaxTrainingLevel
    {
        get => _MaxTrainingLevel;
        set
        {
            _MaxTrainingLevel = value;
            Change();
        }
    }

    private int _TrainingXpWorth;
    public int TrainingXpWorth
    {
        get => _TrainingXpWorth;
        set
        {
            _TrainingXpWorth = value;
            Change();
        }
    }

    private string _AbilityKey;
    public string AbilityKey
    {
        get => _AbilityKey;
        set
        {
            _AbilityKey = value;
            Change();
        }
    }

    /// <summary>
    /// Derived from AbilityKey on each read: an AbilityKey of FIREBALL gives FIREBALL_DESCRIPTION,
    /// and a null key gives just _DESCRIPTION.
    /// </summary>
    public string AbilityDescriptionKey => _AbilityKey + "_DESCRIPTION";

    /// <summary>
    /// Same suffix rule, giving FIREBALL_NAME for FIREBALL.
    /// </summary>
    public string AbilityNameKey => _AbilityKey + "_NAME";

    private string _TargetWeightDescriptionKey;
    public string TargetWeightDescriptionKey
    {
        get => _TargetWeightDescriptionKey;
        set
        {
            _TargetWeightDescriptionKey = value;
            Change();
        }
    }

    private string _EquippedRuneDescriptionKey;
    public string EquippedRuneDescriptionKey
    {
        get => _EquippedRuneDescriptionKey;
        set
        {
            _EquippedRuneDescriptionKey = value;
            Change();
        }
    }

    private string _LoreKey;
    public string LoreKey
    {
        get => _LoreKey;
        set
        {
            _LoreKey = value;
            Change();
        }
    }

    private bool _Giant;
    public bool Giant
    {
        get => _Giant;
        set
        {
            _Giant = value;
            Change();
        }
    }

    private Protos.Initiative _Initiative;
    public Protos.Initiative Initiative
    {
        get => _Initiative;
        set
        {
            _Initiative = value;
            Change();
        }
    }

    private UnitFactionDO _Faction;
    public UnitFactionDO Faction
    {
        get => _Faction;
        set
        {
            _Faction = value;
            Change();
        }
    }

    private float _FactionFormationBonus;
    public float FactionFormationBonus
    {
        get => _FactionFormationBonus;
        set
        {
            _FactionFormationBonus = value;
            Change();
        }
    }

    /// <summary>
    /// Starts as an empty list so Contains and foreach on Groups work before any assignment; the
    /// setter replaces the whole list, and in-place edits to it make no Change() call.
    /// </summary>
    private List<String> _Groups = new List<string>();
    public List<string> Groups
    {
        get => _Groups;
        set
        {
            _Groups = value;
            Change();
        }
    }

    private List<String> _Specialties = new List<string>();
    public List<string> Specialties
    {
        get => _Specialties;
        set
        {
            _Specialties = value;
            Change();
        }
    }

    private bool _Obtainable;
    public bool Obtainable
    {
        // Checked on every read: true only when the stored flag is set and the server-adjusted
        // current time has reached ObtainableTime. A unit with the flag set and a later
        // ObtainableTime therefore reads false until that time passes, with no setter or Change()
        // call involved. The domain comes from the inherited _domain, falling back to the Injector
        // when it is null.
        get => (_domain ?? Injector.Instance.Get<Domain>()).DeviceInfo.ServerAdjustedCurrentTime >= _ObtainableTime && _Obtainable;
        set
        {
            _Obtainable = value;
            Change();
        }
    }

    /// <summary>
    /// Compared against DeviceInfo.ServerAdjustedCurrentTime in the Obtainable getter, so it must
    /// be in the same time units as that clock.
    /// </summary>
    private long _ObtainableTime;

    public long ObtainableTime
    {
        get => _ObtainableTime;
        set
        {
            _ObtainableTime = value;
            Change();
        }
    }

    private bool _Owned;
    public bool Owned
    {
        get => _Owned;
        set
        {
            _Owned = value;
            Change();
        }
    }

    private bool _Fought;
    public bool Fought
    {
        get => _Fought;
        set
        {
            _Fought = value;
            Change();
        }
    }

    private bool _Defeated;
    public bool Defeated
    {
        get => _Defeated;
        set
        {
            _Defeated = value;
            Change();
        }
    }

    /// <summary>
    /// The three Newly flags are set by ProcessGalleryEntry, and ClearNewlyOwnedFlag reads the
    /// other two before adjusting the badge count.
    /// </summary>
    private bool _NewlyOwned;
    public bool NewlyOwned
    {
      get => _NewlyOwned;
      set
      {
        _NewlyOwned = value;
        Change();
      }
    }

    private bool _NewlyFought;
    public bool NewlyFought
    {
      get => _NewlyFought;
      set
      {
        _NewlyFought = value;
        Change();
      }
    }

    private bool _NewlyDefeated;
    public bool NewlyDefeated
    {
      get => _NewlyDefeated;
      set
      {
        _NewlyDefeated = value;
        Change();
      }
    }

    /// <summary>
    /// Read by UnitLevelingStatsDO to turn a level into its XP threshold.
    /// </summary>
    private XpTableDO _levelTable;
    public XpTableDO LevelTable
    {
        get => _levelTable;
        set
        {
            _levelTable = value;
            Change();
        }
    }

    private XpTableDO _consumeLevelTable;
    public XpTableDO ConsumeLevelTable
    {
        get => _consumeLevelTable;
        set
        {
            _consumeLevelTable = value;
            Change();
        }
    }

    private ConsumeProgressionTableDO _consumeProgressionTable;
    public ConsumeProgressionTableDO ConsumeProgressionTable
    {
        get => _consumeProgressionTable;
        set
        {
            _consumeProgressionTable = value;
            Change();
        }
    }

    private float _consumeXpWorthMultiplier;
    public float ConsumeXpWorthMultiplier
    {
        get => _consumeXpWorthMultiplier;
        set
        {
            _consumeXpWorthMultiplier = value;
            Change();
        }
    }

    private string _statCardHeader = string.Empty;
    public string StatCardHeader
    {
        get => _statCardHeader;
        set
        {
            _statCardHeader = value;
            Change();
        }
    }

    private string _consumeGroup = string.Empty;
    public string ConsumeGroup
    {
        get => _consumeGroup;
        set
        {
            _consumeGroup = value;
            Change();
        }
    }

    private int _consumePriority;
    public int ConsumePriority
    {
        get => _consumePriority;
        set
        {
            _consumePriority = value;
            Change();
        }
    }

    private int _numGearSlots;
    public int NumGearSlots
    {
        get => _numGearSlots;
        set
        {
            _numGearSlots = value;
            Change();
        }
    }

    private List<string> _tags = new List<string>();
    public List<string> Tags
    {
        get => _tags;
        set
        {
            _tags = value;
            Change();
        }
    }

    private string _evoUpgradeId = string.Empty;
    public string EvoUpgradeId
    {
        get => _evoUpgradeId;
        set
        {
            _evoUpgradeId = value;
            Change();
        }
    }

    private bool _noGear;
    public bool NoGear
    {
        get => _noGear;
        set
        {
            _noGear = value;
            Change();
        }
    }

    /// <summary>
    /// When initialValue is true the flags are only copied: no Newly flag is set and the badge
    /// count is untouched.
    /// </summary>
    public void ProcessGalleryEntry(Protos.GalleryEntry galleryEntry, bool initialValue)
    {
      if (!initialValue)
      {
        // Lets the shared badge count rise at most once per call, even if Owned, Fought and
        // Defeated all turn on together.
        bool anyBecameNew = false;

        // Ownership is judged for this unit alone, whereas Fought and Defeated below count as
        // already known if any unit in the promotion group has them.
        if (!Owned && galleryEntry.Owned)
        {
          NewlyOwned = true;
          anyBecameNew = true;
        }
        // FoughtInPromotionGroup reads the flags still stored on the group members, so it must run
        // before Fought is overwritten at the end of this method.
        if (!FoughtInPromotionGroup() && galleryEntry.Fought)
        {
          NewlyFought = true;
          anyBecameNew = true;
        }
        if (!DefeatedInPromotionGroup() && galleryEntry.Defeated)
        {
          NewlyDefeated = true;
          anyBecameNew = true;
        }

        if (anyBecameNew)
        {
          // With this unit becoming both owned and fought in one call, the count still rises by
          // one.
          Domain domain = _domain ?? Injector.Instance.Get<Domain>();
          domain.UnitDefinitions.GalleryBadgeCount++;
        }
      }

      // Stored only after the comparisons above, so those comparisons see the previous values.
      Owned = galleryEntry.Owned;
      Fought = galleryEntry.Fought;
      Defeated = galleryEntry.Defeated;
    }

    /// <summary>
    /// Lowers the badge count only when NewlyOwned was set and neither NewlyFought nor
    /// NewlyDefeated remains, so a unit that still has another Newly flag keeps its badge counted.
    /// </summary>
    public void ClearNewlyOwnedFlag()
    {
      bool wasNewlyOwned = NewlyOwned;
      NewlyOwned = false;

      if (wasNewlyOwned && !NewlyFought && !NewlyDefeated)
      {
        Domain domain = _domain ?? Injector.Instance.Get<Domain>();
        // The count is never taken below 0; reaching this with a count of 0 logs a warning
        // instead.
        if (domain.UnitDefinitions.GalleryBadgeCount > 0)
        {
          domain.UnitDefinitions.GalleryBadgeCount--;
        }
        else
        {
          this.LogWarning("We cleared the Newly Owned flag for unit " + DefaultName + " and expected to be able to decrement the gallery badge count flag, but we had a count of 0");
        }
      }
    }

    /// <summary>
    /// Scans the group returned by GetUnitsForPromotionGroup with filtering on, which leaves out
    /// Mythic-rarity units and units not currently Obtainable; this unit counts too when it passes
    /// those filters. The domain comes from the Injector directly, not from _domain.
    /// </summary>
    private bool FoughtInPromotionGroup()
    {
      List<UnitDefinitionDO> promotionGroup = Injector.Instance.Get<Domain>().UnitDefinitions.GetUnitsForPromotionGroup(PromoteGroup, true);
      foreach (UnitDefinitionDO unitDef in promotionGroup)
      {
        if (unitDef.Fought) return true;
      }
      return false;
    }

    /// <summary>
    /// Same group scan as FoughtInPromotionGroup, testing Defeated instead.
    /// </summary>
    private bool DefeatedInPromotionGroup()
    {
      List<UnitDefinitionDO> promotionGroup = Injector.Instance.Get<Domain>().UnitDefinitions.GetUnitsForPromotionGroup(PromoteGroup, true);
      foreach (UnitDefinitionDO unitDef in promotionGroup)
      {
        if (unitDef.Defeated) return true;
      }
      return false;
    }

    /// <summary>
    /// MemberwiseClone copies field values only, so the copy shares reference fields with this
    /// instance: the Groups, Specialties and Tags lists, the faction, the tables and the built
    /// fortify table.
    /// </summary>
    public UnitDefinitionDO ShallowCopy()
    {
        return (UnitDefinitionDO) this.MemberwiseClone();
    }
}
