/*
 * Tracks the pooled UI elements shown for each fortify slot of a FortifyTableDO and answers
 * queries over them. SetFortifySlots returns the previous elements to the pool through the
 * context, then takes one element per table slot, so list index i is slot i. The other methods
 * walk that list to refresh it, find a slot by index, unit id or screen point, and total the bonus
 * deltas of unconfirmed changes or the removal cost.
 */
using UnityEngine;
using System.Collections.Generic;

public class FortifySlotSmartElementCollection : ILoggable
{
	/// <summary>
	/// Hands out and takes back pooled elements; set it with SetContext before SetFortifySlots
	/// runs, and before Clear runs on a non-empty list.
	/// </summary>
	IFortifySlotSmartElementCollectionContext _context;
	readonly List<FortifySlotSmartElements> _smartElements = new List<FortifySlotSmartElements>();

	public FortifySlotSmartElementCollection()
	{
	}

	public void SetContext(IFortifySlotSmartElementCollectionContext context)
	{
		_context = context;
	}

	public void RefreshUI()
	{
		foreach (FortifySlotSmartElements smartElements in _smartElements)
		{
			if (smartElements == null)
				continue;

			smartElements.RefreshUI();
		}
	}

	public void Clear()
	{
		foreach (FortifySlotSmartElements smartElement in _smartElements)
		{
			if (smartElement == null)
				continue;

			// Each element goes back to the pool before the list is emptied, so none stays listed
			// after it has been released.
			_context.ReleaseSmartElementToPool(smartElement);
		}

		_smartElements.Clear();
	}

	public void SetFortifySlots(FortifyTableDO fortifyTable)
	{
		Clear();

		// A null table leaves the collection empty, with the old elements already released by
		// Clear.
		if (fortifyTable == null)
			return;

		FortifySlotSmartElements smartElements;

		for (int i = 0; i < fortifyTable.NumberOfSlots; i++)
		{
			smartElements = _context.GetSmartElementFromPool();
			smartElements.SetSlotData(fortifyTable.FindSlotAtIndex(i));
			_smartElements.Add(smartElements);
		}
	}

    public bool HasChanged
    {
        get
        {
            foreach (FortifySlotSmartElements element in _smartElements) 
            {
                if (element.HasUnconfirmedChanges == true)
                {
                    return true;
                }
            }
            return false;
        }
    }
    
    /// <summary>
    /// Only changed slots count, each adding its unconfirmed value minus its confirmed one: a slot
    /// going from 100 to 150 adds 50 and one going from 80 to 30 adds -50, for a total of 0.
    /// </summary>
    public int TotalBonusHealthDelta()
    {
        int totalDeltaHealth = 0;
        foreach (FortifySlotSmartElements element in _smartElements)
        {
            if (element == null) 
            {
                continue;
            }
            
            if (element.HasUnconfirmedChanges == true)
            {
                totalDeltaHealth += element.UnconfirmedBonusSlotHealth - element.BonusSlotHealth;
            }
        }
        return totalDeltaHealth;
    }
    
    /// <summary>
    /// Same summing as TotalBonusHealthDelta, applied to the power values.
    /// </summary>
    public int TotalBonusPowerDelta()
    {  
        int totalDeltaPower = 0;
        foreach (FortifySlotSmartElements element in _smartElements)
        {
            if (element == null) 
            {
                continue;
            }
            
            if (element.HasUnconfirmedChanges == true)
            {
                totalDeltaPower += element.UnconfirmedBonusSlotPower - element.BonusSlotPower;
            }
        }
        return totalDeltaPower;
    }
  
	public int Count { get { return _smartElements.Count; } }

	public int FindIndexForSlot(FortifySlotSmartElements slot)
	{
		// Null, or an element not in the list, gives -1.
		if (slot == null)
			return -1;

		return _smartElements.IndexOf(slot);
	}

	public FortifySlotSmartElements FindSLotAtIndex(int index)
	{
		if (index < 0 || index >= _smartElements.Count)
			return null;

		return _smartElements[index];
	}

	public bool HasSlotForUnit(string uuid)
	{
		return FindSlotForUnit(uuid) != null;
	}

	public FortifySlotSmartElements FindSlotForUnit(string uuid)
	{
		if (string.IsNullOrEmpty(uuid))
			return null;

		foreach (FortifySlotSmartElements smartElement in _smartElements)
		{
			if (smartElement == null)
				continue;

			if (smartElement.CurrentChildUnitId == uuid)
			{
				return smartElement;
			}
		}

		return null;
	}

	public FortifySlotSmartElements FindSlotAtScreenLocation(Vector2 dropPoint)
	{
		foreach (FortifySlotSmartElements slotElements in _smartElements)
		{
			if (slotElements.DropLocation.Contains(dropPoint) == true)
			{
				return slotElements;
			}
		}

		return null;
	}
	
	/// <summary>
	/// Unlike FindSlotForUnit, a null or empty uuid is not rejected here and is compared as it is.
	/// </summary>
	public bool CurrentlyInFortifySlot(string uuid)
	{
		foreach (FortifySlotSmartElements element in _smartElements)
		{
			if (element == null)
			{
				continue;
			}
			
			if (element.CurrentChildUnitId == uuid)
			{
				return true;
			}
		}
		
		return false;
	}
	
	public int TotalUnfortificationCost()
	{
		int[] rarityAmounts = Config.Instance.GetRemoveFortifyGemCostByRarity();
		int unfortificationCost = 0;
		foreach (FortifySlotSmartElements element in _smartElements)
		{
			if (element == null)
			{
				continue;
			}
			
			if (element.CurrentChildUnitDef == null)
			{
				continue;
			}
			
			// Rarity is 1-based in this lookup: a child unit of rarity 3 adds rarityAmounts[2].
			// Slots with no child unit add nothing.
			unfortificationCost += rarityAmounts[element.CurrentChildUnitDef.Rarity - 1];
		}
		
		return unfortificationCost;
	}
}
