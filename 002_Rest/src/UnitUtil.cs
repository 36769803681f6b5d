using System;
using System.Collections.Generic;

/// <summary>
/// Builds units from the server's messages and orders them for display.
/// </summary>
public static class UnitUtil
{
	/// <summary>
	/// The definition id is set first, so the fortify table is built from the unit's own
	/// definition before its slots are filled.
	/// </summary>
	public static UnitDO CreateUnitDO(Protos.Unit protoUnit)
	{
		UnitDO unit = new UnitDO
		{
			UnitDefinitionId = protoUnit.DefinitionId,
			UUID = protoUnit.Id,
			Xp = protoUnit.Xp,
			Level = protoUnit.Level,
			Power = protoUnit.Power,
			Health = protoUnit.Health,
			IsBoss = protoUnit.IsBoss,
			CreatedTimeUtc = protoUnit.CreatedTimeUtc,
			ConsumeXP = protoUnit.ConsumeXp,
			ConsumeLevel = protoUnit.ConsumeLevel,
			CritChance = protoUnit.CritChance,
			GearSlots = GearUtil.CreateGearDO(protoUnit.Gear),
		};
		// A unit whose definition is unknown or has no fortify table has no slots to fill.
		if (unit.UnitDef != null && unit.UnitDef.FortifyDefinitionTable != null)
		{
			unit.FortifyTable.SetNumberOfSlotsUnlocked(protoUnit.FortificationSlotsUnlocked);
			foreach (Protos.FortifySlot slot in protoUnit.FortifySlot)
			{
				int childUnitDefId;
				FortifySlotDO slotDO = unit.FortifyTable.FindSlotAtIndex(slot.Index);
				if (slotDO != null && int.TryParse(slot.UnitDefId, out childUnitDefId))
				{
					slotDO.ChildUnitDefId = childUnitDefId;
				}
			}
		}
		return unit;
	}

	/// <summary>
	/// Groups the units by rarity, rarest first, and within a rarity keeps copies of one unit
	/// together.
	/// </summary>
	public static List<UnitDO> GroupSortHelper(List<UnitDO> units)
	{
		List<UnitDO> sorted = new List<UnitDO>(units);
		sorted.Sort((a, b) =>
		{
			int rarityOrder = b.UnitDef.Rarity.CompareTo(a.UnitDef.Rarity);
			return rarityOrder != 0 ? rarityOrder : a.UnitDefinitionId.CompareTo(b.UnitDefinitionId);
		});
		return sorted;
	}

	/// <summary>
	/// Puts the units the consume and fortify tutorials use into the roster, made on this device
	/// only.
	/// </summary>
	public static void GiveTutorialUnits()
	{
		Domain domain = Injector.Instance.Get<Domain>();
		Config config = Config.Instance;
		int[] unitDefinitionIds =
		{
			config.GetConsumeFtueParentUnitId(), config.GetConsumeFtueChildUnitId(),
			config.GetFortifyFtueParentUnitId(), config.GetFortifyFtueChildUnitId(),
		};
		foreach (int unitDefinitionId in unitDefinitionIds)
		{
			UnitDO unit = new UnitDO
			{
				UnitDefinitionId = unitDefinitionId,
				UUID = Guid.NewGuid().ToString(),
				Level = 1,
				CreatedTimeUtc = domain.DeviceInfo.ServerAdjustedCurrentTime,
				LocallyCreated = true,
			};
			domain.Roster.AddUnit(unit, true);
		}
	}
}
