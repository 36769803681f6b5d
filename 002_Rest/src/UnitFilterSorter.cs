/*
 * Keeps one filtered, sorted list of roster units per category and rebuilds them lazily.
 * MarkThatRosterHasChanged only raises a flag. The first read afterwards, through
 * FindUnitsForFilter or FindNumberOfUnitsForFilter, refilters the whole roster for every category
 * at once through MatchesFilter, sorts each list and keeps it until the flag is raised again.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Caches one sorted list of the roster's units per category and rebuilds all of them on the next
/// read after MarkThatRosterHasChanged. Units are ordered rarest first, then highest level first;
/// NEWEST orders them by when they were made, newest first.
/// </summary>
public class UnitFilterSorter
{
	private readonly RosterDO _roster;
	private readonly GameEventsDO _gameEvents;
	private readonly Config _config;
	/// <summary>
	/// After a rebuild, each category that EnumUtil.GetValues yields has an entry. A category that
	/// MatchesFilter matches nothing for holds an empty list, not a missing key.
	/// </summary>
	private readonly Dictionary<UnitCategories, List<UnitDO>> _filteredUnits = new Dictionary<UnitCategories, List<UnitDO>>();
	/// <summary>
	/// Starts true so the very first read builds the lists.
	/// </summary>
	private bool _rebuildLists = true;

	public UnitFilterSorter(RosterDO roster, GameEventsDO gameEvents, Config config)
	{
		_roster = roster;
		_gameEvents = gameEvents;
		_config = config;
	}

	/// <summary>
	/// Only marks the lists stale; the filtering runs on the next read.
	/// </summary>
	public void MarkThatRosterHasChanged()
	{
		_rebuildLists = true;
	}

	/// <summary>
	/// The units of the category; reversed gives a new list in the opposite order.
	/// </summary>
	public IEnumerable<UnitDO> FindUnitsForFilter(UnitCategories category, bool reverse = false)
	{
		List<UnitDO> units = FilteredUnits[category];
		if (!reverse)
		{
			// The cached list itself is returned. A rebuild replaces it with a new list instead of
			// updating it, so a caller still holding it keeps the old contents.
			return units;
		}
		List<UnitDO> reversed = new List<UnitDO>(units);
		reversed.Reverse();
		return reversed;
	}

	public int FindNumberOfUnitsForFilter(UnitCategories category)
	{
		return FilteredUnits[category].Count;
	}

	private Dictionary<UnitCategories, List<UnitDO>> FilteredUnits
	{
		get
		{
			if (_rebuildLists)
			{
				foreach (UnitCategories category in EnumUtil.GetValues<UnitCategories>())
				{
					List<UnitDO> units = new List<UnitDO>(_roster.FindAll(unit => MatchesFilter(unit, category)));
					// The cast gives the conditional a delegate type, because two bare method
					// groups have none.
					units.Sort(category == UnitCategories.NEWEST ? (Comparison<UnitDO>)NewestFirst : RarestFirst);
					_filteredUnits[category] = units;
				}
				// The flag is cleared only after every category is stored. If filtering throws, it
				// stays set and the next read retries the rebuild.
				_rebuildLists = false;
			}
			return _filteredUnits;
		}
	}

	private bool MatchesFilter(UnitDO unit, UnitCategories category)
	{
		UnitDefinitionDO unitDef = unit.UnitDef;
		switch (category)
		{
			case UnitCategories.ALL_HEROES:
			case UnitCategories.NEWEST:
				return true;
			case UnitCategories.EVENT:
				GameEventDO activeEvent = _gameEvents.CurrentActiveEvent;
				// With no active event, the EVENT list is empty.
				return activeEvent != null && activeEvent.UnitMatchesGameChanger(unit);
			case UnitCategories.RED_FACTION:
				return unitDef.Faction.isRed();
			case UnitCategories.BLUE_FACTION:
				return unitDef.Faction.isBlue();
			case UnitCategories.WHITE_FACTION:
				return unitDef.Faction.isWhite();
			case UnitCategories.BLACK_FACTION:
				return unitDef.Faction.isBlack();
			case UnitCategories.DUAL_FACTION:
				return unitDef.Faction.isMulti();
			case UnitCategories.LARGE_CREATURES:
				return unitDef.Giant;
			case UnitCategories.TUTORIAL:
				return unit.UnitDefinitionId == _config.GetConsumeFtueParentUnitId()
					|| unit.UnitDefinitionId == _config.GetConsumeFtueChildUnitId()
					|| unit.UnitDefinitionId == _config.GetFortifyFtueParentUnitId()
					|| unit.UnitDefinitionId == _config.GetFortifyFtueChildUnitId();
			case UnitCategories.COMBINE:
				return unitDef.PromoteTo != 0;
			case UnitCategories.FORTIFY:
				return unitDef.FortifyDefinitionTable != null && unitDef.FortifyDefinitionTable.NumberOfSlots > 0;
			case UnitCategories.COMMON:
				return unitDef.Rarity == (int)RarityEnum.Common;
			case UnitCategories.UNCOMMON:
				return unitDef.Rarity == (int)RarityEnum.Uncommon;
			case UnitCategories.RARE:
				return unitDef.Rarity == (int)RarityEnum.Rare;
			case UnitCategories.EPIC:
				return unitDef.Rarity == (int)RarityEnum.Epic;
			case UnitCategories.LEGENDARY:
				return unitDef.Rarity == (int)RarityEnum.Legendary;
			case UnitCategories.GEAR_EQUIPPED:
				return unit.HasGearEquipped;
			case UnitCategories.NO_GEAR:
				return !unit.HasGearEquipped;
			case UnitCategories.WISP:
				// Case is ignored, so a tag "Wisp" also counts.
				return unitDef.Tags.Exists(tag => string.Equals(tag, "wisp", StringComparison.OrdinalIgnoreCase));
			default:
				return false;
		}
	}

	private static int RarestFirst(UnitDO a, UnitDO b)
	{
		// b is compared to a, so higher values come first. For rarities 4 and 2, 2.CompareTo(4) is
		// -1, which puts the rarity-4 unit ahead. Equal rarities fall through to level, compared
		// the same way.
		int rarityOrder = b.UnitDef.Rarity.CompareTo(a.UnitDef.Rarity);
		return rarityOrder != 0 ? rarityOrder : b.Level.CompareTo(a.Level);
	}

	private static int NewestFirst(UnitDO a, UnitDO b)
	{
		// List.Sort is not stable, so units with the same creation time may come out in any order.
		return b.CreatedTimeUtc.CompareTo(a.CreatedTimeUtc);
	}
}
