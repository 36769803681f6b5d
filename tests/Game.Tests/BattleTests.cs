using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// A battle the stand-in server fought, played by the battle system on the world scene's combat
/// grid after the program's start: the units go through their states and take the record's damage.
/// </summary>
[Collection("Engine")]
public class BattleTests : IDisposable
{
	/// <summary>
	/// Limit passed to every RunUntil wait here; a wait that reaches it returns false, and the
	/// surrounding Assert.True fails.
	/// </summary>
	private const float MAX_SECONDS = 120f;

	/// <summary>
	/// A fresh GUID folder per test instance keeps one test's saved data from reaching another;
	/// Dispose hands it to TestGame.Stop.
	/// </summary>
	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "battle-tests-" + Guid.NewGuid().ToString("N"));
	private readonly GameServer _server;

	public BattleTests()
	{
		_server = TestGame.StartServer(_dataPath);
	}

	public void Dispose()
	{
		TestGame.Stop(_server, _dataPath);
	}

	[Fact]
	public void ARecordedActionMovesItsUnitThroughItsStatesAndAppliesTheRecordedDamage()
	{
		Domain domain = FightOnTheServer();
		BattleSystem battle = LoadBattle(domain);
		Protos.BattleAction first = domain.BattleResult.Record.Action[0];
		UnitActionsController actor = Controller(first.UnitId);
		UnitStats target = Controller(first.Target[0].TargetUnitId).GetComponent<UnitStats>();
		// Health and position are read before the replay so that afterwards they can be compared
		// with the record's delta and with the unit's return.
		float health = target.Health;
		Vector3 start = actor.StartingPosition;
		List<string> states = new List<string>();

		battle.ReplayBattle(null, scale => { }, () => { });
		// Each poll adds the actor's state only when it differs from the last one added, so the
		// list is the sequence of distinct states seen at poll times. The wait ends on an idle
		// state with at least one earlier entry.
		Assert.True(EngineHost.RunUntil(() =>
		{
			string state = StateOf(actor);
			if (states.Count == 0 || states[states.Count - 1] != state)
			{
				states.Add(state);
			}
			return state == "UCS_Idle" && states.Count > 1;
		}, MAX_SECONDS));

		Assert.Equal(new[] { "UCS_MoveToStageProjectile", "UCS_StageProjectileAbility", "UCS_MoveToStartingPosition", "UCS_Idle" }, states);
		// The record's HealthDelta is added to the health read before the replay, so the target
		// must end exactly where the record says.
		Assert.Equal(health + first.Target[0].HealthDelta, target.Health);
		Assert.Equal(start, actor.transform.position);
	}

	[Fact]
	public void ABattleRecordPlayedToTheEndGivesTheSummarysWinnerAndCounts()
	{
		Domain domain = FightOnTheServer();
		BattleSystem battle = LoadBattle(domain);
		bool finished = false;

		battle.ReplayBattle(null, scale => { }, () => finished = true);
		Assert.True(EngineHost.RunUntil(() => finished, MAX_SECONDS));

		// The stand-in's squad outpowers the opponent, whose units the record strikes down one by one.
		Protos.BattleResult record = domain.BattleResult.Record;
		BattleSystem.BattleSummaryData summary = battle.ComputeBattleSummaryData();
		Assert.True(summary.playerWon);
		// Damage dealt equal to the enemies' summed starting health means every enemy lost all its
		// health, matching zero opponent survivors.
		Assert.Equal(record.EnemyUnit.Sum(unit => unit.Health), summary.playerDamageDealt);
		Assert.Equal(0, summary.opponentDamageDealt);
		Assert.Equal(record.Unit.Sum(unit => unit.Health), summary.playerStartingHealth);
		Assert.Equal(record.Unit.Count, summary.playerSurvivors);
		Assert.Equal(0, summary.opponentSurvivors);
		Assert.Equal(0f, battle.TeamHealthValue.PlayerTwoPercentageHealth);
	}

	/// <summary>
	/// The units of a battle come from the pool, where the last battle's fallen lay dead: an enemy
	/// that fell before strikes in a lost battle, which plays to its end.
	/// </summary>
	[Fact]
	public void ALostBattleAfterAWonOnePlaysToTheEnd()
	{
		Domain domain = FightOnTheServer();
		BattleSystem battle = LoadBattle(domain);
		bool finished = false;
		battle.ReplayBattle(null, scale => { }, () => finished = true);
		Assert.True(EngineHost.RunUntil(() => finished, MAX_SECONDS));
		// Destroying the battle returns its units to the pool, where the next battle's LoadUnits
		// finds the fallen enemy.
		battle.Destroy();

		// The boss squad defends the nexus map's boss node.
		bool fought = false;
		Services.DoPVE(new ServiceActions(() => fought = true, error => { }), new Protos.BattleRequest { SquadIndex = domain.Squads.CurrentSquadIndex, EventId = "nexus-1", TargetId = "nexus-map1", PveNodeStep = 3 });
		Assert.True(EngineHost.RunUntil(() => fought, MAX_SECONDS));
		Assert.Equal(Protos.Outcome.LOSS, domain.BattleResult.Record.Outcome);
		Assert.Equal("loss-offer-1", domain.BattleResult.LossOfferInterstitialId);
		// DoPVE has replaced domain.BattleResult, so this LoadBattle builds from the lost battle's
		// record.
		battle = LoadBattle(domain);
		finished = false;
		battle.ReplayBattle(null, scale => { }, () => finished = true);
		Assert.True(EngineHost.RunUntil(() => finished, MAX_SECONDS));
	}

	/// <summary>
	/// The error callback is empty, so a failed request shows up only as the wait timing out.
	/// </summary>
	private static Domain FightOnTheServer()
	{
		Assert.True(TestGame.StartGame());
		Domain domain = Injector.Instance.Get<Domain>();
		bool fought = false;
		Services.DoBattle(new ServiceActions(() => fought = true, error => { }), new Protos.BattleRequest { SquadIndex = domain.Squads.CurrentSquadIndex });
		Assert.True(EngineHost.RunUntil(() => fought, MAX_SECONDS));
		return domain;
	}

	/// <summary>
	/// LoadUnits reports through its callback; InitializeTeamHealth is called only after that
	/// callback has fired.
	/// </summary>
	private static BattleSystem LoadBattle(Domain domain)
	{
		BattleSystem battle = new BattleSystem(BattleSystem.CreateData(domain.BattleResult.Record, domain.Squads.CurrentSquad, domain.Roster));
		bool loaded = false;
		battle.LoadUnits(WorldSceneSystem.Instance.RosterGrid, () => loaded = true);
		Assert.True(EngineHost.RunUntil(() => loaded, MAX_SECONDS));
		battle.InitializeTeamHealth();
		return battle;
	}

	/// <summary>
	/// First throws when no UnitStats has the uuid, which fails the test.
	/// </summary>
	private static UnitActionsController Controller(string uuid)
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(UnitStats)).Cast<UnitStats>().First(stats => stats.uuid == uuid).GetComponent<UnitActionsController>();
	}

	private static string StateOf(UnitActionsController controller)
	{
		// CurrentState is a non-public field read by reflection; a null state gives "none",
		// otherwise the state's class name, such as "UCS_Idle".
		object state = typeof(UnitControllerFSM).GetField("CurrentState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller);
		return state == null ? "none" : state.GetType().Name;
	}
}
