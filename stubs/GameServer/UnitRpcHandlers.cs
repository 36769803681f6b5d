// Stand-in for the game's server: the roster, squad, rune and gear calls (UnitRpc), cheats included.
using System;
using System.Collections.Generic;
using Protos;

/// <summary>
/// Changes the player's units, squads, runes and gear as each call asks and answers with what
/// changed.
/// </summary>
public class UnitRpcHandlers
{
	private const int TOME = (int)CurrencyEnum.Tome;
	private const int GOLD = (int)CurrencyEnum.Gold;
	private const int GEMS = (int)CurrencyEnum.Gems;

	private readonly GameState _state;
	private readonly HeroReckoning _reckoning;

	public UnitRpcHandlers(GameState state)
	{
		_state = state;
		_reckoning = new HeroReckoning(state);
	}

	private PlayerResponse Player
	{
		get { return _state.Player; }
	}

	public GetRosterResponse GetRoster(GetRosterRequest request)
	{
		return _state.Roster();
	}

	/// <summary>
	/// Each squad sent takes the place of the player's squad of its index.
	/// </summary>
	public UpdateSquadResponse UpdateSquad(UpdateSquadRequest request)
	{
		foreach (Squad squad in request.Squad)
		{
			Player.Squad.RemoveAll(s => s.SquadIndex == squad.SquadIndex);
			Player.Squad.Add(squad);
		}
		return new UpdateSquadResponse();
	}

	public GetRunesResponse GetRunes(GetRunesRequest request)
	{
		GetRunesResponse response = new GetRunesResponse();
		response.Rune.AddRange(Player.Rune);
		return response;
	}

	/// <summary>
	/// Cheat: one rune of every definition.
	/// </summary>
	public GetRunesResponse GrantAllRunes(GetRunesRequest request)
	{
		InventoryDelta delta = new InventoryDelta();
		foreach (RuneDef def in _state.Data.GameData.Runes)
		{
			delta.Rune.Add(new Rune { RuneDefId = def.Id, NewlyOwned = true });
		}
		_state.Grant(delta);
		return GetRunes(request);
	}

	/// <summary>
	/// Cheat: one unit of every definition.
	/// </summary>
	public GetRosterResponse GrantAllUnits(GetRosterRequest request)
	{
		InventoryDelta delta = new InventoryDelta();
		foreach (UnitDef def in _state.Data.GameData.Units)
		{
			delta.Unit.Add(new Unit { DefinitionId = def.Id, Level = 1, Power = def.BasePower, Health = def.BaseHealth, CreatedTimeUtc = GameState.Now() });
		}
		_state.Grant(delta);
		return _state.Roster();
	}

	/// <summary>
	/// The squad drops the runes to delete and takes the runes applied, which start running now for
	/// their definition's Duration (minutes).
	/// </summary>
	public ApplyRunesResponse ApplyRunes(ApplyRunesRequest request)
	{
		Squad squad = _state.FindSquad(request.SquadIndex);
		foreach (Rune rune in request.RuneToDelete)
		{
			squad.RuneId.Remove(rune.Id);
		}
		foreach (Rune applied in request.Rune)
		{
			Rune rune = FindRune(applied.Id);
			RuneDef def = _state.Data.GameData.Runes.Find(d => d.Id == rune.RuneDefId);
			rune.ExpireTime = GameState.Now() + (def == null ? 0 : def.Duration * 60);
			squad.RuneId.Add(rune.Id);
		}
		ApplyRunesResponse response = new ApplyRunesResponse();
		response.Rune.AddRange(Player.Rune);
		return response;
	}

	/// <summary>
	/// A piece of the player's gear of the definition the request names (the client sends gear by
	/// its definition id) goes from the player to the unit.
	/// </summary>
	public AssignGearResponse AssignGear(AssignGearRequest request)
	{
		Unit unit = _state.FindUnit(request.UnitId);
		Gear gear = Player.Gear.Find(g => g.GearDefId == request.GearId);
		if (gear == null)
		{
			return new AssignGearResponse { ResponseCode = Protos.GearResponseCode.GRCGEARIDMISSING };
		}
		Player.Gear.Remove(gear);
		unit.Gear.Add(gear);
		return new AssignGearResponse { ResponseCode = Protos.GearResponseCode.GRCSUCCESS, Unit = unit, GearUsed = gear.GearDefId };
	}

	/// <summary>
	/// The seeds leave the roster and their consume worth (as the consume screen reckons it) goes
	/// to the target, whose consume level is then the number of its consume table's thresholds
	/// reached.
	/// </summary>
	public ConsumeUnitsResponse ConsumeUnits(ConsumeUnitsRequest request)
	{
		Unit target = _state.FindUnit(request.TargetId);
		UnitDef targetDef = _state.Def(target.DefinitionId);
		List<Unit> seeds = request.SeedId.ConvertAll(_state.FindUnit);
		target.ConsumeXp += targetDef == null ? 0 : _reckoning.ConsumeXpGain(targetDef, seeds);
		seeds.ForEach(RemoveUnit);
		XpTable levels = targetDef == null ? null : _state.Data.GameData.XpTable.Find(t => t.Name == targetDef.ConsumeLevelTableRef);
		if (levels != null)
		{
			target.ConsumeLevel = levels.Row.FindAll(row => row.Xp <= target.ConsumeXp).Count;
		}
		return new ConsumeUnitsResponse { Unit = target };
	}

	/// <summary>
	/// The input runes make one rune of what the first one crafts to.
	/// </summary>
	public CraftRunesResponse CraftRunes(CraftRunesRequest request)
	{
		if (request.InputRunes.Count == 0)
		{
			return new CraftRunesResponse { ResponseCode = Protos.RuneCraftingResponseCode.RCRCRUNESNOTFOUND };
		}
		Rune first = FindRune(request.InputRunes[0].Id);
		RuneDef def = _state.Data.GameData.Runes.Find(d => d.Id == first.RuneDefId);
		if (def == null || string.IsNullOrEmpty(def.CraftToId))
		{
			return new CraftRunesResponse { ResponseCode = Protos.RuneCraftingResponseCode.RCRCNOUPGRADE };
		}
		foreach (Rune input in request.InputRunes)
		{
			Player.Rune.Remove(FindRune(input.Id));
		}
		InventoryDelta crafted = new InventoryDelta();
		crafted.Rune.Add(new Rune { RuneDefId = def.CraftToId, NewlyOwned = true });
		_state.Grant(crafted);
		CraftRunesResponse response = new CraftRunesResponse { ResponseCode = Protos.RuneCraftingResponseCode.OK, CraftedRuneCount = 1 };
		response.RuneInventory.AddRange(Player.Rune);
		return response;
	}

	/// <summary>
	/// A tome (the one the client takes) turns the unit into the definition it upgrades to, its
	/// stats moved by the difference of the two definitions' base stats.
	/// </summary>
	public EvoUpgradeUnitResponse EvoUpgradeUnit(EvoUpgradeUnitRequest request)
	{
		Unit unit = _state.FindUnit(request.UnitId);
		UnitDef def = _state.Def(unit.DefinitionId);
		int upgrade;
		UnitDef next = def != null && int.TryParse(def.EvoUpgradeId, out upgrade) ? _state.Def(upgrade) : null;
		if (next == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "Unit " + unit.Id + " has no upgrade");
		}
		_state.Take(TOME, 1);
		unit.DefinitionId = next.Id;
		unit.Health += next.BaseHealth - def.BaseHealth;
		unit.Power += next.BasePower - def.BasePower;
		return new EvoUpgradeUnitResponse { Unit = unit };
	}

	/// <summary>
	/// Each slot's unit leaves the roster and fills the parent's slot (merged with the child there
	/// as the fortify screen shows); the parent's stat of the slot's type takes the change in the
	/// slot's bonus.
	/// </summary>
	public FortifyUnitResponse Fortify(FortifyUnitRequest request)
	{
		Unit parent = _state.FindUnit(request.ParentUnitId);
		FortifyUnitResponse response = new FortifyUnitResponse { ParentUnitId = parent.Id };
		foreach (FortifySlotInput input in request.Slot)
		{
			Unit child = _state.FindUnit(input.UnitId);
			UnitDef slotted = _reckoning.Slotted(SlottedDef(parent, input.Index), _state.Def(child.DefinitionId));
			AddFortifyBonus(parent, input.Index, _reckoning.FortifyBonus(_state.Def(parent.DefinitionId), slotted, input.Index));
			parent.FortifySlot.RemoveAll(s => s.Index == input.Index);
			FortifySlot slot = new FortifySlot { Index = input.Index, UnitDefId = slotted.Id.ToString() };
			parent.FortifySlot.Add(slot);
			response.FortifySlot.Add(slot);
			RemoveUnit(child);
		}
		return response;
	}

	/// <summary>
	/// The slot empties for the gems its child's rarity costs, refused when the player has too
	/// few, and the parent loses the slot's bonus.
	/// </summary>
	public RemoveFortifyResponse RemoveFortify(RemoveFortifyRequest request)
	{
		Unit unit = _state.FindUnit(request.UnitId);
		UnitDef child = SlottedDef(unit, request.FortifyIndex);
		if (child == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "Unit " + unit.Id + " has no fortification " + request.FortifyIndex);
		}
		int cost = _reckoning.RemoveFortifyCost(child);
		_state.Take(GEMS, cost);
		AddFortifyBonus(unit, request.FortifyIndex, 0);
		unit.FortifySlot.RemoveAll(s => s.Index == request.FortifyIndex);
		return new RemoveFortifyResponse { Response = _state.Roster(), GemsChange = cost };
	}

	/// <summary>
	/// Cheat: every unit in a squad gains the levels asked for.
	/// </summary>
	public GetRosterResponse IncreaseSquadLevel(IncreaseSquadLevelRequest request)
	{
		foreach (Squad squad in Player.Squad)
		{
			foreach (Unit unit in _state.SquadUnits(squad))
			{
				unit.Level += request.LevelDelta;
			}
		}
		return _state.Roster();
	}

	/// <summary>
	/// Cheat: the squad's units reach their definitions' top level.
	/// </summary>
	public SquadMaxLevelUpResponse SquadMaxLevelUp(SquadMaxLevelUpRequest request)
	{
		foreach (Unit unit in _state.SquadUnits(_state.FindSquad(request.SquadIndex)))
		{
			UnitDef def = _state.Def(unit.DefinitionId);
			unit.Level = def == null ? unit.Level : def.MaxLevel;
		}
		return new SquadMaxLevelUpResponse { Roster = _state.Roster() };
	}

	/// <summary>
	/// Cheat: the units in no squad leave the roster.
	/// </summary>
	public PurgeRosterResponse PurgeRoster(PurgeRosterRequest request)
	{
		HashSet<string> inSquads = new HashSet<string>();
		foreach (Squad squad in Player.Squad)
		{
			squad.Cell.ForEach(cell => inSquads.Add(cell.UnitId));
		}
		Player.Unit.RemoveAll(unit => !inSquads.Contains(unit.Id));
		PurgeRosterResponse response = new PurgeRosterResponse { Roster = _state.Roster() };
		response.Rune.AddRange(Player.Rune);
		return response;
	}

	/// <summary>
	/// A piece of the player's gear of the definition the request names leaves the player for the
	/// gold its rarity is worth.
	/// </summary>
	public SellGearResponse SellGear(SellGearRequest request)
	{
		Gear gear = Player.Gear.Find(g => g.GearDefId == request.GearId);
		if (gear == null)
		{
			return new SellGearResponse { ResponseCode = Protos.GearResponseCode.GRCGEARIDMISSING };
		}
		GearDef def = _state.Data.GameData.Gear.Find(d => d.Id == gear.GearDefId);
		List<int> values = _state.Data.GameData.GearRarityGoldValue;
		// Rarities count from 1 (Common), the values from the first rarity.
		int gold = def != null && def.Rarity >= 1 && def.Rarity <= values.Count ? values[def.Rarity - 1] : 0;
		Player.Gear.Remove(gear);
		_state.Add(GOLD, gold);
		return new SellGearResponse { ResponseCode = Protos.GearResponseCode.GRCSUCCESS, GearSold = gear.GearDefId, AmountGained = gold };
	}

	/// <summary>
	/// The definition of the child in the unit's slot, or null.
	/// </summary>
	private UnitDef SlottedDef(Unit unit, int index)
	{
		FortifySlot slot = unit.FortifySlot.Find(s => s.Index == index);
		int defId;
		return slot != null && int.TryParse(slot.UnitDefId, out defId) ? _state.Def(defId) : null;
	}

	/// <summary>
	/// The unit's stat of the slot's type goes from the slot's present bonus to the new one.
	/// </summary>
	private void AddFortifyBonus(Unit unit, int index, int bonus)
	{
		UnitDef def = _state.Def(unit.DefinitionId);
		int delta = bonus - _reckoning.FortifyBonus(def, SlottedDef(unit, index), index);
		if (_reckoning.SlotType(def, index) == (int)FortifySlotType.Health)
		{
			unit.Health += delta;
		}
		else
		{
			unit.Power += delta;
		}
	}

	private Rune FindRune(string runeId)
	{
		Rune rune = Player.Rune.Find(r => r.Id == runeId);
		if (rune == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No rune " + runeId);
		}
		return rune;
	}

	/// <summary>
	/// Out of the roster and out of every squad.
	/// </summary>
	private void RemoveUnit(Unit unit)
	{
		Player.Unit.Remove(unit);
		foreach (Squad squad in Player.Squad)
		{
			squad.Cell.RemoveAll(cell => cell.UnitId == unit.Id);
		}
	}
}
