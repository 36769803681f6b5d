/*
 * Models one fortify slot on a parent unit. It holds the slot definition, the id of the child unit
 * slotted in (null when empty) and a lock flag, and it raises Change when either of the last two
 * is set. Bonus methods resolve the child id through the unit definitions and pass the parent, the
 * child and this slot to the shared calculator, which reads Type and BonusMultiplier back from the
 * slot. FindUnitDefWhenSlotted works out which unit definition a given unit would become once
 * combined with the slotted child.
 */
using UnityEngine;

public class FortifySlotDO : DomainObject, ILoggable
{
    private UnitDefinitionsDO _unitDefs;
    private FortifyBonusCalculatorDO _fortifyCalculator;
    private readonly FortifySlotDefinitionDO _definition;
    private readonly UnitDefinitionDO _parent;
    private int? _childUnitDefId;
    private bool _locked;

    public FortifySlotDO(UnitDefinitionDO parent, FortifySlotDefinitionDO definition, UnitDefinitionsDO unitDefs, FortifyBonusCalculatorDO fortifyCalculator)
    {
        _parent = parent;
        _definition = definition;
        _unitDefs = unitDefs;
        _fortifyCalculator = fortifyCalculator;
    }

    public FortifySlotType Type
    {
        get
        {
            return _definition.Type;
        }
    }

    public float BonusMultiplier
    {
        get
        {
            // The calculator uses the definition's bonus cap as this slot's multiplier.
            return _definition.BonusCap;
        }
    }

    public bool HasChildUnit
    {
        get
        {
            return _childUnitDefId != null;
        }
    }

    /// <summary>
    /// Returns the input unchanged when it is null, when the slot is empty, when the child cannot
    /// be found, or when the child has a different PromoteGroup.
    /// </summary>
    public UnitDefinitionDO FindUnitDefWhenSlotted(UnitDefinitionDO unitDef)
    {
        if (unitDef == null || _childUnitDefId == null)
        {
            return unitDef;
        }
        var childUnitDef = FindChildUnitDef();
        if (childUnitDef == null || childUnitDef.PromoteGroup != unitDef.PromoteGroup)
        {
            return unitDef;
        }
        
        // The promotion levels add up plus one and the result is clamped to 1..4; a unit at 0 with
        // a child at 1 targets level 2.
        var targetPromotionLevel = Mathf.Clamp(unitDef.PromotionLevel + childUnitDef.PromotionLevel + 1, 1, 4);
        // On equal rarity the child's definition is the starting point.
        var highestRarityUnitDef = unitDef.Rarity > childUnitDef.Rarity ? unitDef : childUnitDef;

        // Takes one PromoteTo step for each level between the start definition's promotion level
        // and the target; a PromoteTo of 0 or less keeps the current definition for that step.
        for (var i = highestRarityUnitDef.PromotionLevel; i < targetPromotionLevel; i++)
        {
            if (highestRarityUnitDef.PromoteTo > 0)
            {
                var promoteTo = highestRarityUnitDef.PromoteTo;
                if (!_unitDefs.UnitDefinitions.TryGetValue(promoteTo, out highestRarityUnitDef))
                {
                    this.LogError("Not able to find the promotion unit " + promoteTo + " for unit ID " + _childUnitDefId);
                    // A broken promotion chain logs and falls back to the unmodified input rather
                    // than returning a partial result.
                    return unitDef;
                }
            }
        }

        return highestRarityUnitDef;
    }

    public UnitDefinitionDO FindChildUnitDef()
    {
        if (!HasChildUnit)
        {
            return null;
        }

        var unitDef = _unitDefs.FindUnitDefinition(ChildUnitDefId.Value);
        if (unitDef == null)
        {
            // A dangling id is logged and null is returned, which the bonus methods turn into 0.
            this.LogError("Not able to find the child unit with ID " + _childUnitDefId);
        }
        return unitDef;
    }

    public int? ChildUnitDefId
    {
        get
        {
            return _childUnitDefId;
        }
        set
        {
            _childUnitDefId = value;
            // Change is raised on every assignment, even when the value is the same.
            Change();
        }
    }

    public bool Locked
    {
        get
        {
            return _locked;
        }
        set
        {
            _locked = value;
            Change();
        }
    }

    public int CalculateBonusHealthWithChild(UnitDefinitionDO child)
    {
        // A slot adds to only one stat, so a power slot reports 0 health.
        if (Type != FortifySlotType.Health)
        {
            return 0;
        }
        return _fortifyCalculator.CalculateFortifyBonus(_parent, child, this);
    }

    public int CalculateBonusPowerWithChild(UnitDefinitionDO child)
    {
        if (Type != FortifySlotType.Power)
        {
            return 0;
        }
        return _fortifyCalculator.CalculateFortifyBonus(_parent, child, this);
    }

    public int CalculateCurrentBonusHealth()
    {
        if (!HasChildUnit)
        {
            return 0;
        }
        // If the stored id no longer resolves, the calculator receives null and returns 0.
        return CalculateBonusHealthWithChild(FindChildUnitDef());
    }

    public int CalculateCurrentBonusPower()
    {
        if (!HasChildUnit)
        {
            return 0;
        }
        return CalculateBonusPowerWithChild(FindChildUnitDef());
    }

    /// <summary>
    /// The maximum depends only on the parent and this slot, not on any child.
    /// </summary>
    public int CalculateBonusHealthMax()
    {
        if (Type != FortifySlotType.Health)
        {
            return 0;
        }
        return _fortifyCalculator.CalculateFortifyBonusMax(_parent, this);
    }

    public int CalculateBonusPowerMax()
    {
        if (Type != FortifySlotType.Power)
        {
            return 0;
        }
        return _fortifyCalculator.CalculateFortifyBonusMax(_parent, this);
    }

    public int CalculateTierBonusWithChild(UnitDefinitionDO child)
    {
        if (child == null)
        {
            return 0;
        }
        return _fortifyCalculator.CalculateTierBonus(_parent, child, this);
    }

    public int CalculateTierBonus()
    {
        // Unlike the health and power methods this does not check the slot type; an empty slot
        // yields a null child and therefore 0.
        return CalculateTierBonusWithChild(FindChildUnitDef());
    }

    public int CalculateRarityBonusWithChild(UnitDefinitionDO child)
    {
        if (child == null)
        {
            return 0;
        }
        return _fortifyCalculator.CalculateRarityBonus(_parent, child, this);
    }

    public int CalculateRarityBonus()
    {
        return CalculateRarityBonusWithChild(FindChildUnitDef());
    }

    public int CalculateFactionBonusWithChild(UnitDefinitionDO child)
    {
        if (child == null)
        {
            return 0;
        }
        return _fortifyCalculator.CalculateFactionBonus(_parent, child, this);
    }

    public int CalculateFactionBonus()
    {
        return CalculateFactionBonusWithChild(FindChildUnitDef());
    }
}
