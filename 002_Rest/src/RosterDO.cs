/*
 * Keeps the player's units in a UUID-keyed dictionary for lookup and in a list, in insertion
 * order, for enumeration and index access. Adding, deleting and clearing update both collections
 * together. Filtered and sorted views are delegated to a UnitFilterSorter built in the
 * constructor. The add, delete and unit-update methods tell that sorter to rebuild after the
 * roster changes. The class also counts units that are ready for promotion and checks the roster
 * size against the configured maximum.
 */
using System;
using System.Collections.Generic;

public class RosterDO : DomainObject
{
    /// <summary>
    /// Both collections hold the same UnitDO objects. A UUID added twice replaces its map entry but
    /// appends a second list entry.
    /// </summary>
    private readonly Dictionary<string /* UUID */, UnitDO> unitsMap = new Dictionary<string, UnitDO>();
    private readonly List<UnitDO> units = new List<UnitDO>();
    private UnitFilterSorter _filterSorter;

    public RosterDO(GameEventsDO gameEvents, Config config)
    {
        _filterSorter = new UnitFilterSorter(this, gameEvents, config);
    }

    public IEnumerable<UnitDO> Units { get { return units; } }

    public IEnumerable<UnitDO> FindAll(Predicate<UnitDO> query)
    {
        return units.FindAll(query);
    }

    public int NumberOfUnits { get { return units.Count; } }

    public UnitDO FindUnitAtIndex(int index)
    {
        // The index follows insertion order, and values outside 0 to NumberOfUnits - 1 throw from
        // the list indexer.
        return units[index];
    }

    public IEnumerable<UnitDO> FindUnitsForFilter(UnitCategories category, bool reverse = false)
    {
        return _filterSorter.FindUnitsForFilter(category, reverse);
    }

    public int FindNumberOfUnitsForFilter(UnitCategories category)
    {
        return _filterSorter.FindNumberOfUnitsForFilter(category);
    }

    public void ClearUnits()
    {
        unitsMap.Clear();
        units.Clear();
        Change();
    }

    /// <summary>
    /// Passing false skips change notifications, so a caller can add several units and then call
    /// MarkChanged once.
    /// </summary>
    public void AddUnit(UnitDO unit, bool markChanged = true)
    {
        unitsMap[unit.UUID] = unit;
        units.Add(unit);
        if (markChanged)
        {
            Change();
            _filterSorter.MarkThatRosterHasChanged();
        }
    }

    public void MarkChanged()
    {
        Change();
        _filterSorter.MarkThatRosterHasChanged();
    }

    public void DeleteUnitByUuid(string uuid)
    {
        // An unknown UUID is ignored. The list entry is removed using the reference taken from the
        // map.
        if (unitsMap.ContainsKey(uuid))
        {
            var unitToDelete = GetUnitByUuid(uuid);
            units.Remove(unitToDelete);
            unitsMap.Remove(uuid);
            Change();
            _filterSorter.MarkThatRosterHasChanged();
        }
    }

    /// <summary>
    /// Walks the Domain's roster, which need not be this instance, and counts units per
    /// PromoteGroup. A unit counts if PromoteTo is not 0, its level is at least MaxLevel, and some
    /// other unit in the same group with a nonzero PromoteTo exists, at any level. Each group then
    /// contributes its count minus one. Example: three qualifying units in group 2 give 2, while
    /// one qualifying unit whose only partner is below max level gives 0.
    /// </summary>
    public int GetNumberOfPromotions()
    {
        var quantityPerProGroup = new Dictionary<int, int>();
        foreach (var unit in (_domain ?? Injector.Instance.Get<Domain>()).Roster.Units)
        {
            if (unit.UnitDef.PromoteTo == 0)
                continue;  // Not a promotable unit
            if (unit.Level < unit.UnitDef.MaxLevel)
                continue;  // Not ready to be promoted

            bool canBePromoted = false;
            // check ready to be promoted (another unit in roster to eat)
            foreach (var partner in (_domain ?? Injector.Instance.Get<Domain>()).Roster.Units)
            {
                bool notUnitPromoCandidate = !ReferenceEquals(partner, unit);
                bool promoCanEatAnotherUnitDef = partner.UnitDef.PromoteTo != 0;
                bool promoIsInTheSameGroup = unit.UnitDef.PromoteGroup == partner.UnitDef.PromoteGroup;
                // don't count self, vCharacters(0pro), invalid promogroups
                if (notUnitPromoCandidate && promoCanEatAnotherUnitDef && promoIsInTheSameGroup)
                {
                    canBePromoted = true;
                }
            }
            if (!canBePromoted)
                continue;  // Not ready to be promoted

            // Add to the dictionary of ready promotions.
            int value;
            if (quantityPerProGroup.TryGetValue(unit.UnitDef.PromoteGroup, out value))
            {
                // Removing and re-adding the entry acts as incrementing the group's count.
                quantityPerProGroup.Remove(unit.UnitDef.PromoteGroup);
                quantityPerProGroup.Add(unit.UnitDef.PromoteGroup, value + 1);
            }
            else
            {
                quantityPerProGroup.Add(unit.UnitDef.PromoteGroup, 1);
            }
        }
        // minus 1 cuz every group needs evoluted unit for eat-evolve
        int totalPromotableUnits = 0;
        foreach (var kv in quantityPerProGroup)
        {
            totalPromotableUnits += kv.Value - 1;
        }
        return totalPromotableUnits;
    }

    public UnitDO GetUnitByUuid(string uuid)
    {
        UnitDO unit;
        // Returns null for an unknown UUID.
        unitsMap.TryGetValue(uuid, out unit);
        return unit;
    }

    public void EvoUpgradeUnit(string uuid, UnitDO newUnit)
    {
        var unit = GetUnitByUuid(uuid);
        // Copies the new data into the existing instance, so the references held in the list and
        // map stay valid. An unknown UUID leaves unit null and throws here.
        unit.Copy(newUnit);

        // Rebuild the filter.
        _filterSorter.MarkThatRosterHasChanged();
    }

    public void UnitEquippedGear(string uuid, UnitDO newUnit)
    {
        var unit = GetUnitByUuid(uuid);
        unit.Copy(newUnit);

        // Rebuild the filter.
        _filterSorter.MarkThatRosterHasChanged();
    }

    public bool containsUnit(string uuid)
    {
        return unitsMap.ContainsKey(uuid);
    }

    /// <summary>
    /// Orders by rarity descending, then by level descending: rarity 5 level 10, then rarity 5
    /// level 3, then rarity 4.
    /// </summary>
    int SortUnits(UnitDO a, UnitDO b)
    {
        int rarityOrder = b.UnitDef.Rarity.CompareTo(a.UnitDef.Rarity);
        return rarityOrder != 0 ? rarityOrder : b.Level.CompareTo(a.Level);
    }

    // If UnitsToAdd is positive, simulate adding that many units to the Roster.
    // If UnitsToAdd is negative, simulate removing that many Units.
    // Then return whether the simulated Roster is above the maximum.
    public bool PutsOverMaxRosterSizeLimit(int UnitsToAdd)
    {
        // Example with a maximum of 50 and 48 units: adding 3 gives 51 and returns true, while
        // adding 2 gives 50 and returns false.
        return NumberOfUnits + UnitsToAdd > Config.Instance.GetPlayerMaxRosterSize();
    }

    public bool MaxRosterSizeOverflowed()
    {
        // Being exactly at the maximum counts here: 50 of 50 returns true, while
        // PutsOverMaxRosterSizeLimit(0) would return false.
        return NumberOfUnits >= Config.Instance.GetPlayerMaxRosterSize();
    }
}
