using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Zeus.UI;
using static TestGame;

/// <summary>
/// The PVE map, matchmaking and the Nexus hub, from the program's start against the stand-in server
/// on a free local port, tapped as a person would.
/// </summary>
[Collection("Engine")]
public class MapTests : IDisposable
{
	private const float MAX_SECONDS = 120f;
	private const int GOLD = (int)CurrencyEnum.Gold;
	private const int GEMS = (int)CurrencyEnum.Gems;
	private const int KEY = (int)CurrencyEnum.Key;

	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "map-tests-" + Guid.NewGuid().ToString("N"));
	private GameServer _server;

	public MapTests()
	{
		_server = TestGame.StartServer(_dataPath);
		Assert.True(StartGame());
	}

	public void Dispose()
	{
		TestGame.Stop(_server, _dataPath);
	}

	private static Domain Domain
	{
		get { return Injector.Instance.Get<Domain>(); }
	}

	[Fact]
	public void APveNodeBattleSendsTheSquadAndItsFirstWinUpdatesTheMapAndPaysItsAward()
	{
		int gold = Domain.Player.CurrencyOnHand(GOLD);
		StateController.Instance.EnterState<BattleMapScreenState>();
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMapScreenView>(), MAX_SECONDS));
		Assert.Equal("MAP_MAP1_NODE_1_NAME", Text("NodeTitleLabel"));
		Tap("AboutCloseButton");

		Tap("BMGoButton");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMatchmakingScreenView>(), MAX_SECONDS));
		Tap("FightButton");

		MapStatusDO map = Domain.PVEStatus.CurrentMap;
		Assert.True(EngineHost.RunUntil(() => map.CurrentNodeStep == 2, MAX_SECONDS));
		Assert.Equal(1, map.GetNodeAtIndex(0).Wins);
		Assert.Equal(gold + 100, Domain.Player.CurrencyOnHand(GOLD));
		Assert.Equal(Domain.Player.EnergyMax - 1, Domain.Player.Energy);
		FinishBattle(() => UIC.IsVisible<PVENodeCompletionScreenView>());
	}

	/// <summary>
	/// The results of a won node offer its PVE buttons and no PVP one (that lies in the container
	/// the results switch off for a campaign battle), and lead back to the map, which opens on the
	/// next node: the step it starts at is passed on as an int.
	/// </summary>
	[Fact]
	public void TheResultsNextQuestButtonReturnsToTheMapOnTheNextNode()
	{
		StateController.Instance.EnterState<BattleMapScreenState>();
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMapScreenView>(), MAX_SECONDS));
		Tap("AboutCloseButton");
		Tap("BMGoButton");
		Tap("FightButton");
		Assert.True(EngineHost.RunUntil(() => Find("TapToContinueLabel") != null, MAX_SECONDS));
		Tap("ContinueButton");
		Tap("WholeScreenButton");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleResultsPopupView>(), MAX_SECONDS));
		Assert.NotNull(Find("mapButton"));
		Assert.Null(Find("pvpContinueButton"));
		Tap("SocialInviteFriendsPopup_CloseButton");

		Tap("pveContinueButton");

		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMapScreenView>() && Find("NodeTitleLabel") != null, MAX_SECONDS));
		Assert.Equal("MAP_MAP1_NODE_2_NAME", Text("NodeTitleLabel"));
	}

	[Fact]
	public void AProvingGroundsBattleAgainstTheMatchedOpponentWinsItsTrophiesAndAward()
	{
		int gold = Domain.Player.CurrencyOnHand(GOLD);
		StateController.Instance.EnterState<BattleMatchmakingScreenState>(new Hashtable { { BattleMatchmakingScreenView.BATTLE_MODE_INFO_KEY, BattleMode.PVP } });
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMatchmakingScreenView>(), MAX_SECONDS));
		Assert.Equal("Rival", Text("OpponentNameLabel"));

		Tap("FightButton");

		Assert.True(EngineHost.RunUntil(() => Domain.Player.Trophies == 10, MAX_SECONDS));
		Assert.Equal(gold + 50, Domain.Player.CurrencyOnHand(GOLD));
		Assert.Equal(Domain.Player.StaminaMax - 1, Domain.Player.Stamina);

		// The results are left by the back key, once the battle screen they cover lets go of input.
		Assert.True(EngineHost.RunUntil(() => Find("TapToContinueLabel") != null, MAX_SECONDS));
		Tap("ContinueButton");
		Tap("SocialInviteFriendsPopup_CloseButton");
		Assert.True(UIC.IsVisible<BattleResultsPopupView>());
		EngineHost.PressKey(KeyCode.Escape);
		Assert.True(EngineHost.RunUntil(() => UIC.GetView<BattleResultsPopupView>() == null && UIC.IsVisible<MainScreenView>(), MAX_SECONDS));
	}

	/// <summary>
	/// The client counts an event battle's banners as the reply's change and lists the awards that
	/// the player's best reaches; the server pays them.
	/// </summary>
	[Fact]
	public void APvpEventWinCountsTheBannerTheServerHoldsAndPaysTheBannerAward()
	{
		int gold = Domain.Player.CurrencyOnHand(GOLD);
		bool fought = false;
		Services.DoPVPEvent(new ServiceActions(() => fought = true, error => { }), new Protos.BattleRequest { SquadIndex = Domain.Squads.CurrentSquadIndex, EventId = "event-1" });
		Assert.True(EngineHost.RunUntil(() => fought, MAX_SECONDS));

		Assert.Equal(1, Domain.GameEvents.GetGameEventUsingId("event-1").Banners);
		Assert.Equal(500, Assert.Single(Domain.BattleResult.EventBannerAchievementAwards).Awards[0].Quantity);
		Assert.Equal(gold + 50 + 500, Domain.Player.CurrencyOnHand(GOLD));
	}

	/// <summary>
	/// The boss won finishes the map: the game data holds no next map, so the map opens again on
	/// its last node.
	/// </summary>
	[Fact]
	public void TheMapOpensOnItsLastNodeOnceItsBossIsWon()
	{
		for (int step = 1; step <= 3; step++)
		{
			bool fought = false;
			Services.DoPVE(new ServiceActions(() => fought = true, error => { }), new Protos.BattleRequest { SquadIndex = Domain.Squads.CurrentSquadIndex, TargetId = "map1", PveNodeStep = step });
			Assert.True(EngineHost.RunUntil(() => fought, MAX_SECONDS));
		}

		StateController.Instance.EnterState<BattleMapScreenState>();
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMapScreenView>() && Find("NodeTitleLabel") != null, MAX_SECONDS));
		Assert.True(Domain.PVEStatus.CurrentMap.Completed);
		Assert.Equal("MAP_MAP1_NODE_3_NAME", Text("NodeTitleLabel"));
	}

	[Fact]
	public void UnlockingANexusEventFromTheHubSpendsItsKeyAndItsMapsFirstBattleStartsTheRun()
	{
		UIC.ShowView<PVEHubPopupView>();
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<PVEHubPopupView>(), MAX_SECONDS));
		EngineHost.RunFor(1f);
		NexusMapEventDO nexus = Domain.NexusMapEventCollection.FindNexusMapEvent("nexus-1");
		Assert.True(nexus.IsLocked);
		Assert.Equal(1, Domain.Player.CurrencyOnHand(KEY));

		Tap("NexusEvent_unlockEventButton");
		Tap("ConfirmButtonYes");

		Assert.True(EngineHost.RunUntil(() => nexus.IsUnlocked, MAX_SECONDS));
		Assert.Equal(0, Domain.Player.CurrencyOnHand(KEY));
		Assert.Null(Find("NexusEvent_unlockEventButton"));

		Tap("NexusEvent_enter");
		Tap("NexusMap_enter");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<NexusScreenView>(), MAX_SECONDS));
		Tap("EnterButton");
		Tap("FightButton");

		NexusMapDO map = nexus.Maps.First();
		Assert.True(EngineHost.RunUntil(() => map.CurrentNodeStep == 2, MAX_SECONDS));
		Assert.True(map.ShouldAppearAsCommitted());
		Assert.Equal(200, map.DelayedRewards.Items[GOLD]);
		FinishBattle(() => UIC.IsVisible<BattleResultsPopupView>());
	}

	/// <summary>
	/// With the boss made weak in a copy of the game data, the map's three nodes are won; the last
	/// results lead to the celebration of the map's gold, gems and revive potion, whose hub button
	/// leads to the PVE hub.
	/// </summary>
	[Fact]
	public void ANexusMapPlayedToItsEndCelebratesItsRewardsAndReturnsToTheHub()
	{
		TestGame.Stop(_server, _dataPath);
		_server = TestGame.StartServer(_dataPath, data => data.Replace("\"DefinitionId\": 3, \"Level\": 1, \"Power\": 100,", "\"DefinitionId\": 3, \"Level\": 1, \"Power\": 1,"));
		Assert.True(StartGame());
		int gold = Domain.Player.CurrencyOnHand(GOLD);
		int gems = Domain.Player.CurrencyOnHand(GEMS);
		EnterTheNexusMapAndWinItsFirstNodes(3);

		Assert.True(EngineHost.RunUntil(() => Find("ReturnToPVEHubButton") != null, MAX_SECONDS));
		Assert.NotNull(Find("ReplayMapButton"));
		Assert.Equal(new[] { "+200", "+20", "+1" }, Shown("CurrencyAmount").Select(l => l.label.text));
		Tap("ReturnToPVEHubButton");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<PVEHubPopupView>(), MAX_SECONDS));
		Assert.Equal(gold + 200, Domain.Player.CurrencyOnHand(GOLD));
		Assert.Equal(gems + 20, Domain.Player.CurrencyOnHand(GEMS));
	}

	/// <summary>
	/// With the PVP event ended in a copy of the game data, no event is running; the main screen's
	/// PVP button still opens the hub, whose proving grounds lead to matchmaking.
	/// </summary>
	[Fact]
	public void WithNoPvpEventRunningThePvpHubOpensAndLeadsToTheProvingGrounds()
	{
		TestGame.Stop(_server, _dataPath);
		_server = TestGame.StartServer(_dataPath, EndThePvpEvent);
		Assert.True(StartGame());
		Assert.Null(Domain.GameEvents.CurrentActiveEvent);

		Tap("BuiPvpButtonElement");

		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<PVPHubPopupView>() && Find("ProvingGroundsButton") != null, MAX_SECONDS));
		Tap("ProvingGroundsButton");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMatchmakingScreenView>(), MAX_SECONDS));
	}

	/// <summary>
	/// The boss of the Nexus map beats the squad; the revive popup's retreat, once confirmed, leaves
	/// the map for the PVE hub and tears the lost battle down.
	/// </summary>
	[Fact]
	public void RetreatingFromTheNexusMapAfterALostBattleTearsTheBattleDown()
	{
		EnterTheNexusMapAndWinItsFirstNodes(2);
		Tap("EnterButton");
		Tap("FightButton");
		Assert.True(EngineHost.RunUntil(() => Find("TapToContinueLabel") != null, MAX_SECONDS));
		Tap("ContinueButton");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<NexusQuitMapPopupView>() && Find("ReviveButton") != null, MAX_SECONDS));
		Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(BattleReplayCoreCoroutineSurrogate)));

		Tap("QuitMapButton");
		Tap("ConfirmYesButton");

		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<PVEHubPopupView>(), MAX_SECONDS));
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(BattleReplayCoreCoroutineSurrogate)));
	}

	/// <summary>
	/// From the PVE hub, unlocks and enters the Nexus map and wins its first nodes, each up to the
	/// results' continue button.
	/// </summary>
	private static void EnterTheNexusMapAndWinItsFirstNodes(int nodes)
	{
		UIC.ShowView<PVEHubPopupView>();
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<PVEHubPopupView>(), MAX_SECONDS));
		EngineHost.RunFor(1f);
		Tap("NexusEvent_unlockEventButton");
		Tap("ConfirmButtonYes");
		Tap("NexusEvent_enter");
		Tap("NexusMap_enter");
		for (int node = 1; node <= nodes; node++)
		{
			Tap("EnterButton");
			Tap("FightButton");
			Assert.True(EngineHost.RunUntil(() => Find("TapToContinueLabel") != null, MAX_SECONDS));
			Tap("ContinueButton");
			if (node == 1)
			{
				Tap("SocialInviteFriendsPopup_CloseButton");
			}
			Tap("pveContinueButton");
		}
	}

	/// <summary>
	/// The battle plays to its summary, where a tap on the continue button leads on: to the results of
	/// a PVP battle, to the node completion screen of a PVE battle. The main screen then closes them
	/// while the top bar they restore is still there.
	/// </summary>
	private static void FinishBattle(Func<bool> shown)
	{
		Assert.True(EngineHost.RunUntil(() => Find("TapToContinueLabel") != null, MAX_SECONDS));
		Tap("ContinueButton");
		Assert.True(EngineHost.RunUntil(shown, MAX_SECONDS));
		StateController.Instance.EnterState<MainScreenState>();
		Assert.True(EngineHost.RunUntil(() => UIC.GetView<BattleResultsPopupView>() == null && UIC.IsVisible<MainScreenView>(), MAX_SECONDS));
	}
}
