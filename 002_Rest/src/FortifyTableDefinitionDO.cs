/*
 * Holds the ordered slot definitions of one fortify archetype, together with the unit definitions
 * and calculator needed to build live tables from it. Each CreateTable call returns a separate
 * FortifyTableDO for the given unit.
 */
using System.Collections.Generic;
using Protos;

public class FortifyTableDefinitionDO : DomainObject
{
    private readonly FortifyBonusCalculatorDO _fortifyCalculator;
    private readonly UnitDefinitionsDO _unitDefs;
    private readonly string _id;
    private readonly List<FortifySlotDefinitionDO> _slots = new List<FortifySlotDefinitionDO>();

    public FortifyTableDefinitionDO(ArchetypeDef archetype, UnitDefinitionsDO unitDefs, FortifyBonusCalculatorDO fortifyCalculator)
    {
        _unitDefs = unitDefs;
        _fortifyCalculator = fortifyCalculator;
        _id = archetype.Id;
        foreach(var slot in archetype.Slot)
        {
            _slots.Add(new FortifySlotDefinitionDO(slot));
        }
    }

    public string Id
    {
        get
        {
            return _id;
        }
    }

    public int NumberOfSlots
    {
        get
        {
            return _slots.Count;
        }
    }

    public FortifySlotDefinitionDO FindSlotAtIndex(int index)
    {
        if (index < 0 || index >= _slots.Count)
        {
            return null;
        }
        return _slots[index];
    }

    public FortifyTableDO CreateTable(UnitDefinitionDO unit)
    {
        // Each call builds fresh slots with no children and no lock state set.
        return new FortifyTableDO(unit, this, _unitDefs, _fortifyCalculator);
    }
}
