using System;
using System.Collections.Generic;

/// <summary>
/// Catalogue of all unit definitions keyed by id, plus the gallery badge count and group lookups.
/// </summary>
public class UnitDefinitionsDO : DomainObject
{
    private Dictionary<int, UnitDefinitionDO> _UnitDefinitions = new Dictionary<int, UnitDefinitionDO>();
    public Dictionary<int, UnitDefinitionDO> UnitDefinitions
    {
        get => _UnitDefinitions;
        set
        {
            _UnitDefinitions = value;
            Change();
        }
    }

    public UnitDefinitionDO FindUnitDefinition(int id)
    {
        UnitDefinitionDO unitDef = null;
        // Returns null for an unknown id rather than throwing.
        UnitDefinitions.TryGetValue(id, out unitDef);
        return unitDef;
    }

    private int _GalleryBadgeCount;
    public int GalleryBadgeCount
    {
      get => _GalleryBadgeCount;
      set
      {
        _GalleryBadgeCount = value;
        Change();
      }
    }

    public string GetNumberOfNewUnitsToShowOnBadgeString()
    {
      return UIUtils.BuildBadgeDisplayString(_GalleryBadgeCount);
    }

    public UnitDefinitionDO GetUnitAtPromotionLevelForPromotionGroup(int promotionGroup, int promotionLevel)
    {
        foreach (UnitDefinitionDO unitDef in UnitDefinitions.Values)
        {
          // Mythic units are skipped in every lookup here, so they never appear as a tier of a
          // promotion group.
          if (unitDef.Rarity == (int) RarityEnum.Mythic)
          {
            continue; // Temp units can show up as the lowest tier for their promo group, but I don't want to filter by Obtainable
          }

          // Returns the first match in dictionary order; if two units share a group and level,
          // which one is returned is not defined.
          if (unitDef.PromoteGroup == promotionGroup && unitDef.PromotionLevel == promotionLevel)
            {
                return unitDef;
            }
        }

        return null;
    }

    /// <summary>
    /// With filterObtainable false, units not yet obtainable are included, but mythic units are
    /// still excluded.
    /// </summary>
    public List<UnitDefinitionDO> GetUnitsForPromotionGroup(int promotionGroup, bool filterObtainable = true)
    {
        List <UnitDefinitionDO> unitDefinitions = new List<UnitDefinitionDO>();

        foreach (UnitDefinitionDO unitDef in UnitDefinitions.Values)
        {
            if (unitDef.Rarity == (int) RarityEnum.Mythic)
            {
              continue; // Designer uses a mythic to represent a promotion entry in some extra gallery lists
            }

            if (unitDef.PromoteGroup == promotionGroup)
            {
                if (!filterObtainable || unitDef.Obtainable)
                    unitDefinitions.Add(unitDef);
            }
        }

        return unitDefinitions;
    }

    /// <summary>
    /// Returns each promotion group once, even when several tiers of it belong to the group.
    /// </summary>
    public IEnumerable<int> GetPromotionGroupForGroup(string group)
    {
      HashSet<int> promotionGroups = new HashSet<int>();
      foreach (UnitDefinitionDO unitDef in UnitDefinitions.Values)
      {
        if (!unitDef.Obtainable)
          continue;
        if (unitDef.Rarity == (int) RarityEnum.Mythic)
          continue; // Designer uses a mythic to represent some extra promotion entries in the gallery

        if (unitDef.Groups.Contains(group))
        {
          promotionGroups.Add(unitDef.PromoteGroup);
        }
      }
      return promotionGroups;
    }

    public IEnumerable<int> GetPromotionGroupForRarity(RarityEnum rarity)
    {
      HashSet<int> promotionGroups = new HashSet<int>();
      foreach (UnitDefinitionDO unitDef in UnitDefinitions.Values)
      {
        if (!unitDef.Obtainable)
          continue;
        if (unitDef.Rarity == (int) RarityEnum.Mythic)
          continue; // Designer uses a mythic to represent some extra promotion entries in the gallery

        if (unitDef.Rarity == (int) rarity)
        {
          promotionGroups.Add(unitDef.PromoteGroup);
        }
      }
      return promotionGroups;
    }

    public IEnumerable<int> GetPromotionGroupForSpecialty(string specialty)
    {
      HashSet<int> promotionGroups = new HashSet<int>();
      foreach (UnitDefinitionDO unitDef in UnitDefinitions.Values)
      {
        if (!unitDef.Obtainable)
          continue;
        if (unitDef.Rarity == (int) RarityEnum.Mythic)
          continue; // Designer uses a mythic to represent some extra promotion entries in the gallery

        if (unitDef.Specialties.Contains(specialty))
        {
          promotionGroups.Add(unitDef.PromoteGroup);
        }
      }
      return promotionGroups;
    }

    public IEnumerable<int> GetPromotionGroupForFaction(UnitFaction faction)
    {
      HashSet<int> promotionGroups = new HashSet<int>();
      foreach (UnitDefinitionDO unitDef in UnitDefinitions.Values)
      {
        if (!unitDef.Obtainable)
          continue;
        if (unitDef.Rarity == (int) RarityEnum.Mythic)
          continue; // Designer uses a mythic to represent some extra promotion entries in the gallery

        // MULTI matches only units with more than one faction; any other faction matches units
        // that include it, whether single or multi.
        if (faction == UnitFaction.MULTI)
        {
          if (unitDef.Faction.isMulti())
          {
            promotionGroups.Add(unitDef.PromoteGroup);
          }
        }
        else
        {
          if (unitDef.Faction.AsList().Contains(faction))
          {
            promotionGroups.Add(unitDef.PromoteGroup);
          }
        }
      }
      return promotionGroups;

    }

    /// <summary>
    /// Keeps one unit per promotion group, the one with the lowest PromotionLevel among obtainable,
    /// non-mythic units. Ties keep the first seen.
    /// </summary>
    public IEnumerable<UnitDefinitionDO> GetLowestTierForPromotionGroups()
    {
        Dictionary<int, UnitDefinitionDO> retval = new Dictionary<int, UnitDefinitionDO>();

        // Create a list of unit definitions for each major promotion group id
        foreach (UnitDefinitionDO unitDef in UnitDefinitions.Values)
        {
            if (!unitDef.Obtainable)
                continue;

            if (unitDef.Rarity == (int) RarityEnum.Mythic)
            {
              continue; // Temp units can show up as the lowest tier for their promo group, but I don't want to filter them out using Obtainable
            }

            if (retval.TryGetValue(unitDef.PromoteGroup, out UnitDefinitionDO foundUnitDef))
            {
                if (retval[unitDef.PromoteGroup].PromotionLevel > unitDef.PromotionLevel)
                {
                    // This unit is lower tier than the currently stored unit, replace it
                    retval[unitDef.PromoteGroup] = unitDef;
                }
            }
            else
            {
                retval[unitDef.PromoteGroup] = unitDef;
            }
        }

        return retval.Values;
    }

    public IEnumerable<string> GetGroups()
    {
        HashSet<string> retval = new HashSet<string>();
        foreach (UnitDefinitionDO unitDef in UnitDefinitions.Values)
        {
            foreach (string group in unitDef.Groups)
            {
                retval.Add(group);
            }
        }
        // Sorted so the UI gets a stable order; the hash set alone gives none.
        List<string> sortedList = new List<string>(retval);
        sortedList.Sort();

        return sortedList;

    }

    public IEnumerable<string> GetSpecialties()
    {
        HashSet<string> retval = new HashSet<string>();

        foreach (UnitDefinitionDO unitDef in UnitDefinitions.Values)
        {
            foreach (string specialty in unitDef.Specialties)
            {
                retval.Add(specialty);
            }
        }


        List<string> sortedList = new List<string>(retval);
        sortedList.Sort();

        return sortedList;

    }

    // Returns a significantly generous estimation of how big a subcategory might be
    // This method takes each subcategory (eg.    common, fire, warrior) and adds up ALL the unit definitions it contains.
    // Warrior and common don't overlap, but units can be both fire and warrior. :(
    public int GetMaxNumberUnitsInSubcategory()
    {
        // Elements and roles are not keyed
        Dictionary<string, int> specialtyCounter = new Dictionary<string, int>();
        Dictionary<string, int> groupCounter = new Dictionary<string, int>();

        // All other subcategories are
        Dictionary<RarityEnum, int> rarityCounter = new Dictionary<RarityEnum, int>();
        Dictionary<UnitFaction, int> factionCounter = new Dictionary<UnitFaction, int>();

        // Rarity and faction keys are preset so the indexing below never misses; a unit whose
        // rarity or faction falls outside these keys would throw KeyNotFoundException.
        rarityCounter.Add(RarityEnum.Common, 0);
        rarityCounter.Add(RarityEnum.Uncommon, 0);
        rarityCounter.Add(RarityEnum.Rare, 0);
        rarityCounter.Add(RarityEnum.Epic, 0);
        rarityCounter.Add(RarityEnum.Legendary, 0);

        factionCounter.Add(UnitFaction.BLACK, 0);
        factionCounter.Add(UnitFaction.RED, 0);
        factionCounter.Add(UnitFaction.BLUE, 0);
        factionCounter.Add(UnitFaction.WHITE, 0);
        factionCounter.Add(UnitFaction.NONE, 0);


        // Counting only lowest tiers makes each promotion group count once, e.g. a three-tier
        // group adds 1, not 3.
        foreach (UnitDefinitionDO unitDef in this.GetLowestTierForPromotionGroups())
        {
            if (!unitDef.Obtainable)
                continue;

            foreach (string specialty in unitDef.Specialties)
            {
                if (!specialtyCounter.ContainsKey(specialty))
                {
                    specialtyCounter.Add(specialty, 0);
                }

                specialtyCounter[specialty]++;
            }

            foreach (string group in unitDef.Groups)
            {
                if (!groupCounter.ContainsKey(group))
                {
                    groupCounter.Add(group, 0);
                }

                groupCounter[group]++;
            }

            rarityCounter[(RarityEnum)unitDef.Rarity]++;

            // A multi-faction unit adds to every one of its factions, which is part of why the
            // estimate can exceed any real subcategory size.
            foreach (UnitFaction faction in unitDef.Faction.AsList())
            {
                factionCounter[faction]++;
            }
        }

        int max = 0;

        List<int> sizes = new List<int>();
        sizes.AddRange(specialtyCounter.Values);
        sizes.AddRange(groupCounter.Values);
        sizes.AddRange(rarityCounter.Values);
        sizes.AddRange(factionCounter.Values);

        foreach (int size in sizes)
        {
            if (max < size)
                max = size;
        }

        return max;
    }
}
