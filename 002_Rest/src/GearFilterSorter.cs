/*
 * Splits a gear list into per-category lists and caches them. The cache is rebuilt lazily on the
 * first query after RebuildFilteredGear, so later changes to the gear or to OnCheckCanEquip show
 * only after a rebuild call.
 */
using UnityEngine;
using System.Collections.Generic;


public class GearFilterSorter
{
	GearListDO m_gearList;
	CheckCanEquip m_checkCanEquip;
	/// <summary>
	/// Decides whether a piece of gear counts as equippable for the EQUIPPABLE category.
	/// </summary>
	public delegate bool CheckCanEquip(GearDO gear);

	public GearFilterSorter(GearListDO gearList)
	{
		m_gearList = gearList;
	}

	public CheckCanEquip OnCheckCanEquip
	{
		get { return m_checkCanEquip; }
		set { m_checkCanEquip = value; }
	}
	
	public IEnumerable<GearDO> FindGearForFilter(GearCategories category)
	{
		// Returns the cached list itself, not a copy.
		return FilteredGear[category];
	}

	public int CountGearForFilter(GearCategories category)
	{
		return FilteredGear[category].Count;
	}
	
	public void RebuildFilteredGear()
	{
		m_rebuildList = true;
	}


	private Dictionary< GearCategories, List<GearDO> > m_filteredGear = new Dictionary< GearCategories, List<GearDO> >();
	private bool m_rebuildList = true;
	/// <summary>
	/// Rebuilds the list for every enum value in one pass, then serves the cached lists until the
	/// next rebuild request.
	/// </summary>
	private Dictionary< GearCategories, List<GearDO> > FilteredGear
	{
		get
		{
			if (m_rebuildList)
			{
				IEnumerable<GearDO> gearList = m_gearList.GearList;
				foreach (GearCategories category in EnumUtil.GetValues<GearCategories>())
				{
					m_filteredGear[category] = FilterGearList(gearList, category);
				}
				m_rebuildList = false;
			}
			return m_filteredGear;
		}
	}


	List<GearDO> FilterGearList(IEnumerable<GearDO> gearList, GearCategories category)
	{
		List<GearDO> retVal = new List<GearDO>();
		foreach (GearDO gear in gearList)
		{
			if (MatchesFilter(gear, category))
			{
				retVal.Add(gear);
			}
		}
		
		retVal.Sort(SortGear);
		
		return retVal;
	}
	
	
	bool MatchesFilter(GearDO gear, GearCategories category)
	{
		switch (category)
		{
		case GearCategories.ALL_GEAR:
            return true;
		case GearCategories.COMMON:
            return gear.Rarity == RarityEnum.Common;
		case GearCategories.UNCOMMON:
            return gear.Rarity == RarityEnum.Uncommon;
		case GearCategories.RARE:
            return gear.Rarity == RarityEnum.Rare;
		case GearCategories.EPIC:
            return gear.Rarity == RarityEnum.Epic;
		case GearCategories.LEGENDARY:
            return gear.Rarity == RarityEnum.Legendary;
		case GearCategories.MYTHIC:
            return gear.Rarity == RarityEnum.Mythic;
		case GearCategories.EQUIPPABLE:
			// With no delegate set, the equippable category is empty.
			return (m_checkCanEquip != null) && m_checkCanEquip(gear);
		default:
			return false; 
		}
	}
	
	
	int SortGear(GearDO a, GearDO b)
	{
		// Sorts by descending rarity, then by descending definition id: two gear of equal rarity
		// with ids 7 and 3 come out 7 first, then 3.
		int retVal = b.Rarity.CompareTo(a.Rarity);
		return retVal != 0 ? retVal : b.GearDefintion.Id.CompareTo(a.GearDefintion.Id);
	}
}
