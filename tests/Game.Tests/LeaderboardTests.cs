using System;
using System.Collections;
using System.IO;
using System.Linq;
using Protos;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The leaderboard popup the main screen's history button opens, from the program's start against
/// the stand-in server on a free local port, tapped as a person would: its claims of ended events'
/// rewards, its missions, its battle history with the replays and revenge.
/// </summary>
[Collection("Engine")]
public class LeaderboardTests : IDisposable
{
	private const float MAX_SECONDS = 120f;
	private const int GOLD = (int)CurrencyEnum.Gold;
	private const int GEMS = (int)CurrencyEnum.Gems;

	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "leaderboard-tests-" + Guid.NewGuid().ToString("N"));
	private GameServer _server;

	public LeaderboardTests()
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
	public void AnEndedEventsEarnedRewardIsClaimedOnceAndLeavesThePvpBadge()
	{
		int gems = Domain.Player.CurrencyOnHand(GEMS);
		Assert.Equal("1", Element("PvpBadgeLabel").label.text);
		OpenPopup();
		Assert.Equal(2, Shown("ClaimButton").Count);

		Tap("ClaimButton");

		Assert.True(EngineHost.RunUntil(() => Domain.Player.CurrencyOnHand(GEMS) == gems + 100, MAX_SECONDS));
		Assert.Null(Find("PvpBadgeLabel"));
		Assert.Single(Shown("ClaimButton"));
		Assert.Equal(1, _server.Calls("PlayerRpc/ClaimGameEventReward"));
	}

	/// <summary>
	/// The tabs lie clear of the list, so the row's claim button takes the tap.
	/// </summary>
	[Fact]
	public void AnAchievedMissionIsClaimedFromItsRowWhileAnUnfinishedOneOffersNoClaim()
	{
		int gold = Domain.Player.CurrencyOnHand(GOLD);
		OpenPopup();
		Tap("MissionsTabButton");
		Assert.Single(Shown("MissionClaimButton"));

		Tap("MissionClaimButton");

		Assert.True(EngineHost.RunUntil(() => Domain.Player.CurrencyOnHand(GOLD) == gold + 100, MAX_SECONDS));
		Assert.Empty(Shown("MissionClaimButton"));
		Assert.Null(Find("LeaderboardMissionBadgeLabel"));
	}

	[Fact]
	public void ABattleFoughtShowsInTheHistoryAboveTheLostDefenceAndReplays()
	{
		Injector.Instance.Get<StateController>().EnterState<BattleMatchmakingScreenState>(new Hashtable { { BattleMatchmakingScreenView.BATTLE_MODE_INFO_KEY, BattleMode.PVP } });
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMatchmakingScreenView>(), MAX_SECONDS));
		Tap("FightButton");
		FinishBattle(() => UIC.IsVisible<BattleResultsPopupView>());
		Injector.Instance.Get<StateController>().EnterState<MainScreenState>();
		Assert.True(EngineHost.RunUntil(() => UIC.GetView<BattleResultsPopupView>() == null && UIC.IsVisible<MainScreenView>(), MAX_SECONDS));
		OpenPopup();
		Tap("HistoryTabButton");
		Assert.Equal(new[] { "HISTORY_ATTACK_WON", "HISTORY_DEFENCE_LOST" }, Shown("DescriptionLabel").Select(l => l.label.text));
		Assert.Equal(new[] { "HISTORY_REPLAY", "HISTORY_REVENGE" }, Shown("BattleButton").Select(b => b.label.text));

		Tap("BattleButton");

		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleScreenView>() && Find("ContinueButton") != null, MAX_SECONDS));
		Assert.Equal(1, _server.Calls("BattleRpc/GetReplay"));
		Assert.Equal(Outcome.WIN, Domain.BattleReplay.Result);
		Tap("ContinueButton");
		Assert.True(EngineHost.RunUntil(() => UIC.GetView<BattleScreenView>() == null && UIC.IsVisible<MainScreenView>(), MAX_SECONDS));
	}

	[Fact]
	public void ALostDefencesRevengeStartsABattleWithItsAttacker()
	{
		OpenPopup();
		Tap("HistoryTabButton");

		Tap("BattleButton");

		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMatchmakingScreenView>(), MAX_SECONDS));
		Assert.Equal(1, _server.Calls("MatchMakingRpc/initiateRevenge"));
		Assert.Equal("Rival", Element("OpponentNameLabel").label.text);
		Assert.Null(Find("NextButton"));
	}

	/// <summary>
	/// With the PVP event ended in a copy of the game data, the top bar shows the trophies; tapped
	/// over the ally popup, they swap it for the leaderboard alone.
	/// </summary>
	[Fact]
	public void TheTrophiesTappedOverAnotherPopupOpenOnlyTheLeaderboard()
	{
		TestGame.Stop(_server, _dataPath);
		_server = TestGame.StartServer(_dataPath, EndThePvpEvent);
		Assert.True(StartGame());
		Tap("BuiAllyButtonElement");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<AllyPopupView>(), MAX_SECONDS));

		Tap("TrophiesButton");

		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<LeaderboardPopupView>(), MAX_SECONDS));
		Assert.Single(UIC.Views(ViewType.Popup));
	}

	/// <summary>
	/// The battle plays to its end, where a tap on the continue button leads on.
	/// </summary>
	private static void FinishBattle(Func<bool> shown)
	{
		Assert.True(EngineHost.RunUntil(() => Find("TapToContinueLabel") != null, MAX_SECONDS));
		Tap("ContinueButton");
		Assert.True(EngineHost.RunUntil(shown, MAX_SECONDS));
	}

	private static void OpenPopup()
	{
		Tap("BuiLeaderboardButtonElement");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<LeaderboardPopupView>(), MAX_SECONDS));
	}
}
