// Stand-in for the game's server: what consume and fortify give, reckoned from the game data and
// the player's tables the client previews them from.
using System;
using System.Collections.Generic;
using Protos;

/// <summary>
/// The consume worth of seeds, the bonus a child gives in a fortify slot, the child a slot holds
/// once another is slotted, and the gems a removal costs: the sums the consume and fortify screens
/// show, so the reply gives what the screen promised.
/// </summary>
public class HeroReckoning
{
	private const string REMOVE_FORTIFY_COST = "RemoveFortifyGemCostByRarity";
	private const string DEFAULT_ARCHETYPE = "default";

	private readonly GameState _state;

	public HeroReckoning(GameState state)
	{
		_state = state;
	}

	/// <summary>
	/// Each seed is worth its rarity's base worth plus its level's bonus worth (giants have their
	/// own lists), times its worth multiplier, times one plus the player's coefficient for each of
	/// the target's promote group, faction and promotion level it shares; the sum is rounded once.
	/// </summary>
	public int ConsumeXpGain(UnitDef target, List<Unit> seeds)
	{
		PlayerResponse player = _state.Player;
		float gain = 0f;
		foreach (Unit seed in seeds)
		{
			UnitDef def = _state.Def(seed.DefinitionId);
			if (def == null)
			{
				continue;
			}
			float worth = ValueAt(def.Giant ? player.ConsumeXpBaseWorthsGiant : player.ConsumeXpBaseWorthsStandard, def.Rarity - 1)
				+ ValueAt(def.Giant ? player.ConsumeLevelXpBonusWorthsGiant : player.ConsumeLevelXpBonusWorthsStandard, seed.Level - 1);
			if (def.ConsumeXpWorthMultipler > 0f)
			{
				worth *= def.ConsumeXpWorthMultipler;
			}
			float coefficient = 1f;
			coefficient += def.PromoteGroup == target.PromoteGroup ? player.ConsumeSamePromoteGroupBonusCoefficient : 0f;
			coefficient += SharesFaction(def, target) ? player.ConsumeSameFactionBonusCoefficient : 0f;
			coefficient += def.PromotionLevel == target.PromotionLevel ? player.ConsumeSamePromoteLevelBonusCoefficient : 0f;
			gain += worth * coefficient;
		}
		return (int)Math.Round(gain);
	}

	/// <summary>
	/// The parent's stat at its top level times the slot's share and the child's rarity and
	/// promotion bonus, raised by the faction bonus when they share a faction (two giants always
	/// do); each part rounded on its own. Slots take the parent's archetype, else the default one.
	/// </summary>
	public int FortifyBonus(UnitDef parent, UnitDef child, int slotIndex)
	{
		ArchetypeSlot slot = Slot(parent, slotIndex);
		if (child == null || slot == null)
		{
			return 0;
		}
		float maxStat = slot.TargetAttribute == (int)FortifySlotType.Health
			? parent.BaseHealth + (parent.MaxLevel - 1) * parent.LevelChangeHealth
			: parent.BasePower + (parent.MaxLevel - 1) * parent.LevelChangePower;
		int rarity = (int)Math.Round(maxStat * slot.Value * TierBonus(child.Rarity, 0));
		int tier = (int)Math.Round(maxStat * slot.Value * (TierBonus(child.Rarity, child.PromotionLevel) - TierBonus(child.Rarity, 0)));
		float faction = (parent.Giant && child.Giant) || SharesFaction(parent, child) ? 1 + _state.Data.GameData.FortifyData.FactionBonus : 1;
		return rarity + tier + (int)Math.Round((rarity + tier) * (faction - 1));
	}

	/// <summary>
	/// The slot's type: FortifySlotType.Health or Power, 0 for no slot.
	/// </summary>
	public int SlotType(UnitDef parent, int slotIndex)
	{
		ArchetypeSlot slot = Slot(parent, slotIndex);
		return slot == null ? 0 : slot.TargetAttribute;
	}

	/// <summary>
	/// A child of the slotted child's promote group merges with it: the rarer of the two, promoted
	/// (along PromoteTo) one level past their two promotion levels, up to level 4.
	/// </summary>
	public UnitDef Slotted(UnitDef current, UnitDef added)
	{
		if (current == null || current.PromoteGroup != added.PromoteGroup)
		{
			return added;
		}
		int target = Math.Min(Math.Max(added.PromotionLevel + current.PromotionLevel + 1, 1), 4);
		UnitDef merged = added.Rarity > current.Rarity ? added : current;
		for (int level = merged.PromotionLevel; level < target && merged.PromoteTo > 0; level++)
		{
			merged = _state.Def(merged.PromoteTo);
			if (merged == null)
			{
				return added;
			}
		}
		return merged;
	}

	/// <summary>
	/// The gems removing a child of that rarity costs, from the metadata's setting the client's
	/// Config reads.
	/// </summary>
	public int RemoveFortifyCost(UnitDef child)
	{
		ConfigEntry entry = _state.Data.Metadata.Config.Find(c => c.Key == REMOVE_FORTIFY_COST);
		if (entry == null || child == null)
		{
			return 0;
		}
		string[] costs = entry.Value.Trim('[', ']').Split(',');
		return child.Rarity >= 1 && child.Rarity <= costs.Length ? int.Parse(costs[child.Rarity - 1]) : 0;
	}

	private ArchetypeSlot Slot(UnitDef parent, int slotIndex)
	{
		List<ArchetypeDef> archetypes = _state.Data.GameData.Archetype;
		ArchetypeDef archetype = parent == null ? null : archetypes.Find(a => a.Id == parent.Archetype) ?? archetypes.Find(a => a.Id == DEFAULT_ARCHETYPE);
		return archetype == null || slotIndex < 0 || slotIndex >= archetype.Slot.Count ? null : archetype.Slot[slotIndex];
	}

	/// <summary>
	/// Rarities 1 to 5 read their own row, any other the last (mythic).
	/// </summary>
	private float TierBonus(int rarity, int promotionLevel)
	{
		List<FortifyDataRarity> rows = _state.Data.GameData.FortifyData.RarityLevelBonus;
		return rows[rarity >= 1 && rarity <= 5 ? rarity - 1 : 5].TierLevelBonus[promotionLevel];
	}

	/// <summary>
	/// Factions are bit flags (black, white, red, blue).
	/// </summary>
	private static bool SharesFaction(UnitDef a, UnitDef b)
	{
		return (a.Faction & b.Faction & 15) != 0;
	}

	private static int ValueAt(string values, int index)
	{
		string[] parts = values.Split(',');
		return index >= 0 && index < parts.Length ? Convert.ToInt32(parts[index]) : 0;
	}
}
