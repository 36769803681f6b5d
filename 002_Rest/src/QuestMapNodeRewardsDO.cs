/*
 * Converts a server InventoryDelta into display data for a quest map node's rewards. Item entries
 * become currency rewards. Units and runes become image names looked up in their definition
 * collections. Unit and rune rarity previews become rarity icons. Subclasses supply the abstract
 * XP, currency and preview members, and can fill their lists through
 * AssignValuesFromInventoryDelta.
 */
using System.Collections.Generic;
using Protos;
using UnityEngine;

public abstract class QuestMapNodeRewardsDO : ILoggable, IQuestMapNodeRewardsDO
{
	public abstract int FindCurrencyRewardsOfType(CurrencyEnum type);

	public abstract int XpGain { get; }

	public abstract IEnumerable<CurrencyRewardDO> CurrencyRewards { get; }

	public abstract IEnumerable<string> UnitRarityPreviews { get; }

    public abstract int NumberOfUnitRarityPreviews { get; }

	public abstract IEnumerable<string> RuneRarityPreviews { get; }

    public abstract int NumberOfRuneRarityPreviews { get; }

	/// <summary>
	/// Appends to the caller's lists and never clears them, so calling it twice with the same lists
	/// duplicates every entry. In each of the units and runes lists, the per-object images come
	/// first and the rarity preview icons follow them.
	/// </summary>
	protected void AssignValuesFromInventoryDelta(InventoryDelta inventoryDelta, List<string> units, List<string> runes, List<CurrencyRewardDO> currency, UnitDefinitionsDO unitDefs, RuneDefinitionsDO runeDefs)
	{
		foreach(InventoryItem inventoryItem in inventoryDelta.Item)
		{
			// Each inventory item becomes its own currency entry keyed by its Id; repeated Ids are
			// not merged.
			currency.Add(new CurrencyRewardDO()
			{
				CurrencyType = inventoryItem.Id,
				Quantity = inventoryItem.Quantity
			});
		}

		units.AddRange(GetUnitPortraits(inventoryDelta.Unit, unitDefs));
		runes.AddRange(GetRuneImages(inventoryDelta.Rune, runeDefs));
		units.AddRange (RarityUtils.GetUnitIconsFromRarityEnum(inventoryDelta.UnitRarityPreview));
		runes.AddRange (RarityUtils.GetRuneIconsFromRarityEnum(inventoryDelta.RuneRarityPreview));
	}

	/// <summary>
	/// A unit whose definition id is not found is logged and skipped, so the result can be shorter
	/// than the input; GetRuneImages below follows the same rule for runes.
	/// </summary>
	IEnumerable<string> GetUnitPortraits (IEnumerable<Unit> units, UnitDefinitionsDO unitDefs)
	{
		List<string> portraits = new List<string>();
		foreach(Unit unit in units)
		{
			UnitDefinitionDO unitDefinitionDO = unitDefs.FindUnitDefinition(unit.DefinitionId);
			if (unitDefinitionDO != null)
			{
				portraits.Add(unitDefinitionDO.ThumbImage);
			}
			else
			{
				this.LogError ("Not able to find the unit def with ID " + unit.DefinitionId);	
			}
		}
		return portraits;
	}

	IEnumerable<string> GetRuneImages (IEnumerable<Rune> runes, RuneDefinitionsDO runeDefs)
	{
		List<string> portraits = new List<string>();
        foreach (Rune rune in runes)
        {
            RuneDefinitionDO runeDefinitionDO = null;
            runeDefs.RuneDefinitions.TryGetValue(rune.RuneDefId, out runeDefinitionDO);

            if (runeDefinitionDO != null)
            {
                portraits.Add(runeDefinitionDO.Icon);
            }
	        else
	        {
		        this.LogError ("Not able to find the rune def with ID " + rune.RuneDefId);	
	        }
        }
		return portraits;
	}
}
