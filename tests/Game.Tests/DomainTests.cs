using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Protos;
using UnityEngine;
using Xunit;

/// <summary>
/// The domain as the start fills it from the stand-in server on a free local port, and its rules as
/// the services use them, through the program's own injector (BootModule): the refill updaters, the
/// roster and squads from a roster reply, the events and their award brackets from an event reply,
/// the roster's unit filters.
/// </summary>
[Collection("Engine")]
public class DomainTests : IDisposable
{
	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "domain-tests-" + Guid.NewGuid().ToString("N"));
	private readonly GameServer _server;
	private readonly Injector _injector;
	private readonly Domain _domain;

	public DomainTests()
	{
		_server = TestGame.StartServer(_dataPath);
		_injector = new Injector(new BootModule());
		_domain = _injector.Get<Domain>();
	}

	public void Dispose()
	{
		TestGame.Stop(_server, _dataPath);
	}

	// As GetPlayerService: the updaters take the reply's server time and full times, then the
	// clock takes the server time; the value and the countdown follow the server's clock.
	[Fact]
	public void AnUpdaterCountsThePointsStillToComeAndTheSecondsToTheNextOneOnTheServersClock()
	{
		PlayerDO player = _domain.Player;
		player.StaminaMax = 10;
		player.StaminaRegenRate = 300;
		player.EnergyMax = 20;
		player.EnergyRegenRate = 60;
		StaminaUpdater stamina = _injector.Get<StaminaUpdater>();
		EnergyUpdater energy = _injector.Get<EnergyUpdater>();
		const long serverNow = 1000000L;

		stamina.ServerUpdatedValue(serverNow, serverNow + 700);
		energy.ServerUpdatedValue(serverNow, serverNow - 5);
		_injector.Get<TimeInfo>().UpdateServerTimestamp(serverNow);
		EngineHost.RunFrame();

		Assert.Equal(7, player.Stamina);
		Assert.InRange(stamina.SecondsUntilNextRefill(), 99f, 100f);
		Assert.InRange(stamina.SecondsUntilFull(), 699f, 700f);
		Assert.Equal(20, player.Energy);
		Assert.Equal(0f, energy.SecondsUntilNextRefill());
	}

	[Fact]
	public void TheRosterReplyFillsTheRosterAndTheSquadsWithTheUnitsTheRosterHolds()
	{
		GiveRoster();

		Assert.Equal(4, _domain.Roster.NumberOfUnits);
		Assert.Equal(3, _domain.Roster.GetUnitByUuid("u-giant").Level);
		Assert.Equal(2, _domain.Squads.NumberOfUnlockedSquads);
		SquadDO main = _domain.Squads.MainSquad;
		Assert.Equal(3, main.NumberOfUnitsInSquad);
		Assert.Equal("u-red", main.GetUnitAtLocation(1, 0));
		Assert.True(_domain.Squads.IsInAnySquad(_domain.Roster.GetUnitByUuid("u-giant")));
		Assert.False(_domain.Squads.IsInAnySquad(_domain.Roster.GetUnitByUuid("u-new")));
		Assert.True(_domain.Squads.GetSquadAtIndex(1).IsEmpty);
		Assert.Null(_domain.Squads.GetSquadAtIndex(2));
	}

	[Fact]
	public void TheFiltersPickTheirUnitsRarestFirstThenHighestLevelAndNewestByTime()
	{
		GiveRoster();

		Assert.Equal(new[] { "u-giant", "u-new", "u-red", "u-blue" }, Uuids(UnitCategories.ALL_HEROES));
		Assert.Equal(new[] { "u-blue", "u-red", "u-new", "u-giant" }, Uuids(UnitCategories.ALL_HEROES, true));
		Assert.Equal(new[] { "u-new", "u-giant", "u-red", "u-blue" }, Uuids(UnitCategories.NEWEST));
		Assert.Equal(new[] { "u-new", "u-red" }, Uuids(UnitCategories.RED_FACTION));
		Assert.Equal(new[] { "u-giant" }, Uuids(UnitCategories.LARGE_CREATURES));
		Assert.Equal(new[] { "u-blue" }, Uuids(UnitCategories.GEAR_EQUIPPED));
		Assert.Equal(2, _domain.Roster.FindNumberOfUnitsForFilter(UnitCategories.COMMON));

		_domain.Roster.DeleteUnitByUuid("u-red");

		Assert.Equal(new[] { "u-new" }, Uuids(UnitCategories.RED_FACTION));
	}

	// Ranks count from 0; each award's band starts after the one before it.
	[Fact]
	public void AnEventsStatusFollowsTheServersClockAndItsAwardIsTheBracketOfTheRank()
	{
		long now = _domain.DeviceInfo.ServerAdjustedCurrentTime;
		_injector.Get<GetGameEventHelper>().UpdateDomain(new List<PVPEvent>
		{
			Event("past", now - 200, now - 100, 5),
			Event("now", now - 100, now + 100, 0),
			Event("next", now + 100, now + 200, 0),
		});
		GameEventDO past = _domain.GameEvents.GetGameEventUsingId("past");

		Assert.Equal(GameEventDO.EventStatus.EXPIRED, past.Status);
		Assert.Equal(GameEventDO.EventStatus.NOT_STARTED, _domain.GameEvents.GetGameEventUsingId("next").Status);
		Assert.Equal("now", _domain.GameEvents.CurrentActiveEvent.Id);
		Assert.Null(_domain.GameEvents.CurrentActiveEvent.EarnedRankAward);
		Assert.Equal("RANK_10", past.EarnedRankAward.TitleKey);
		Assert.Equal(1, past.EarnedRankAward.HighestRank);
		Assert.Equal("RANK_1", past.HighestRankedAward.TitleKey);
		past.PlayerRank = 50;
		Assert.Null(past.EarnedRankAward);
	}

	// A guild event's rank awards name their top reward as the player's rank awards do, which their
	// rows show.
	[Fact]
	public void AGuildEventsRankAwardsHaveTheTopRewardTheEventNames()
	{
		long now = _domain.DeviceInfo.ServerAdjustedCurrentTime;
		PVPEvent guildEvent = Event("guild", now - 200, now - 100, 0);
		guildEvent.GuildAward.Add(new PVPEventAward { Rank = 0, DisplayItemType = DisplayItemType.DISPLAY_ITEM_TYPE_CURRENCY, DisplayItemId = "4", InventoryDelta = new InventoryDelta { Item = { new InventoryItem { Id = 4, Quantity = 3000 } } } });
		_injector.Get<GetGameEventHelper>().UpdateDomain(new List<PVPEvent> { guildEvent });
		string icon, frame;
		int quantity;

		Assert.True(_domain.GameEvents.GetGameEventUsingId("guild").GuildRankAwards.Single().GetTopRewardAsset(out icon, out quantity, out frame));
		Assert.Equal(3000, quantity);
	}

	/// <summary>
	/// Unit and gear definitions as the game data gives them (units 1 to 4, no gear), then a roster reply: a common red
	/// unit, a common blue one with gear, a rare giant and a newer uncommon red one; squad 0 holds
	/// the first two on the grid and the giant, and names a unit the roster lacks.
	/// </summary>
	private void GiveRoster()
	{
		Define(1, RarityEnum.Common, 4, false);
		Define(2, RarityEnum.Common, 8, false);
		Define(3, RarityEnum.Rare, 1, true);
		Define(4, RarityEnum.Uncommon, 4, false);
		_domain.GearDefinitions.GearDefinitions = new Dictionary<string, GearDefinitionDO>();
		_domain.Squads.SetNumberOfSquadSlots(8);
		GetRosterResponse roster = new GetRosterResponse { SquadSlotsAvailable = 2, Gallery = new Gallery() };
		roster.Unit.Add(new Protos.Unit { Id = "u-red", DefinitionId = 1, Level = 5, CreatedTimeUtc = 200 });
		Protos.Unit blue = new Protos.Unit { Id = "u-blue", DefinitionId = 2, Level = 2, CreatedTimeUtc = 100 };
		blue.Gear.Add(new Protos.Gear { GearId = "g-1", GearDefId = "gear_sword" });
		roster.Unit.Add(blue);
		roster.Unit.Add(new Protos.Unit { Id = "u-giant", DefinitionId = 3, Level = 3, CreatedTimeUtc = 300 });
		roster.Unit.Add(new Protos.Unit { Id = "u-new", DefinitionId = 4, Level = 1, CreatedTimeUtc = 400 });
		Squad squad = new Squad { SquadIndex = 0, GiantUnitId = "u-giant" };
		squad.Cell.Add(new SquadCell { UnitId = "u-blue", X = 0, Y = 0 });
		squad.Cell.Add(new SquadCell { UnitId = "u-red", X = 1, Y = 0 });
		squad.Cell.Add(new SquadCell { UnitId = "u-gone", X = 0, Y = 1 });
		roster.Squad.Add(squad);
		roster.Squad.Add(new Squad { SquadIndex = 1 });

		_injector.Get<GetRosterHelper>().UpdateDomain(new GetRosterRequest(), roster);
	}

	private void Define(int id, RarityEnum rarity, int faction, bool giant)
	{
		_domain.UnitDefinitions.UnitDefinitions[id] = new UnitDefinitionDO
		{
			Id = id,
			Rarity = (int)rarity,
			Faction = new UnitFactionDO(faction),
			Giant = giant,
			Tags = new List<string>(),
			ConsumeProgressionTable = new ConsumeProgressionTableDO(),
		};
	}

	private string[] Uuids(UnitCategories category, bool reverse = false)
	{
		return _domain.Roster.FindUnitsForFilter(category, reverse).Select(unit => unit.UUID).ToArray();
	}

	/// <summary>
	/// Awards for ranks up to 0, 9 and 49 (sent out of order), the player at the given rank.
	/// </summary>
	private static PVPEvent Event(string id, long start, long end, int playerRank)
	{
		PVPEvent pvpEvent = new PVPEvent { Id = id, StartTime = start, EndTime = end, EventType = "PVP_EVENT", PlayerRank = new Rank { Place = playerRank, Size = 100 } };
		foreach (int rank in new[] { 9, 0, 49 })
		{
			pvpEvent.RankedEventAward.Add(new PVPEventAward { Rank = rank, TitleKey = "RANK_" + (rank + 1), InventoryDelta = new InventoryDelta() });
		}
		return pvpEvent;
	}
}
