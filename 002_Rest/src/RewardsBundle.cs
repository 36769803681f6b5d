/*
 * Accumulates a set of rewards: item quantities by id, plus unit, rune and gear objects and the
 * per-rarity counts and preview lists derived from them. A bundle is built empty, from an
 * InventoryDelta's items, or as a copy of another bundle. Item quantities also feed KeyDictionary
 * and VoucherDictionary, which total the ids that are not CurrencyEnum values but match a key or
 * voucher definition in the injected Domain. RefreshGeneratedData rebuilds the rarity data from
 * the Runes, Units and Gear lists, and AddRewards calls it after merging. DiffRewardsBundles
 * yields what one bundle holds beyond another, and the string methods format a bundle for display.
 */
using System;
using System.Collections.Generic;
using Protos;

public class RewardsBundle : ILoggable 
{
    /// <summary>
    /// Summed quantities per item id for ids recognised as keys (this field) or vouchers (the
    /// next). Both are filled only through AddToKeyAndVoucherDictionaries, so edits made directly
    /// to Items do not reach them.
    /// </summary>
    public Dictionary<int, int> KeyDictionary = new Dictionary<int, int>();
    public Dictionary<int, int> VoucherDictionary = new Dictionary<int, int>();
    /// <summary>
    /// Per-rarity counts derived from the object lists. RefreshGeneratedData rebuilds them, and the
    /// GetNum...OfRarity methods and ToAbbreviatedString read them.
    /// </summary>
    Dictionary<RarityEnum, int > UnitRarityTypeCountDictionary = new Dictionary<RarityEnum, int>();
    Dictionary<RarityEnum, int > RuneRarityTypeCountDictionary = new Dictionary<RarityEnum, int>();
    Dictionary<RarityEnum, int> GearRarityTypeCountDictionary = new Dictionary<RarityEnum, int>();

    public RewardsBundle()     
    {
        this.Items = new Dictionary<int, int>();
        this.Runes = new List<RuneDO>();
        this.Units = new List<UnitDO>();
        this.Gear = new List<GearDO>();
		this.RuneRarityPreview = new List<int>(); 
		this.UnitRarityPreview = new List<int>(); 
        this.GearRarityPreview = new List<int>();
    }

    /// <summary>
    /// Takes only the delta's item quantities; its units, runes and gear are not read, so the
    /// object lists start empty. Dictionary.Add throws if the delta lists the same item id twice.
    /// </summary>
    public RewardsBundle(InventoryDelta inventoryDelta)
    {
        this.Items = new Dictionary<int, int>();
        this.Runes = new List<RuneDO>();
        this.Units = new List<UnitDO>();
        this.Gear = new List<GearDO>();

        foreach (InventoryItem item in inventoryDelta.Item)
        {
            this.Items.Add(item.Id, item.Quantity);
        }

		// The preview lists must exist before RefreshGeneratedData runs, because it calls Clear on
		// them; if they were still null, that call would throw.
		this.RuneRarityPreview = new List<int>(); 
		this.UnitRarityPreview = new List<int>(); 
        this.GearRarityPreview = new List<int>();
        this.RefreshGeneratedData();
        SetKeyAndVoucherDictionaries(this.Items);
    }

    /// <summary>
    /// Copies every collection into new containers. The RuneDO, UnitDO and GearDO elements are the
    /// same object references as in the source, so changing one of them is visible in both bundles.
    /// KeyDictionary and VoucherDictionary are not copied; they are rebuilt from the copied Items
    /// at the end.
    /// </summary>
    public RewardsBundle(RewardsBundle otherRewardsBundle)
    {
        this.Items = new Dictionary<int, int>(otherRewardsBundle.Items.Count);
        foreach (KeyValuePair<int, int> v in otherRewardsBundle.Items)
        {
            this.Items.Add(v.Key, v.Value);
        }
        
        this.Runes = new List<RuneDO>();
        foreach (RuneDO r in otherRewardsBundle.Runes)
        {
            this.Runes.Add(r);
        }

        this.Units = new List<UnitDO>();
        foreach (UnitDO u in otherRewardsBundle.Units)
        {
            this.Units.Add(u);
        }

        this.Gear = new List<GearDO>();
        foreach (GearDO g in otherRewardsBundle.Gear)
        {
            this.Gear.Add(g);
        }
        
        // Replaces the instance made by the field initializer with a copy of the source's counts,
        // so the copy needs no recount.
        this.UnitRarityTypeCountDictionary = new Dictionary<RarityEnum, int>(otherRewardsBundle.UnitRarityTypeCountDictionary.Count);
        foreach (KeyValuePair<RarityEnum, int> v in otherRewardsBundle.UnitRarityTypeCountDictionary)
        {
            this.UnitRarityTypeCountDictionary.Add(v.Key, v.Value);
        }

        this.RuneRarityTypeCountDictionary = new Dictionary<RarityEnum, int>(otherRewardsBundle.RuneRarityTypeCountDictionary.Count);
        foreach (KeyValuePair<RarityEnum, int> v in otherRewardsBundle.RuneRarityTypeCountDictionary)
        {
            this.RuneRarityTypeCountDictionary.Add(v.Key, v.Value);
        }

        this.GearRarityTypeCountDictionary = new Dictionary<RarityEnum, int>(otherRewardsBundle.GearRarityTypeCountDictionary.Count);
        foreach (KeyValuePair<RarityEnum, int> v in otherRewardsBundle.GearRarityTypeCountDictionary)
        {
            this.GearRarityTypeCountDictionary.Add(v.Key, v.Value);
        }

        // Preview lists are copied as they stand rather than regenerated, so they match the source
        // even if it was never refreshed.
        this.RuneRarityPreview = new List<int>();
        foreach (int r in otherRewardsBundle.RuneRarityPreview)
        {
            this.RuneRarityPreview.Add(r);
        }

        this.UnitRarityPreview = new List<int>();
        foreach (int r in otherRewardsBundle.UnitRarityPreview)
        {
            this.UnitRarityPreview.Add(r);
        }

        this.GearRarityPreview = new List<int>();
        foreach (int r in otherRewardsBundle.GearRarityPreview)
        {
            this.GearRarityPreview.Add(r);
        }

        SetKeyAndVoucherDictionaries(this.Items);
    }

    public Dictionary<int, int> Items { get; set; }

    public List<RuneDO> Runes { get; set; }

    public List<UnitDO> Units { get; set; }

    public List<GearDO> Gear { get; set; }

    public List<int> RuneRarityPreview { get; set; }

    public List<int> UnitRarityPreview { get; set; }

    public List<int> GearRarityPreview { get; set; }

    /// <summary>
    /// Returns 0 for a rarity that has never been counted. The value is only as current as the last
    /// RefreshGeneratedData, AddRewards or DiffRewardsBundles call.
    /// </summary>
    public int GetNumUnitsOfRarity( RarityEnum rarity )
    {
		if( UnitRarityTypeCountDictionary.ContainsKey (rarity)) 
		{
			return UnitRarityTypeCountDictionary [rarity];
		}
		return 0;
    }
    public int GetNumRunesOfRarity( RarityEnum rarity )
    {
		if( RuneRarityTypeCountDictionary.ContainsKey (rarity)) 
		{
			return RuneRarityTypeCountDictionary [rarity];
		}
		return 0;
    }

    public int GetNumGearOfRarity(RarityEnum rarity)
    {
        if (GearRarityTypeCountDictionary.ContainsKey(rarity))
        {
            return GearRarityTypeCountDictionary[rarity];
        }
        return 0;
    }

    /// <summary>
    /// Ids that are defined CurrencyEnum values are ignored. Any other id is checked separately
    /// against the key and the voucher definitions, so one id can be totalled in both dictionaries,
    /// and an id matching neither is dropped. Quantities add up across calls: (id, 3) and then (id,
    /// 2) leave 5.
    /// </summary>
    private void AddToKeyAndVoucherDictionaries(KeyValuePair<int, int> valuePair)
    {
        Domain domain = Injector.Instance.Get<Domain>();

        if (!Enum.IsDefined(typeof(CurrencyEnum), valuePair.Key))
        {
            NexusKeyDefinitionDO keyDef = domain.NexusKeyDefinitions.GetKeyDefinition(valuePair.Key);
            if (keyDef != null)
            {
                if (!this.KeyDictionary.ContainsKey(valuePair.Key))
                {
                    this.KeyDictionary.Add(valuePair.Key, 0);
                }

                this.KeyDictionary[valuePair.Key] += valuePair.Value;
            }

            PackVoucherDefinitionDO voucherDef = domain.PackVoucherDefinitions.GetVoucherDefinition(valuePair.Key);
            if (voucherDef != null)
            {
                if (!this.VoucherDictionary.ContainsKey(valuePair.Key))
                {
                    this.VoucherDictionary.Add(valuePair.Key, 0);
                }

                this.VoucherDictionary[valuePair.Key] += valuePair.Value;
            }
        }
    }

    /// <summary>
    /// Merges a delta into this bundle. Item quantities are summed. Units, runes and gear are
    /// appended unless an entry with the same id is already held; in that case a warning is logged
    /// and the entry is skipped.
    /// </summary>
    public void AddRewards(InventoryDelta inventoryDelta)
    {
        foreach (InventoryItem item in inventoryDelta.Item)
        {
            if (!Items.ContainsKey(item.Id))
            {
                Items.Add(item.Id, 0);
            }

            // Example: with Items[7] = 4, a delta item (7, 3) leaves Items[7] = 7, and only the
            // delta amount 3 is passed on to the key and voucher totals.
            Items[item.Id] += item.Quantity;
            this.AddToKeyAndVoucherDictionaries(new KeyValuePair<int, int>(item.Id, item.Quantity));
        }

        foreach (Rune rune in inventoryDelta.Rune)
        {
            // The duplicate check is a linear scan over the held runes, comparing the UUID of each
            // with the incoming rune's Id.
            if (this.IsRunePresent(rune.Id))
            {
                this.LogWarning("Server delivered rune that already exists in delayed rewards, ignoring");
                continue;
            }
            RuneDO runeDO = RuneUtil.CreateRuneDO(rune);
            RarityEnum rarity = (RarityEnum)runeDO.Rarity;
            if (RuneRarityTypeCountDictionary.ContainsKey(rarity))
            {
                int count = RuneRarityTypeCountDictionary[rarity] + 1;
				RuneRarityTypeCountDictionary[rarity] = count;
            }
            else
            {
                RuneRarityTypeCountDictionary.Add(rarity, 1);
            }
            Runes.Add(runeDO);
        }

        foreach (Unit unit in inventoryDelta.Unit)
        {
            if (this.IsUnitPresent(unit.Id))
            {
                this.LogWarning("Server delivered unit that already exists in delayed rewards, ignoring");
                continue;
            }

            UnitDO unitDO = UnitUtil.CreateUnitDO(unit);
            RarityEnum rarity = (RarityEnum)unitDO.UnitDef.Rarity;
            if (UnitRarityTypeCountDictionary.ContainsKey(rarity))
            {
                int count = UnitRarityTypeCountDictionary[rarity] + 1;
                UnitRarityTypeCountDictionary[rarity] = count;
            }
            else
            {
                UnitRarityTypeCountDictionary.Add(rarity, 1);
            }
            Units.Add(unitDO);
        }
        
        foreach (Gear gear in inventoryDelta.Gear)
        {
            if (this.IsGearPresent(gear.GearDefId))
            {
                this.LogWarning("Server delivered gear that already exists in delayed rewards, ignoring");
                continue;
            }

            GearDO gearDO = GearUtil.CreateGearDO(gear);
            if (RuneRarityTypeCountDictionary.ContainsKey(gearDO.Rarity))
            {
                int count = RuneRarityTypeCountDictionary[gearDO.Rarity] + 1;
                RuneRarityTypeCountDictionary[gearDO.Rarity] = count;
            }
            else
            {
                RuneRarityTypeCountDictionary.Add(gearDO.Rarity, 1);
            }
            Gear.Add(gearDO);
        }

        // Recomputes every rarity count and preview list from the current lists, replacing
        // whatever the loops above recorded.
        this.RefreshGeneratedData();
    }

    /// <summary>
    /// Each item id with a positive quantity counts once. Units, runes and gear each count once as
    /// a category if they are non-empty. Example: Items {1:5, 2:0, 3:2} with 4 units, no runes and
    /// 1 gear gives 2 + 1 + 1 = 4.
    /// </summary>
    public int GetTotalNumberOfRewardTypes()
    {
        int count = 0;
        foreach(KeyValuePair<int,int> kvp in Items)
        {
            if(kvp.Value > 0)
            {
                count++;
            }
        }
        if( Units.Count > 0 )
        {
            count++;
        }
        if( Runes.Count > 0 )
        {
            count++;
        }
        if( Gear.Count > 0 )
        {
            count++;
        }
        return count;
    }

    /// <summary>
    /// Adds to the existing totals, so running it twice over the same items would double them; the
    /// constructors call it once, after Items is filled.
    /// </summary>
    void SetKeyAndVoucherDictionaries(Dictionary<int, int> items)
    {
        foreach (KeyValuePair<int, int> entry in items)
        {
            this.AddToKeyAndVoucherDictionaries(entry);
        }
    }

    private bool IsRunePresent(string runeId)
    {
        foreach (RuneDO rune in Runes)
        {
            if (rune.UUID == runeId)
            {
                return true;
            }
        }
        return false;
    }

    private bool IsUnitPresent(string unitId)
    {
        foreach (UnitDO unit in Units)
        {
            if (unit.UUID == unitId)
            {
                return true;
            }
        }
        return false;
    }

    private bool IsGearPresent(string gearId)
    {
        foreach (GearDO gear in Gear)
        {
            if (gear.Id == gearId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Inserts a zero entry for an unknown id, so reading a count can grow Items. Zero entries are
    /// ignored by IsEmpty and GetTotalNumberOfRewardTypes.
    /// </summary>
    public int GetCurrencyCount(int currencyKey)
    {
        int id = currencyKey;
        if (!Items.ContainsKey(id))
        {
            Items.Add(id, 0);
        }
        return Items[id];
    }

    public int GetCurrencyCount(CurrencyEnum currencyKey)
    {
        return this.GetCurrencyCount((int)currencyKey);
    }
    
	/// <summary>
	/// Empties every collection in place and keeps the same instances, so anyone holding a
	/// reference to, say, Items sees the empty state.
	/// </summary>
	public void Clear()
	{
		this.Items.Clear();
		this.Runes.Clear();
		this.Units.Clear();
        this.Gear.Clear();
        this.VoucherDictionary.Clear();
        this.KeyDictionary.Clear();
		this.RuneRarityPreview.Clear();
		this.UnitRarityPreview.Clear();
        this.GearRarityPreview.Clear();
		this.UnitRarityTypeCountDictionary.Clear();
		this.RuneRarityTypeCountDictionary.Clear();
        this.GearRarityTypeCountDictionary.Clear();
	}

	/// <summary>
	/// Any nonzero quantity makes the bundle non-empty, including a negative one such as
	/// DiffRewardsBundles can produce. Zero entries left by GetCurrencyCount do not.
	/// </summary>
	public bool IsEmpty()
	{
		foreach (KeyValuePair<int,int> entry in this.Items) 
		{
            if (entry.Value != 0)
            {
                return false;
            }
        }
		return this.Runes.Count == 0 && this.Units.Count == 0 && this.Gear.Count == 0;
	}

    /// <summary>
    /// Returns a new bundle holding what 'to' has beyond 'from'. Item keys come only from 'to',
    /// each set to its value minus from's count: 10 against 3 gives 7, and 2 against 5 gives -3.
    /// Ids found only in 'from' are left out. Each object list is 'to' minus 'from', and each
    /// element of 'from' removes at most one equal element. KeyDictionary and VoucherDictionary
    /// stay empty.
    /// </summary>
    public static RewardsBundle DiffRewardsBundles(RewardsBundle from, RewardsBundle to)
    {
        RewardsBundle diff = new RewardsBundle();

        foreach (var kv in to.Items)
        {
            // GetCurrencyCount inserts a zero entry into 'from' for any id it lacks, so this call
            // changes the 'from' bundle.
            var diffValue = kv.Value - from.GetCurrencyCount(kv.Key);
			diff.Items.Add (kv.Key, diffValue);
		}

        diff.Runes = new List<RuneDO>();

        foreach (RuneDO r in to.Runes)
        {
            diff.Runes.Add(r);
        }

        foreach (RuneDO r in from.Runes)
        {
            diff.Runes.Remove(r);    
        }

        diff.Units = new List<UnitDO>();

        foreach (UnitDO r in to.Units)
        {
            diff.Units.Add(r);
        }

        foreach (UnitDO r in from.Units)
        {
            diff.Units.Remove(r);
        }

        diff.Gear = new List<GearDO>();

        foreach (GearDO r in to.Gear)
        {
            diff.Gear.Add(r);
        }

        foreach (GearDO r in from.Gear)
        {
            diff.Gear.Remove(r);
        }
		
        // The counts and previews are built here with the same steps RefreshGeneratedData uses,
        // applied to the diff's own lists.
        foreach (var rune in diff.Runes)
        {
			RarityEnum rarity = (RarityEnum)rune.Rarity;
			if (diff.RuneRarityTypeCountDictionary.ContainsKey(rarity))
            {
				int count = diff.RuneRarityTypeCountDictionary[rarity] + 1;
				diff.RuneRarityTypeCountDictionary[rarity] = count;
            } 
			else 
			{
				diff.RuneRarityTypeCountDictionary.Add (rarity, 1);
			}
			if (!diff.RuneRarityPreview.Contains (rune.Rarity)) 
			{
				diff.RuneRarityPreview.Add (rune.Rarity);
			}
		}

		foreach (var unit in diff.Units) 
		{
			RarityEnum rarity = (RarityEnum)unit.UnitDef.Rarity;
			if (diff.UnitRarityTypeCountDictionary.ContainsKey(rarity)) 
			{
				int count = diff.UnitRarityTypeCountDictionary [rarity] + 1;
				diff.UnitRarityTypeCountDictionary [rarity] = count;
			} 
			else
			{
				diff.UnitRarityTypeCountDictionary.Add (rarity, 1);
			}
			if (!diff.UnitRarityPreview.Contains (unit.UnitDef.Rarity)) 
			{
				diff.UnitRarityPreview.Add (unit.UnitDef.Rarity);
			}
		}

        // Gear rarity is already a RarityEnum and can key the count directly; the preview list
        // stores it as an int.
        foreach (var gear in diff.Gear)
        {
            if (diff.GearRarityTypeCountDictionary.ContainsKey(gear.Rarity))
            {
                int count = diff.GearRarityTypeCountDictionary[gear.Rarity] + 1;
                diff.GearRarityTypeCountDictionary[gear.Rarity] = count;
            }
            else
            {
                diff.GearRarityTypeCountDictionary.Add(gear.Rarity, 1);
            }
            if (!diff.GearRarityPreview.Contains((int)gear.Rarity))
            {
                diff.GearRarityPreview.Add((int)gear.Rarity);
            }
        }

        return diff;
    }

    /// <summary>
    /// This function is used to reset the relative rarity counting structures
    /// used to display relative rarities of rewards.  For example, if rewards
    /// were initialized using an AddRewards constructor, then this should be
    /// called to refresh.
    /// </summary>
    public void RefreshGeneratedData()
    {
        // Each category is cleared and then recounted. Its preview list keeps each distinct rarity
        // once, in first-seen order. Example: runes with rarities 2, 1, 2 give counts {2: 2, 1: 1}
        // and preview [2, 1].
        RuneRarityTypeCountDictionary.Clear();
        RuneRarityPreview.Clear();
        foreach (var rune in this.Runes)
        {
            RarityEnum rarity = (RarityEnum)rune.Rarity;
            if (RuneRarityTypeCountDictionary.ContainsKey(rarity))
            {
                int count = RuneRarityTypeCountDictionary[rarity] + 1;
                RuneRarityTypeCountDictionary[rarity] = count;
            }
            else
            {
                RuneRarityTypeCountDictionary.Add(rarity, 1);
            }
            if (!RuneRarityPreview.Contains(rune.Rarity))
            {
                RuneRarityPreview.Add(rune.Rarity);
            }
        }

        UnitRarityTypeCountDictionary.Clear();
        UnitRarityPreview.Clear();
        foreach (var unit in this.Units)
        {
            RarityEnum rarity = (RarityEnum)unit.UnitDef.Rarity;
            if (UnitRarityTypeCountDictionary.ContainsKey(rarity))
            {
                int count = UnitRarityTypeCountDictionary[rarity] + 1;
                UnitRarityTypeCountDictionary[rarity] = count;
            }
            else
            {
                UnitRarityTypeCountDictionary.Add(rarity, 1);
            }
            if (!UnitRarityPreview.Contains(unit.UnitDef.Rarity))
            {
                UnitRarityPreview.Add(unit.UnitDef.Rarity);
            }
        }

        GearRarityTypeCountDictionary.Clear();
        GearRarityPreview.Clear();
        foreach (var gear in this.Gear)
        {
            if (GearRarityTypeCountDictionary.ContainsKey(gear.Rarity))
            {
                int count = GearRarityTypeCountDictionary[gear.Rarity] + 1;
                GearRarityTypeCountDictionary[gear.Rarity] = count;
            }
            else
            {
                GearRarityTypeCountDictionary.Add(gear.Rarity, 1);
            }
            if (!GearRarityPreview.Contains((int)gear.Rarity))
            {
                GearRarityPreview.Add((int)gear.Rarity);
            }
        }
    }

    /// <summary>
    /// Lists only CurrencyEnum ids with positive quantities, in enum order, so key and voucher ids
    /// held in Items are not shown. Every rarity heading is printed under units, runes and gear
    /// even when nothing has that rarity. Units are named by DefaultName, runes and gear by Icon.
    /// </summary>
    public override string ToString()
    {
        System.Text.StringBuilder returnString = new System.Text.StringBuilder();
        returnString.Append("Currencies:\r\n");
        foreach (CurrencyEnum c in Enum.GetValues(typeof(CurrencyEnum)))
        {
            if (!Items.ContainsKey((int)c) || Items[(int)c] <= 0)
                continue;
            returnString.Append("\t").Append(c).Append(" : ").Append(Items[(int)c]).Append("\r\n");
        }
        returnString.Append("Units:\r\n");
        foreach (RarityEnum r in Enum.GetValues(typeof(RarityEnum)))
        {
            returnString.Append("\t").Append(r).Append(":\r\n");
            foreach (UnitDO u in Units)
            {
				if (u.UnitDef.Rarity.Equals((int)r))
                {
                    returnString.Append("\t\t").Append(u.UnitDef.DefaultName).Append("\r\n");
                }
            }
        }
        returnString.Append("Runes:\r\n");
        foreach (RarityEnum r in Enum.GetValues(typeof(RarityEnum)))
        {
            returnString.Append("\t").Append(r).Append(":\r\n");
            foreach (RuneDO rune in Runes)
            {
                if (rune.Rarity.Equals((int)r))
                {
                    returnString.Append("\t\t").Append(rune.Icon).Append("\r\n");
                }
            }
        }

        returnString.Append("Gear:\r\n");
        foreach (RarityEnum r in Enum.GetValues(typeof(RarityEnum)))
        {
            returnString.Append("\t").Append(r).Append(":\r\n");
            foreach (GearDO gear in Gear)
            {
                if (gear.Rarity.Equals(r))
                {
                    returnString.Append("\t\t").Append(gear.Icon).Append("\r\n");
                }
            }
        }
        return returnString.ToString();
    }

    /// <summary>
    /// Reads the rarity count dictionaries rather than the lists, so the output reflects the last
    /// recount. Rarities with no entries are left out. Every part ends in ", ", even inside the
    /// parentheses: a rarity with 2 units and 1 rune appears as its name followed by " (2 Units, 1
    /// Runes, ), ".
    /// </summary>
    public string ToAbbreviatedString()
    {
        System.Text.StringBuilder returnString = new System.Text.StringBuilder();
        foreach (CurrencyEnum c in Enum.GetValues(typeof(CurrencyEnum)))
        {
            if (!Items.ContainsKey((int)c) || Items[(int)c] <= 0)
                continue;
            returnString.Append(c).Append(" : ").Append(Items[(int)c]).Append(", ");
        }
        
        foreach (RarityEnum r in Enum.GetValues(typeof(RarityEnum)))
        {
            int unitCount = 0;
            if (UnitRarityTypeCountDictionary.ContainsKey(r) && UnitRarityTypeCountDictionary[r] > 0)
            {
                unitCount = UnitRarityTypeCountDictionary[r];
            }
            int runeCount = 0;
            if (RuneRarityTypeCountDictionary.ContainsKey(r) && RuneRarityTypeCountDictionary[r] > 0)
            {
                runeCount = RuneRarityTypeCountDictionary[r];
            }
            int gearCount = 0;
            if (GearRarityTypeCountDictionary.ContainsKey(r) && GearRarityTypeCountDictionary[r] > 0)
            {
                gearCount = GearRarityTypeCountDictionary[r];
            }
            if (unitCount > 0 || runeCount > 0 || gearCount > 0 )
            {
                returnString.Append(r).Append(" (");
                if( unitCount > 0 )
                {
                    returnString.Append(unitCount).Append(" Units, ");
                }
                if( runeCount > 0 )
                {
                    returnString.Append(runeCount).Append(" Runes, ");
                }
                if( gearCount > 0 )
                {
                    returnString.Append(gearCount).Append(" Gear, ");
                }
                returnString.Append("), ");
            }
        }
        return returnString.ToString();
        
    }

}
