/*
 * Holds the player's profile, progression, resources and feature flags as a domain object whose
 * setters call Change() on each write, except that ShowPendingPaymentIcon notifies only on an
 * actual change and GuildCacheTimestamp never notifies. Currency lives in Wallet, keyed by an int
 * currency id, with EscrowWallet as a staging copy merged in by CopyEscrowWalletToRealWallet.
 * UpdateFromInventoryDelta applies award deltas to the wallet, xp and the roster, rune and gear
 * collections of the shared Domain. In-place edits to the dictionaries or lists do not notify, so
 * callers follow them with WalletChanged or a setter.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Protos;

public class PlayerDO : DomainObject
{
	/// <summary>
	/// Raised only by the SquadSlotLevels setter, so listeners hear of new levels only when the
	/// whole array is replaced.
	/// </summary>
	public event System.Action SquadSlotLevelsChanged;

	string _Name;
	string _SynergyId;
	long _AllyCode;
	string _Id;
	int _VIPBronzeDaysToClaim;
	long _VIPBronzeEndTime;
	int _VIPSilverDaysToClaim;
	long _VIPSilverEndTime;
	int _VIPGoldDaysToClaim;
	long _VIPGoldEndTime;
	int _Level;
	int _Xp;
	int _LevelMaxXp; // This is the xpToNextLvlForCurrLvl
	int _LevelMinXp; // This is the xpForCurrLevel
	int _EnergyRegenRate;
	int _StaminaRegenRate;
	int _EnergyRefreshCost;
	int _StaminaRefreshCost;
	int _EnergyMax;
	int _StaminaMax;
	/// <summary>
	/// Energy and Stamina start at int.MaxValue rather than 0 until their setters assign a value.
	/// </summary>
	int _Energy = int.MaxValue;
	int _Stamina = int.MaxValue;
	int _TrophyDelta;
	int _Trophies;
	int _FTUEState;
	bool _FTUEComplete;
	bool _FtueStepChanged;
	int _FTUEStep;
	bool _CanSubmitTicket;
	/// <summary>
	/// Unlike the other dictionaries this has no initializer, so ViralIncentives reads null until
	/// it is assigned.
	/// </summary>
	Dictionary<int, int> _ViralIncentives;
	int _AmountSpent;
	int _NameChangeCount;
	bool _EulaAccepted;
	bool _EarlyFeatureAccess;
	List<int> _ConsumeXpBaseWorthStandard = new List<int>();
	List<int> _ConsumeXpBaseWorthGiant = new List<int>();
	List<int> _ConsumeLevelXpBonusWorthStandard = new List<int>();
	List<int> _ConsumeLevelXpBonusWorthGiant = new List<int>();
	float _ConsumeSamePromoteGroupBonusCoefficient;
	float _ConsumeSameFactionBonusCoefficient;
	float _ConsumeSamePromoteLevelBonusCoefficient;
	int _FortifyFeatureUnlockLevel;
	int _ConsumeFeatureUnlockLevel;
	bool _FtueCompleteFortify;
	bool _FtueCompleteConsume;
	int _NumberOfAllyIncentiveAwardsAvailable;
	bool _IsIncentiveForAllyCodeEntryAvailable;
	/// <summary>
	/// Both arrays start empty, so GetNumberOfSquadSlots returns 0 until SquadSlotCosts is set.
	/// </summary>
	int[] _SquadSlotCosts = new int[0];
	int[] _SquadSlotLevels = new int[0];
	Dictionary<int, int> _Wallet = new Dictionary<int, int>();
	Dictionary<int, int> _EscrowWallet = new Dictionary<int, int>();
	Dictionary<string, int> _Purchases = new Dictionary<string, int>();
	ConnectedPlatforms _connectedPlatforms;
	bool _showPendingPaymentIcon;
	bool _AgeGateShown;
	bool _AgeGatePassed;
	long _AgeGateDay;
	long _AgeGateMonth;
	long _AgeGateYear;
	int _GuildFeatureUnlockLevel;
	CacheTimestamp _guildCacheTimestamp = new CacheTimestamp();
	GuildDO _Guild;
	bool _allowPushNotifications;

	public PlayerDO() {}

	public string Name
	{
		get { return _Name; }
		set
		{
			_Name = value;
			Change();
		}
	}

	public string SynergyId
	{
		get { return _SynergyId; }
		set
		{
			_SynergyId = value;
			Change();
		}
	}

	public long AllyCode
	{
		get { return _AllyCode; }
		set
		{
			_AllyCode = value;
			Change();
		}
	}

	public string Id
	{
		get { return _Id; }
		set
		{
			_Id = value;
			Change();
		}
	}

	public int[] SquadSlotCosts
	{
		get { return _SquadSlotCosts; }
		set
		{
			_SquadSlotCosts = value;
			Change();
		}
	}

	public int[] SquadSlotLevels
	{
		get { return _SquadSlotLevels; }
		set
		{
			_SquadSlotLevels = value;
			Change();

			// Change() runs first, so generic observers are notified before the dedicated event,
			// which is raised only if something subscribed.
			if(SquadSlotLevelsChanged != null)
			{
				SquadSlotLevelsChanged();
			}
		}
	}
	
	public Dictionary<int, int> Wallet
	{
		get { return _Wallet; }
		set
		{
			_Wallet = value;
			Change();
		}
	}

	public Dictionary<int, int> EscrowWallet
	{
		get { return _EscrowWallet; }
		set
		{
			_EscrowWallet = value;
			Change();
		}
	}

	public Dictionary<string, int> Purchases
	{
		get { return _Purchases; }
		set
		{
			_Purchases = value;
			Change();
		}
	}

	/// <summary>
	/// An item id with no entry counts as 0 purchases, so no entry needs to exist before the first
	/// purchase.
	/// </summary>
	public int GetPurchaseCount(string itemId)
	{
		int purchaseCount;
		if (_Purchases.TryGetValue(itemId, out purchaseCount))
		{
			return purchaseCount;
		}
		return 0;
	}

	/// <summary>
	/// Creates the entry at 1 on the first purchase and otherwise adds one; it edits the dictionary
	/// in place and does not call Change().
	/// </summary>
	public void IncrementPurchases(string itemId)
	{
		if (_Purchases.ContainsKey(itemId))
		{
			_Purchases[itemId]++;
		}
		else
		{
			_Purchases.Add(itemId, 1);
		}
	}

	public int VIPBronzeDaysToClaim
	{
		get { return _VIPBronzeDaysToClaim; }
		set
		{
			_VIPBronzeDaysToClaim = value;
			Change();
		}
	}

	public long VIPBronzeEndTime
	{
		get { return _VIPBronzeEndTime; }
		set
		{
			_VIPBronzeEndTime = value;
			Change();
		}
	}

	public int VIPSilverDaysToClaim
	{
		get { return _VIPSilverDaysToClaim; }
		set
		{
			_VIPSilverDaysToClaim = value;
			Change();
		}
	}

	public long VIPSilverEndTime
	{
		get { return _VIPSilverEndTime; }
		set
		{
			_VIPSilverEndTime = value;
			Change();
		}
	}

	public int VIPGoldDaysToClaim
	{
		get { return _VIPGoldDaysToClaim; }
		set
		{
			_VIPGoldDaysToClaim = value;
			Change();
		}
	}

	public long VIPGoldEndTime
	{
		get { return _VIPGoldEndTime; }
		set
		{
			_VIPGoldEndTime = value;
			Change();
		}
	}

	public int Level
	{
		get
		{
			return _Level;
		}
		set
		{
			_Level = value;
			Change();
		}
	}

	public int Xp
	{
		get
		{
			return _Xp;
		}
		set
		{
			_Xp = value;
			Change();
		}
	}

	public int LevelMaxXp
	{
		get
		{
			return _LevelMaxXp;
		}
		set
		{
			_LevelMaxXp = value;
			Change();
		}
	}

	public int LevelMinXp
	{
		get
		{
			return _LevelMinXp;
		}
		set
		{
			_LevelMinXp = value;
			Change();
		}
	}

	/// <summary>
	/// The level counts as capped when its xp band has zero width, that is when the xp for the
	/// current level equals the xp to the next; for example, both at 5000 means max level.
	/// </summary>
	public bool IsMaxLevel()
	{
		return _LevelMinXp == _LevelMaxXp;
	}

	public int Energy
	{
		get
		{
			return _Energy;
		}
		set
		{
			_Energy = value;
			Change();
		}
	}

	public int Stamina
	{
		get
		{
			return _Stamina;
		}
		set
		{
			_Stamina = value;
			Change();
		}
	}

	public int EnergyRegenRate
	{
		get
		{
			return _EnergyRegenRate;
		}
		set
		{
			_EnergyRegenRate = value;
			Change();
		}
	}

	public int StaminaRegenRate
	{
		get
		{
			return _StaminaRegenRate;
		}
		set
		{
			_StaminaRegenRate = value;
			Change();
		}
	}

	public int EnergyRefreshCost
	{
		get { return _EnergyRefreshCost; }
		set
		{
			_EnergyRefreshCost = value;
			Change();
		}
	}

	public int StaminaRefreshCost
	{
		get { return _StaminaRefreshCost; }
		set
		{
			_StaminaRefreshCost = value;
			Change();
		}
	}

	public int EnergyMax
	{
		get
		{
			return _EnergyMax;
		}
		set
		{
			_EnergyMax = value;
			Change();
		}
	}

	public int StaminaMax
	{
		get
		{
			return _StaminaMax;
		}
		set
		{
			_StaminaMax = value;
			Change();
		}
	}

	public int TrophyDelta
	{
		get
		{
			return _TrophyDelta;
		}
		set
		{
			_TrophyDelta = value;
			Change();
		}
	}

	public int Trophies
	{
		get
		{
			return _Trophies;
		}
		set
		{
			_Trophies = value;
			Change();
		}
	}

	/// <summary>
	/// Returns -1 for a currency absent from the wallet, so callers can tell an id with no entry
	/// from a balance of 0; TryGetValue sets count to 0 on a miss, which is why -1 is assigned
	/// again.
	/// </summary>
	public int CurrencyOnHand(int currencyType)
	{
		int count = -1;
		if (!Wallet.TryGetValue(currencyType, out count))
		{
			count = -1;
		}
		return count;
	}

	/// <summary>
	/// Lets code that changes Wallet in place notify observers, since the Wallet setter fires only
	/// when the dictionary itself is replaced.
	/// </summary>
	public void WalletChanged()
	{
		Change();
	}

	public int FTUEState
	{
		get
		{
			return _FTUEState;
		}
		set
		{
			_FTUEState = value;
			Change();
		}
	}

	public bool FTUEComplete
	{
		get
		{
			return _FTUEComplete;
		}
		set
		{
			_FTUEComplete = value;
			Change();
		}
	}

	public bool FtueStepChanged
	{
		get
		{
			return _FtueStepChanged;
		}
		set
		{
			_FtueStepChanged = value;
			Change();
		}
	}

	public int FTUEStep
	{
		get
		{
			return _FTUEStep;
		}
		set
		{
			_FTUEStep = value;
			Change();
		}
	}

	public bool CanSubmitTicket
	{
		get
		{
			return _CanSubmitTicket;
		}
		set
		{
			_CanSubmitTicket = value;
			Change();
		}
	}

	public Dictionary<int, int> ViralIncentives
	{
		get { return _ViralIncentives; }
		set
		{
			_ViralIncentives = value;
			Change();
		}
	}

	public int AmountSpent
	{
		get { return _AmountSpent; }
		set
		{
			_AmountSpent = value;
			Change();
		}
	}

	public int NameChangeCount
	{
		get { return _NameChangeCount; }
		set
		{
			_NameChangeCount = value;
			Change();
		}
	}

	/// <summary>
	/// Has no field of its own; it is true once NameChangeCount is above 0.
	/// </summary>
	public bool HasSetName
	{
		get { return _NameChangeCount > 0; }
	}

	public bool EulaAccepted
	{
		get { return _EulaAccepted; }
		set
		{
			_EulaAccepted = value;
			Change();
		}
	}

	public bool EarlyFeatureAccess
	{
		get { return _EarlyFeatureAccess; }
		set
		{
			_EarlyFeatureAccess = value;
			Change();
		}
	}

	public List<int> ConsumeXpBaseWorthStandard
	{
		get { return _ConsumeXpBaseWorthStandard; }
		set
		{
			_ConsumeXpBaseWorthStandard = value;
			Change();
		}
	}
	public List<int> ConsumeXpBaseWorthGiant
	{
		get { return _ConsumeXpBaseWorthGiant; }
		set
		{
			_ConsumeXpBaseWorthGiant = value;
			Change();
		}
	}
	public List<int> ConsumeLevelXpBonusWorthStandard
	{
		get { return _ConsumeLevelXpBonusWorthStandard; }
		set
		{
			_ConsumeLevelXpBonusWorthStandard = value;
			Change();
		}
	}
	public List<int> ConsumeLevelXpBonusWorthGiant
	{
		get { return _ConsumeLevelXpBonusWorthGiant; }
		set
		{
			_ConsumeLevelXpBonusWorthGiant = value;
			Change();
		}
	}

	public float ConsumeSamePromoteGroupBonusCoefficient
	{
		get { return _ConsumeSamePromoteGroupBonusCoefficient; }
		set
		{
			_ConsumeSamePromoteGroupBonusCoefficient = value;
			Change();
		}
	}

	public float ConsumeSameFactionBonusCoefficient
	{
		get { return _ConsumeSameFactionBonusCoefficient; }
		set
		{
			_ConsumeSameFactionBonusCoefficient = value;
			Change();
		}
	}

	public float ConsumeSamePromoteLevelBonusCoefficient
	{
		get { return _ConsumeSamePromoteLevelBonusCoefficient; }
		set
		{
			_ConsumeSamePromoteLevelBonusCoefficient = value;
			Change();
		}
	}

	public int FortifyFeatureUnlockLevel
	{
		get { return _FortifyFeatureUnlockLevel; }
		set
		{
			_FortifyFeatureUnlockLevel = value;
			Change();
		}
	}

	public int ConsumeFeatureUnlockLevel
	{
		get { return _ConsumeFeatureUnlockLevel; }
		set
		{
			_ConsumeFeatureUnlockLevel = value;
			Change();
		}
	}

	public bool FtueCompleteFortify
	{
		get { return _FtueCompleteFortify; }
		set
		{
			_FtueCompleteFortify = value;
			Change();
		}
	}
	
	public bool FtueCompleteConsume
	{
		get { return _FtueCompleteConsume; }
		set
		{
			_FtueCompleteConsume = value;
			Change();
		}
	}

	public int NumberOfAllyIncentiveAwardsAvailable
	{
		get { return _NumberOfAllyIncentiveAwardsAvailable; }
		set
		{
			_NumberOfAllyIncentiveAwardsAvailable = value;
			Change();
		}
	}

	public bool IsIncentiveForAllyCodeEntryAvailable
	{
		get { return _IsIncentiveForAllyCodeEntryAvailable; }
		set
		{
			_IsIncentiveForAllyCodeEntryAvailable = value;
			Change();
		}
	}

	public ConnectedPlatforms ConnectedPlatforms
	{
		get { return _connectedPlatforms; }
		set
		{
			_connectedPlatforms = value;
			Change();
		}
	}

	public bool ShowPendingPaymentIcon
	{
		get { return _showPendingPaymentIcon; }
		set
		{
			// Unlike the other setters, this compares against the previous value and calls
			// Change() only when the flag actually flips, so repeated writes of the same value
			// stay silent.
			var previous = _showPendingPaymentIcon;
			_showPendingPaymentIcon = value;

			if (previous != _showPendingPaymentIcon)
			{
				Change();
			}
		}
	}

	public bool AgeGateShown
	{
		get { return _AgeGateShown; }
		set
		{
			_AgeGateShown = value;
			Change();
		}
	}

	public bool AgeGatePassed
	{
		get { return _AgeGatePassed; }
		set
		{
			_AgeGatePassed = value;
			Change();
		}
	}

	public long AgeGateDay
	{
		get { return _AgeGateDay; }
		set
		{
			_AgeGateDay = value;
			Change();
		}
	}

	public long AgeGateMonth
	{
		get { return _AgeGateMonth; }
		set
		{
			_AgeGateMonth = value;
			Change();
		}
	}

	public long AgeGateYear
	{
		get { return _AgeGateYear; }
		set
		{
			_AgeGateYear = value;
			Change();
		}
	}

	public int GuildFeatureUnlockLevel
	{
		get { return _GuildFeatureUnlockLevel; }
		set
		{
			_GuildFeatureUnlockLevel = value;
			Change();
		}
	}

	public GuildDO Guild
	{
		get { return _Guild; }
		set
		{
			_Guild = value;
			Change();
		}
	}

	public CacheTimestamp GuildCacheTimestamp
	{
		get
		{
			return _guildCacheTimestamp;
		}
		// This setter does not call Change(), so replacing the timestamp does not notify
		// observers.
		set
		{
			_guildCacheTimestamp = value;
		}
	}

	public bool AllowPushNotifications
	{
		get { return _allowPushNotifications; }
		set
		{
			_allowPushNotifications = value;
			Change();
		}
	}

	/// <summary>
	/// For each delta, applies wallet items, calls WalletChanged once, then adds units, runes and
	/// gear to the Domain's collections. Wallet and xp writes go to the Player of the Domain
	/// resolved from _domain or the Injector, which is this instance only when that Domain's Player
	/// is this object.
	/// </summary>
	public void UpdateFromInventoryDelta(List<Protos.InventoryDelta> AwardList)
	{
		foreach (Protos.InventoryDelta award in AwardList)
		{
			PlayerDO player = (_domain ?? Injector.Instance.Get<Domain>(null, null)).Player;

			foreach (Protos.InventoryItem item in award.Item)
			{
				// Seeding a missing id with 0 lets the += below add to a key that already exists.
				if (!player.Wallet.ContainsKey(item.Id))
				{
					player.Wallet.Add(item.Id, 0);
				}

				// Max values are absolute and overwrite the balance; Xp goes to the Xp property
				// and leaves its wallet entry as seeded; any other id is a delta, so a balance of
				// 100 and a quantity of 25 give 125.
				if (item.Id == (int)CurrencyEnum.Stamina_Max || item.Id == (int)CurrencyEnum.Energy_Max)
				{
					player.Wallet[item.Id] = item.Quantity;
				}
				else if (item.Id == (int)CurrencyEnum.Xp)
				{
					// Goes through the Xp setter, so Change() fires once for each xp item.
					player.Xp += item.Quantity;
				}
				else
				{
					player.Wallet[item.Id] += item.Quantity;
				}
			}

			player.WalletChanged();

			foreach (Protos.Unit unit in award.Unit)
			{
				UnitDO unitDO = UnitUtil.CreateUnitDO(unit);
				(_domain ?? Injector.Instance.Get<Domain>(null, null)).Roster.AddUnit(unitDO, true);
			}

			foreach (Protos.Rune rune in award.Rune)
			{
				// Runes are built field by field rather than through a helper as units and gear
				// are; only the id, definition id and both expire times are copied.
				RuneDO runeDO = new RuneDO();
				runeDO.UUID = rune.Id;
				runeDO.DefinitionId = rune.RuneDefId;
				runeDO.ExpireTime = rune.ExpireTime;
				runeDO.InventoryExpireTime = rune.InventoryExpireTime;
				(_domain ?? Injector.Instance.Get<Domain>(null, null)).Runes.AddRune(runeDO);
			}

			foreach (Protos.Gear gear in award.Gear)
			{
				GearDO gearDO = GearUtil.CreateGearDO(gear);
				(_domain ?? Injector.Instance.Get<Domain>(null, null)).GearList.AddGear(gearDO);
			}
		}
	}

	/// <summary>
	/// Static: sets each listed currency in the given dictionary to the inventory's absolute
	/// quantity, leaves ids not in the inventory untouched and calls no Change().
	/// </summary>
	public static void UpdateWalletFromInventory(Dictionary<int, int> inWallet, Inventory inventory)
	{
		foreach(Protos.InventoryItem item in inventory.Item)
		{
			if (!inWallet.ContainsKey(item.Id))
			{
				inWallet.Add(item.Id, 0);
			}

			inWallet[item.Id] = item.Quantity;
		}
	}

	public void CopyEscrowWalletToRealWallet()
	{
		// Escrow values replace wallet balances rather than adding to them; ids found only in the
		// wallet keep their values.
		foreach(KeyValuePair<int, int> item in EscrowWallet)
		{
			if (Wallet.ContainsKey(item.Key))
			{
				Wallet[item.Key] = item.Value;
			}
			else
			{
				Wallet.Add(item.Key, item.Value);
			}
		}
		// Observers are notified before the escrow is cleared, so during notification EscrowWallet
		// still holds the copied values.
		WalletChanged();
		EscrowWallet.Clear();
	}

	/// <summary>
	/// Keeps wallet ids that have a voucher definition and a positive balance, caching the Domain
	/// from the Injector into _domain on first use; for example, wallet {7:2, 9:0} with definitions
	/// for both returns [7].
	/// </summary>
	public List<int> GetAllVoucherTypesInWallet()
	{
		List<int> VouchersInWallet = new List<int>();
		if (_domain == null)
		{
			_domain = Injector.Instance.Get<Domain>(null, null);
		}
		foreach (var currencyTypeKV in Wallet.Where(pair => _domain.PackVoucherDefinitions.GetVoucherDefinition(pair.Key) != null))
		{
			if (currencyTypeKV.Value > 0 && !VouchersInWallet.Contains(currencyTypeKV.Key))
			{
				VouchersInWallet.Add(currencyTypeKV.Key);
			}
		}

		return VouchersInWallet;
	}

	/// <summary>
	/// The slot count comes from the length of the costs array, not from SquadSlotLevels.
	/// </summary>
	public int GetNumberOfSquadSlots()
	{
		return SquadSlotCosts.Length;
	}
}
