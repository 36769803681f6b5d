/*
 * Holds a parent unit's live fortify slots, one FortifySlotDO per slot in its table definition,
 * and tracks how many of them are unlocked. Its health and power totals add up the per-slot
 * results.
 */
using System.Collections.Generic;

public class FortifyTableDO : DomainObject
{
    private int _numberOfSlotsUnlocked;
    private readonly List<FortifySlotDO> _slots = new List<FortifySlotDO>();
    private readonly FortifyTableDefinitionDO _table;

    public FortifyTableDO(UnitDefinitionDO parent, FortifyTableDefinitionDO table, UnitDefinitionsDO unitDefs, FortifyBonusCalculatorDO fortifyCalculator)
    {
        _table = table;
        for (var i = 0; i < table.NumberOfSlots; i++)
        {
            // Every slot shares the same parent, unit definitions and calculator.
            _slots.Add(new FortifySlotDO(parent, table.FindSlotAtIndex(i), unitDefs, fortifyCalculator));
        }
    }

    public int NumberOfSlots
    {
        get { return _table.NumberOfSlots; }
    }

    public int NumberOfSlotsUnlocked
    {
        get { return _numberOfSlotsUnlocked; }
    }

    public void SetNumberOfSlotsUnlocked(int numberOfSlotsUnlocked)
    {
        _numberOfSlotsUnlocked = numberOfSlotsUnlocked;
        for (var i = 0; i < _table.NumberOfSlots; i++)
        {
            // Slots at or beyond the count are locked: with 4 slots and a count of 2, slots 0 and
            // 1 unlock and slots 2 and 3 lock. Each assignment raises that slot's Change.
            _slots[i].Locked = i >= numberOfSlotsUnlocked;
        }
    }

    public FortifySlotDO FindSlotAtIndex(int index)
    {
        // An out-of-range index returns null instead of throwing.
        if (index < 0 || index >= _slots.Count)
        {
            return null;
        }
        return _slots[index];
    }

    /// <summary>
    /// Empty slots and power slots each contribute 0 to this sum.
    /// </summary>
    public int CalculateBonusHealth()
    {
        var bonus = 0;
        foreach (var slot in _slots)
        {
            bonus += slot.CalculateCurrentBonusHealth();
        }
        return bonus;
    }

    public int CalculateBonusPower()
    {
        var bonus = 0;
        foreach (var slot in _slots)
        {
            bonus += slot.CalculateCurrentBonusPower();
        }
        return bonus;
    }

    public int CalculateBonusHealthMax()
    {
        var bonus = 0;
        foreach (var slot in _slots)
        {
            bonus += slot.CalculateBonusHealthMax();
        }
        return bonus;
    }

    public int CalculateBonusPowerMax()
    {
        var bonus = 0;
        foreach (var slot in _slots)
        {
            bonus += slot.CalculateBonusPowerMax();
        }
        return bonus;
    }

    public bool HasAnyFortifySlotsWithChildren
    {
        get
        {
            foreach (var slot in _slots)
            {
                if (slot.HasChildUnit)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
