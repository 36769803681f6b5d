/*
 * Turns fortify tuning data into integer stat bonuses that a child unit gives to a slot on a
 * parent unit. Populate must run first. It stores one list of bonus fractions per rarity, indexed
 * by promotion level, plus a single faction bonus fraction. Each bonus multiplies the parent's
 * max-level health or power (chosen by slot type) by the slot's multiplier and a fraction from
 * those lists. The total is the rarity part plus the tier part plus the faction part, each rounded
 * to an integer separately.
 */
using Protos;
using System.Collections.Generic;

public class FortifyBonusCalculatorDO : DomainObject
{
    private List<float> _common;
    private List<float> _uncommon;
    private List<float> _rare;
    private List<float> _epic;
    private List<float> _legendary;
    private List<float> _mythic;
    private float _factionBonus;

    public FortifyBonusCalculatorDO()
    {
    }

    /// <summary>
    /// Expects at least six RarityLevelBonus entries, ordered common through mythic; each list is
    /// stored as given and read by promotion level later.
    /// </summary>
    public void Populate(FortifyData data)
    {
        _factionBonus = data.FactionBonus;
        _common = data.RarityLevelBonus[0].TierLevelBonus;
        _uncommon = data.RarityLevelBonus[1].TierLevelBonus;
        _rare = data.RarityLevelBonus[2].TierLevelBonus;
        _epic = data.RarityLevelBonus[3].TierLevelBonus;
        _legendary = data.RarityLevelBonus[4].TierLevelBonus;
        _mythic = data.RarityLevelBonus[5].TierLevelBonus;
    }

    public int CalculateRarityBonus(UnitDefinitionDO parent, UnitDefinitionDO child, FortifySlotDO slot)
    {
        if (child == null)
        {
            return 0;
        }

        var maxStat = GetParentMaxStat(parent, slot);
        // The rarity part always uses the promotion-0 entry of the child's rarity list.
        return UnityEngine.Mathf.RoundToInt(maxStat * slot.BonusMultiplier * FindTierAndRarityBonus(child.Rarity, 0));
    }

    public int CalculateFactionBonus(UnitDefinitionDO parent, UnitDefinitionDO child, FortifySlotDO slot)
    {
        if (child == null)
        {
            return 0;
        }

        var rarityAndTierBonus = CalculateRarityBonus(parent, child, slot) + CalculateTierBonus(parent, child, slot);
        // Multiplier minus one is 0 without a faction match, so the part is 0; with a match it is
        // the rounded rarity+tier sum times the faction bonus, e.g. 50 × 0.2 = 10.
        return UnityEngine.Mathf.RoundToInt(rarityAndTierBonus * (FindFactionBonus(parent, child) - 1));
    }

    public int CalculateTierBonus(UnitDefinitionDO parent, UnitDefinitionDO child, FortifySlotDO slot)
    {
        if (child == null)
        {
            return 0;
        }
        var maxStat = GetParentMaxStat(parent, slot);
        // The tier part is only the gain over promotion 0: maxStat 1000, multiplier 0.1, list
        // [0.2, 0.5], promotion 1 gives 100 × 0.3 = 30.
        return UnityEngine.Mathf.RoundToInt(maxStat * slot.BonusMultiplier * (FindTierAndRarityBonus(child.Rarity, child.PromotionLevel) - FindTierAndRarityBonus(child.Rarity, 0)));
    }

    public int CalculateFortifyBonusMax(UnitDefinitionDO parent, FortifySlotDO slot)
    {
        var maxStat = GetParentMaxStat(parent, slot);
        // Rarity 6 falls through to the mythic list and index 3 is read, so that list needs at
        // least four entries; the faction bonus is always applied and the child plays no part.
        return UnityEngine.Mathf.RoundToInt(maxStat * slot.BonusMultiplier * FindTierAndRarityBonus(6, 3) * (1 + _factionBonus));
    }

    public int CalculateFortifyBonus(UnitDefinitionDO parent, UnitDefinitionDO child, FortifySlotDO slot)
    {
        if (child == null)
        {
            return 0;
        }

        // With the numbers above and a shared faction: rarity 20 + faction 10 + tier 30 = 60.
        return CalculateRarityBonus(parent, child, slot) + CalculateFactionBonus(parent, child, slot) + CalculateTierBonus(parent, child, slot);
    }

    private float GetParentMaxStat(UnitDefinitionDO parent, FortifySlotDO slot)
    {
        return slot.Type == FortifySlotType.Health ? parent.HealthAtMaxLevel : parent.PowerAtMaxLevel;
    }

    private float FindTierAndRarityBonus(int rarity, int promotionLevel)
    {
        List<float> rarities;
        // Rarities 1 to 5 are matched explicitly and any other value, including 0, uses the mythic
        // list; a promotion level outside the chosen list throws.
        if (rarity == 1)
        {
            rarities = _common;
        }
        else if (rarity == 2)
        {
            rarities = _uncommon;
        }
        else if (rarity == 3)
        {
            rarities = _rare;
        }
        else if (rarity == 4)
        {
            rarities = _epic;
        }
        else if (rarity == 5)
        {
            rarities = _legendary;
        }
        else
        {
            rarities = _mythic;
        }

        var bonus = rarities[promotionLevel];
        return bonus;
    }

    private float FindFactionBonus(UnitDefinitionDO parent, UnitDefinitionDO child)
    {
        // Two giant units get the faction bonus even when they share no faction.
        if (parent.Giant && child.Giant)
        {
            return 1 + _factionBonus;
        }

        if (!parent.Faction.SharesAnyFactionWith(child.Faction))
        {
            return 1;
        }

        return 1 + _factionBonus;
    }
}
