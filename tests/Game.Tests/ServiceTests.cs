/*
 * Drives the game's services end to end against a GameServer started on a temporary data path,
 * with the Domain built by an Injector over BootModule. Complete makes one call with callbacks
 * that set flags, then runs engine frames until the completed callback fires. It also checks that
 * exactly one of success or failure was reported. Most tests first run SignInAndLoadPlayer, which
 * loads game data, signs in and loads the player in that order. They then assert on the Domain
 * state the service replies wrote. The "Engine" collection keeps xUnit from running these tests in
 * parallel with the other classes in that collection.
 */
using System;
using System.IO;
using System.Linq;
using Protos;
using UnityEngine;
using Xunit;

/// <summary>
/// The services as their callers call them, through TaskBase and Client, against the stand-in
/// server on a free local port: each one completes with the domain updated from the reply.
/// </summary>
[Collection("Engine")]
public class ServiceTests : IDisposable
{
	/// <summary>
	/// Upper limit on how long one call may take to complete before the test fails.
	/// </summary>
	private const float MAX_SECONDS = 30f;
	/// <summary>
	/// Currency enums are cast to int because CurrencyOnHand takes integer currency ids.
	/// </summary>
	private const int GOLD = (int)CurrencyEnum.Gold;
	private const int REVIVE_POTION = (int)CurrencyEnum.Revive_Potion;

	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own directory and its own
	/// server.
	/// </summary>
	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "service-tests-" + Guid.NewGuid().ToString("N"));
	private readonly GameServer _server;
	private readonly Injector _injector;
	private readonly Domain _domain;

	public ServiceTests()
	{
		_server = TestGame.StartServer(_dataPath);
		_injector = new Injector(new BootModule());
		_domain = _injector.Get<Domain>();
		// The facade the boot loader is injected with.
		_injector.Get<Services>();
	}

	public void Dispose()
	{
		TestGame.Stop(_server, _dataPath);
	}

	/// <summary>
	/// Makes one call as a caller would and runs frames until it completes; returns the message
	/// Failed gave, or null when it succeeded.
	/// </summary>
	private static string Complete(Action<ServiceActions> call)
	{
		bool succeeded = false, completed = false;
		string failure = null;
		// The callbacks are, in order: success, failure with a message, and completion.
		call(new ServiceActions(() => succeeded = true, message => failure = message, () => completed = true));
		// RunUntil returns false when the time limit passes without completion, which fails the
		// test.
		Assert.True(EngineHost.RunUntil(() => completed, MAX_SECONDS));
		// Fails when both or neither of the two were reported, for example a success that also set
		// a failure message.
		Assert.True(succeeded != (failure != null), "succeeded " + succeeded + ", failure " + failure);
		return failure;
	}

	/// <summary>
	/// Loads the game data as the initial load does, signs in as a guest and loads the player as
	/// the main init does.
	/// </summary>
	private void SignInAndLoadPlayer()
	{
		// The order matters: game data first, then guest sign-in, which stores the auth, then the
		// player load.
		Assert.Null(Complete(a => Services.GetGameData(a, new GameDataRequest())));
		Assert.Null(Complete(a => Services.DoAuthGuest(a, new AuthGuestRequest { Uid = "device" })));
		Assert.Null(Complete(a => Services.GetPlayer(a, new PlayerRequest { Combined = true })));
	}

	[Fact]
	public void SignInStoresTheMintedIdAndToken()
	{
		Assert.Null(Complete(a => Services.DoAuthGuest(a, new AuthGuestRequest { Uid = "device", PlayerName = "Guest" })));

		Assert.StartsWith("auth-", _domain.Authentication.AuthId);
		Assert.False(string.IsNullOrEmpty(_domain.Authentication.AuthToken));
	}

	[Fact]
	public void GetPlayerLoadsTheProfileWalletAndRoster()
	{
		SignInAndLoadPlayer();

		Assert.Equal("player-1", _domain.Player.Id);
		Assert.Equal(20000, _domain.Player.CurrencyOnHand(GOLD));
		Assert.Equal(4, _domain.Roster.NumberOfUnits);
	}

	[Fact]
	public void UpdateSquadStoresTheSquadSent()
	{
		SignInAndLoadPlayer();
		UpdateSquadRequest request = new UpdateSquadRequest();
		request.Squad.Add(new Squad { SquadIndex = 0, Cell = { new SquadCell { UnitId = "unit-c", X = 1, Y = 1 } } });

		Assert.Null(Complete(a => Services.UpdateSquad(a, request)));
		// Reloading the player checks what the server stored, not just what the local update
		// wrote.
		Assert.Null(Complete(a => Services.GetPlayer(a, new PlayerRequest { Combined = true })));

		// Single also fails if the squad holds more than the one unit that was sent.
		Assert.Equal("unit-c", _domain.Squads.GetSquadAtIndex(0).UnitUUIDs.Single());
	}

	[Fact]
	public void APVEBattleWonAtTheFirstNodePaysItsAward()
	{
		SignInAndLoadPlayer();

		Assert.Null(Complete(a => Services.DoPVE(a, new BattleRequest { SquadIndex = 0, TargetId = "map1", PveNodeStep = 1 })));

		Assert.Equal(Outcome.WIN, _domain.BattleResult.Result);
		// 20000 starting gold plus 100 from the node's award gives 20100.
		Assert.Equal(20100, _domain.Player.CurrencyOnHand(GOLD));
	}

	[Fact]
	public void BuyingWithSoftCurrencyTakesThePrice()
	{
		SignInAndLoadPlayer();

		Assert.Null(Complete(a => Services.BuyItem(a, new StoreTransactionRequest { ItemId = "item-potion", PaymentCurrency = GOLD })));

		// 20000 minus the potion's price of 500 gives 19500.
		Assert.Equal(19500, _domain.Player.CurrencyOnHand(GOLD));
		Assert.Equal(3, _domain.Player.CurrencyOnHand(REVIVE_POTION));
	}

	[Fact]
	public void CreatingAGuildMakesThePlayerItsLeader()
	{
		SignInAndLoadPlayer();
		// Guild creation goes through a service resolved from the injector rather than a static
		// Services call.
		CreateGuildService service = _injector.Get<CreateGuildService>();

		Assert.Null(Complete(a => service.Call(a, GuildHelper.Build_CreateGuildRequest("Mine", "", "", LanguageType.ENG_US, 0, 1, GuildStatus.OPEN))));

		Assert.Equal("Mine", _domain.Player.Guild.Name);
		// 20000 minus the guild's cost of 10000 leaves 10000.
		Assert.Equal(10000, _domain.Player.CurrencyOnHand(GOLD));
	}

	[Fact]
	public void GetAllyListLoadsTheAllies()
	{
		SignInAndLoadPlayer();

		Assert.Null(Complete(a => Services.GetAllyList(a)));

		Assert.Equal("friend-1", _domain.AllyList.Allies.Single().AllyId);
	}

	[Fact]
	public void GetLeaderboardLoadsItsPlayers()
	{
		SignInAndLoadPlayer();

		Assert.Null(Complete(a => Services.GetLeaderboard(a, new LeaderboardRequest { EventId = string.Empty })));

		Assert.Contains(_domain.Leaderboard.LeaderboardPlayers, p => p.Name == "Rival");
	}

	[Fact]
	public void GetGameEventLoadsTheEvents()
	{
		SignInAndLoadPlayer();

		Assert.Null(Complete(a => Services.GetGameEvent(a)));

		// Assert.Equal on sequences compares order, so the events must come back in exactly this
		// order.
		Assert.Equal(new[] { "event-1", "event-0", "guild-event-0" }, _domain.GameEvents.AllGameEvents.Select(e => e.Id));
	}

	[Fact]
	public void MakeMeRichFillsTheWallet()
	{
		SignInAndLoadPlayer();

		Assert.Null(Complete(a => Services.MakeMeRich(a)));

		Assert.True(_domain.Player.CurrencyOnHand(GOLD) > 20000);
	}

	[Fact]
	public void ARefusedCallIsRetriedThenFailsWithTheServersMessage()
	{
		SignInAndLoadPlayer();

		string failure = Complete(a => Services.BuyItem(a, new StoreTransactionRequest { ItemId = "no-such-item", PaymentCurrency = GOLD }));

		// The server's message names the currency by its int value; the request paid in GOLD.
		Assert.Equal("No offer of no-such-item in currency 4", failure);
		// The first attempt plus every retry reaches the server. For example, with MAX_RETRIES at
		// 3 the server would count 4 calls, and Failed runs only after the last one.
		Assert.Equal(1 + ServiceErrorHandler.MAX_RETRIES, _server.Calls("StoreRpc/BuyItem"));
	}

	[Fact]
	public void ACallMadeWhileOneIsPendingIsDropped()
	{
		SignInAndLoadPlayer();
		int secondCompleted = 0;

		// Complete waits only on the first call's callbacks.
		string failure = Complete(a =>
		{
			Services.GetAllyList(a);
			// The second call passes only a completed callback. It is dropped while the first is
			// pending, so that callback never runs and the server sees a single call.
			Services.GetAllyList(new ServiceActions(completed: () => secondCompleted++));
		});

		Assert.Null(failure);
		Assert.Equal(0, secondCompleted);
		Assert.Equal(1, _server.Calls("AllyListRpc/GetAllyList"));
	}
}
