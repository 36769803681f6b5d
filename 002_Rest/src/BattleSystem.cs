using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a battle the server fought from its record. The squads' units stand on the combat grid;
/// each recorded action sends its unit through its states to its targets and back, and applies the
/// health, power and initiative changes and the ailments the record gives when the ability hits.
/// The battle screen reads the teams' health and a summary of the record from it.
/// </summary>
/// <remarks>
/// To play a battle: make a BattleSystem from the record's BattleSystemData (CreateData of the
/// server's result or of a replay), LoadUnits onto the battle scene's combat grid, and hand it to
/// the battle screen under BattleScreenView.BATTLE_SYSTEM_KEY; the screen calls ReplayBattle once
/// it has faded in.
/// </remarks>
public class BattleSystem : ILoggable
{
	private const string BATTLE_REPLAY_CORE_NAME = "BattleReplayCore";
	private const string ANIMATOR_HEALTH = "Health";
	private const string ANIMATOR_DAMAGED = "Damaged";

	/// <summary>
	/// Each side's health, in percent of its health at the start.
	/// </summary>
	public class TeamHealth
	{
		public float PlayerOnePercentageHealth = 100f;
		public float PlayerTwoPercentageHealth = 100f;
	}

	/// <summary>
	/// The record summed up for each side: the damage it dealt to the other side, its health at the
	/// start, its critical hits and hits with the faction advantage, the unit that dealt the most
	/// damage, and its units alive at the end.
	/// </summary>
	public class BattleSummaryData
	{
		public bool playerWon;
		public int playerDamageDealt;
		public int opponentDamageDealt;
		public int playerStartingHealth;
		public int opponentStartingHealth;
		public int playerCritHits;
		public int opponentCritHits;
		public int playerFactionHits;
		public int opponentFactionHits;
		public UnitDO playerMVP;
		public UnitDO opponentMVP;
		public int playerSurvivors;
		public int opponentSurvivors;
	}

	/// <summary>
	/// A unit in the battle, with its health when the battle began.
	/// </summary>
	private class BattleUnit
	{
		public UnitDO Unit;
		public bool Player;
		public GameObject UnitGO;
		public UnitActionsController Controller;
		public UnitStats Stats;
		public UnitResource Resource;
		public int StartingHealth;
		public ResourceCollection Effects;
		public Dictionary<string, Queue<GameObject>> FreeEffects = new Dictionary<string, Queue<GameObject>>();
		public Dictionary<GameObject, string> EffectNames = new Dictionary<GameObject, string>();
	}

	/// <summary>
	/// The screen the battle plays on, from ReplayBattle on.
	/// </summary>
	public BattleScreenView view;

	/// <summary>
	/// The missions the battle's reply updated (as MissionStatus reported them to whoever fetched
	/// the reply), for the results to unlock.
	/// </summary>
	public List<string> UpdatedMissonsIds;

	private BattleSystemData _data;
	private List<BattleUnit> _units = new List<BattleUnit>();
	private TeamHealth _teamHealth = new TeamHealth();
	private float _playerStartHealth;
	private float _opponentStartHealth;

	private BattleReplayCoreCoroutineSurrogate _replayCore;
	private Action _replayFinished;
	private bool _playing = false;
	private bool _actionComplete;
	private HashSet<int> _appliedActions = new HashSet<int>();

	public BattleSystem(BattleSystemData data)
	{
		_data = data;
	}

	/// <summary>
	/// The playback data of a battle the player fought: the player's squad and units from the
	/// roster, the enemy's squad and units, the actions and the outcome from the server's result.
	/// </summary>
	public static BattleSystemData CreateData(Protos.BattleResult result, SquadDO playerSquad, RosterDO roster)
	{
		return CreateData(result.Id, playerSquad.Cells, playerSquad.GiantUnitId, roster.GetUnitByUuid, result.EnemySquad, result.EnemyUnit,
			result.Action, result.Outcome, result.OutcomeReason, result.UnitBattleData);
	}

	/// <summary>
	/// The playback data of a replay: both squads and their units, the actions and the outcome as the
	/// replay gives them.
	/// </summary>
	public static BattleSystemData CreateData(Protos.BattleReplay replay)
	{
		List<UnitDO> allyUnits = replay.AllyUnit.ConvertAll(UnitUtil.CreateUnitDO);
		return CreateData(null, Cells(replay.AllySquad), replay.AllySquad.GiantUnitId, uuid => allyUnits.Find(unit => unit.UUID == uuid),
			replay.EnemySquad, replay.EnemyUnit, replay.Action, replay.Outcome, replay.OutcomeReason, replay.UnitBattleData);
	}

	private static BattleSystemData CreateData(string id, List<SquadCellDO> playerCells, string playerGiantId, BattleSystemData.UnitCellLookup playerLookup,
		Protos.Squad enemySquad, List<Protos.Unit> enemyUnits, List<Protos.BattleAction> actions, Protos.Outcome outcome, Protos.OutcomeReason outcomeReason,
		List<Protos.UnitBattleData> unitBattleData)
	{
		List<UnitDO> enemies = enemyUnits.ConvertAll(UnitUtil.CreateUnitDO);
		BattleSystemData.UnitCellLookup enemyLookup = uuid => enemies.Find(unit => unit.UUID == uuid);
		return new BattleSystemData
		{
			Id = id,
			BattleActions = actions.ConvertAll(action => new BattleActionDO(action)),
			Result = outcome,
			ResultReason = outcomeReason,
			playerSquadCells = playerCells,
			playerGiantUnit = string.IsNullOrEmpty(playerGiantId) ? null : playerLookup(playerGiantId),
			enemySquadCells = Cells(enemySquad),
			enemyGiantUnit = string.IsNullOrEmpty(enemySquad.GiantUnitId) ? null : enemyLookup(enemySquad.GiantUnitId),
			playerUnitLookup = playerLookup,
			enemyUnitLookup = enemyLookup,
			playerUnitBattleDataLookup = uuid => BattleData(unitBattleData, uuid, false),
			enemyUnitBattleDataLookup = uuid => BattleData(unitBattleData, uuid, true),
		};
	}

	private static List<SquadCellDO> Cells(Protos.Squad squad)
	{
		return squad.Cell.ConvertAll(cell => new SquadCellDO { UUID = cell.UnitId, x = cell.X, y = cell.Y });
	}

	/// <summary>
	/// The health and power the server kept for the unit in this battle, if it kept any.
	/// </summary>
	private static UnitBattleDataDO BattleData(List<Protos.UnitBattleData> unitBattleData, string uuid, bool enemy)
	{
		Protos.UnitBattleData battleData = unitBattleData.Find(data => data.Id == uuid && data.Enemy == enemy);
		return battleData != null ? new UnitBattleDataDO(battleData) : null;
	}

	public TeamHealth TeamHealthValue
	{
		get { return _teamHealth; }
	}

	/// <summary>
	/// Loads both squads' units onto the grid's positions (giants onto the giant positions); loaded
	/// is called once all stand there.
	/// </summary>
	public void LoadUnits(CombatGridComponent grid, Action loaded)
	{
		var placements = new List<KeyValuePair<UnitDO, GameObject>>();
		var players = new List<bool>();
		foreach (SquadCellDO cell in _data.playerSquadCells)
		{
			placements.Add(new KeyValuePair<UnitDO, GameObject>(_data.playerUnitLookup(cell.UUID), grid.GetPlayerPos(cell.x, cell.y)));
			players.Add(true);
		}
		if (_data.playerGiantUnit != null)
		{
			placements.Add(new KeyValuePair<UnitDO, GameObject>(_data.playerGiantUnit, grid.PlayerGiantPosition.gameObject));
			players.Add(true);
		}
		foreach (SquadCellDO cell in _data.enemySquadCells)
		{
			placements.Add(new KeyValuePair<UnitDO, GameObject>(_data.enemyUnitLookup(cell.UUID), grid.GetOpponentPos(cell.x, cell.y)));
			players.Add(false);
		}
		if (_data.enemyGiantUnit != null)
		{
			placements.Add(new KeyValuePair<UnitDO, GameObject>(_data.enemyGiantUnit, grid.OpponentGiantPosition.gameObject));
			players.Add(false);
		}

		int pending = placements.Count;
		for (int i = 0; i < placements.Count; i++)
		{
			UnitDO unit = placements[i].Key;
			bool player = players[i];
			new UnitResource(unit.UnitDef, placements[i].Value, (UnitResource resource) =>
			{
				BattleUnit battleUnit = AddBattleUnit(unit, resource.UnitGO, player);
				battleUnit.Resource = resource;
				LoadEffects(battleUnit, () =>
				{
					if (--pending == 0)
					{
						loaded();
					}
				});
			});
		}
	}

	/// <summary>
	/// Puts a unit standing at its place into the battle, with the health and power it fights with:
	/// those the server kept for the battle, else the unit's own.
	/// </summary>
	public void AddUnit(UnitDO unit, GameObject unitGO, bool player)
	{
		AddBattleUnit(unit, unitGO, player);
	}

	private BattleUnit AddBattleUnit(UnitDO unit, GameObject unitGO, bool player)
	{
		BattleUnit battleUnit = new BattleUnit
		{
			Unit = unit,
			Player = player,
			UnitGO = unitGO,
			Controller = unitGO.GetComponent<UnitActionsController>(),
			Stats = unitGO.GetComponent<UnitStats>(),
		};

		UnitBattleDataDO battleData = LookUpBattleData(unit.UUID, player);
		UnitStats stats = battleUnit.Stats;
		stats.uuid = unit.UUID;
		stats.UnitName = unit.UnitDef.DefaultName;
		stats.Team = player ? 0 : 1;
		stats.Faction = unit.UnitDef.Faction;
		stats.IsGiant = unit.UnitDef.Giant;
		stats.FactionFormationBonus = unit.UnitDef.FactionFormationBonus;
		stats.Power = stats.StartPower = battleData != null ? battleData.Power : unit.Power;
		stats.Health = battleData != null ? battleData.Health : unit.Health;
		stats.StartHealth = battleData != null ? battleData.MaxHealth : unit.Health;
		stats.Dead = stats.Health <= 0;
		battleUnit.StartingHealth = (int)stats.Health;

		// The unit may come from a pool, where it started long ago: its place here is where it
		// returns to after each action.
		battleUnit.Controller.InitializeFSM();
		battleUnit.Controller.UnitAnimator.SetFloat(ANIMATOR_HEALTH, stats.PercentageHealth / 100f);

		UnitVFXController vfxController = battleUnit.Controller.vfxController;
		vfxController.SetObjectAllocationMethod(effectName => AllocateEffect(battleUnit, effectName));
		vfxController.SetCleanupCallback(effect => ReleaseEffect(battleUnit, effect));

		_units.Add(battleUnit);
		return battleUnit;
	}

	private UnitBattleDataDO LookUpBattleData(string uuid, bool player)
	{
		BattleSystemData.UnitBattleDataLookup lookup = player ? _data.playerUnitBattleDataLookup : _data.enemyUnitBattleDataLookup;
		if (lookup == null)
		{
			lookup = _data.unitBattleDataLookup;
		}
		return lookup != null ? lookup(uuid) : null;
	}

	/// <summary>
	/// Loads the effects the unit's abilities show, as many copies as its VFX controller lists, so
	/// they can be handed out while the battle plays. A unit whose effects fail plays without them;
	/// loaded is called once either way.
	/// </summary>
	private void LoadEffects(BattleUnit battleUnit, Action loaded)
	{
		List<string> effectNames = battleUnit.Controller.vfxController.GetVFXList();
		if (effectNames.Count == 0)
		{
			loaded();
			return;
		}

		bool failed = false;
		ResourceCache.Instance.GetResources(effectNames, (ResourceCollection effects, List<object> payload) =>
		{
			battleUnit.Effects = effects;
			foreach (string effectName in effectNames)
			{
				if (!battleUnit.FreeEffects.ContainsKey(effectName))
				{
					var free = new Queue<GameObject>();
					foreach (ResourceHandle handle in effects.Get(effectName))
					{
						GameObject effect = handle.Get() as GameObject;
						effect.SetActive(false);
						free.Enqueue(effect);
						battleUnit.EffectNames[effect] = effectName;
					}
					battleUnit.FreeEffects[effectName] = free;
				}
			}
			loaded();
		}, null, (ResourceError error, List<object> payload) =>
		{
			this.LogError("Could not load the effects of " + battleUnit.Unit.UnitDef.DefaultName + ": " + error);
			if (!failed)
			{
				failed = true;
				loaded();
			}
		});
	}

	/// <summary>
	/// A free copy of the effect, or null when all are in use (the VFX controller then skips it).
	/// </summary>
	private GameObject AllocateEffect(BattleUnit battleUnit, string effectName)
	{
		Queue<GameObject> free;
		if (battleUnit.FreeEffects.TryGetValue(effectName, out free) && free.Count > 0)
		{
			return free.Dequeue();
		}
		return null;
	}

	private void ReleaseEffect(BattleUnit battleUnit, GameObject effect)
	{
		effect.SetActive(false);
		battleUnit.FreeEffects[battleUnit.EffectNames[effect]].Enqueue(effect);
	}

	/// <summary>
	/// Takes each side's full health (its units' start health) as its full health bar.
	/// </summary>
	public void InitializeTeamHealth()
	{
		_playerStartHealth = 0f;
		_opponentStartHealth = 0f;
		foreach (BattleUnit battleUnit in _units)
		{
			if (battleUnit.Player)
			{
				_playerStartHealth += battleUnit.Stats.StartHealth;
			}
			else
			{
				_opponentStartHealth += battleUnit.Stats.StartHealth;
			}
		}
		UpdateHealth();
	}

	/// <summary>
	/// Reads each side's health from its units' stats.
	/// </summary>
	public void UpdateHealth()
	{
		float playerHealth = 0f;
		float opponentHealth = 0f;
		foreach (BattleUnit battleUnit in _units)
		{
			float health = Mathf.Max(0f, battleUnit.Stats.Health);
			if (battleUnit.Player)
			{
				playerHealth += health;
			}
			else
			{
				opponentHealth += health;
			}
		}
		_teamHealth.PlayerOnePercentageHealth = _playerStartHealth > 0f ? playerHealth / _playerStartHealth * 100f : 0f;
		_teamHealth.PlayerTwoPercentageHealth = _opponentStartHealth > 0f ? opponentHealth / _opponentStartHealth * 100f : 0f;
	}

	public bool PlayerWon()
	{
		return _data.Result == Protos.Outcome.WIN;
	}

	/// <summary>
	/// Plays the record's actions one after the other at the screen's time scale (the battle asks
	/// for no other through setTimeScaleFactor); replayFinished is called after the last, or once
	/// the battle is stopped.
	/// </summary>
	public void ReplayBattle(BattleScreenView battleView, Action<float> setTimeScaleFactor, Action replayFinished)
	{
		view = battleView;
		_replayFinished = replayFinished;
		_playing = true;

		if (_replayCore == null)
		{
			_replayCore = new GameObject(BATTLE_REPLAY_CORE_NAME).AddComponent<BattleReplayCoreCoroutineSurrogate>();
		}
		_replayCore.StartCoroutine(PlayActions());
	}

	/// <summary>
	/// An action whose unit cannot act (it is gone, dead, or uses no ability on anyone) takes
	/// effect at once; any other sends its unit through its ability and waits for it to be back.
	/// </summary>
	private IEnumerator PlayActions()
	{
		for (int index = 0; index < _data.BattleActions.Count; index++)
		{
			BattleActionDO action = _data.BattleActions[index];
			BattleUnit actor = FindUnit(action.UnitId);
			List<GameObject> targets = new List<GameObject>();
			foreach (Protos.Target target in action.Targets)
			{
				BattleUnit targetUnit = FindUnit(target.TargetUnitId);
				if (targetUnit != null)
				{
					targets.Add(targetUnit.UnitGO);
				}
			}

			if (actor == null || actor.Stats.Dead || string.IsNullOrEmpty(action.AbilityId) || targets.Count == 0)
			{
				ApplyAction(index);
				continue;
			}

			_actionComplete = false;
			actor.Controller.PlayAbility(ActionCompleted, ApplyAction, AbilityHit, index, targets, action.Crit);
			while (!_actionComplete)
			{
				yield return null;
			}
		}

		FinishBattle();
	}

	private void ActionCompleted(int actionIndex)
	{
		_actionComplete = true;
	}

	/// <summary>
	/// Once its ability has hit, the unit goes back to its place.
	/// </summary>
	private void AbilityHit(int actionIndex)
	{
		FindUnit(_data.BattleActions[actionIndex].UnitId).Controller.MoveUnitToStartingPositionEndTurn();
	}

	/// <summary>
	/// Applies the action's changes to its targets once (an ability may report its hit twice).
	/// Ailments go to the targets, or to the acting unit when the action has none.
	/// </summary>
	private void ApplyAction(int actionIndex)
	{
		if (!_appliedActions.Add(actionIndex))
		{
			return;
		}

		BattleActionDO action = _data.BattleActions[actionIndex];
		List<BattleUnit> affected = new List<BattleUnit>();
		foreach (Protos.Target target in action.Targets)
		{
			BattleUnit targetUnit = FindUnit(target.TargetUnitId);
			if (targetUnit == null)
			{
				continue;
			}
			affected.Add(targetUnit);

			UnitStats stats = targetUnit.Stats;
			stats.Health += target.HealthDelta;
			stats.Power += target.PowerDelta;
			stats.CurrentInitiative += target.InitiativeDelta;

			Animator animator = targetUnit.Controller.UnitAnimator;
			animator.SetFloat(ANIMATOR_HEALTH, stats.PercentageHealth / 100f);
			if (target.HealthDelta < 0 && stats.Health > 0)
			{
				animator.SetTrigger(ANIMATOR_DAMAGED);
			}
			if (stats.Health <= 0 && !stats.Dead)
			{
				stats.Dead = true;
				targetUnit.Controller.sfxController.PlayDeathSound();
			}

			ShowEffect(stats.PowerVFX, stats.GetPowerStatus() == UnitStats.BuffState.Buffed);
			ShowEffect(stats.CursePowerVFX, stats.GetPowerStatus() == UnitStats.BuffState.Debuffed);
			ShowEffect(stats.InitVFX, stats.GetInitStatus() != UnitStats.BuffState.Normal);
		}

		if (affected.Count == 0)
		{
			BattleUnit actor = FindUnit(action.UnitId);
			if (actor != null)
			{
				affected.Add(actor);
			}
		}
		foreach (StatusAilments ailment in action.Ailments)
		{
			foreach (BattleUnit battleUnit in affected)
			{
				ApplyAilment(battleUnit, ailment);
			}
		}
	}

	/// <summary>
	/// An odd ailment sets the ailment, the even one after it clears it. A stun shows on the unit;
	/// poison and burning show only through the health they take, which the record gives.
	/// </summary>
	private void ApplyAilment(BattleUnit battleUnit, StatusAilments ailment)
	{
		bool set = ((int)ailment % 2) == 1;
		StatusAilments setAilment = set ? ailment : ailment - 1;
		if (setAilment == StatusAilments.STUNNED)
		{
			battleUnit.Controller.SetStatusState(UnitActionsController.UnitStatus.Stunned, set);
			ShowEffect(battleUnit.Stats.StunnedVFX, set);
		}
	}

	private void ShowEffect(GameObject effect, bool show)
	{
		if (effect != null)
		{
			effect.SetActive(show);
		}
	}

	private BattleUnit FindUnit(string uuid)
	{
		return _units.Find(battleUnit => battleUnit.Unit.UUID == uuid);
	}

	/// <summary>
	/// Skips the rest of the battle: the units stop where they are and go back to their places,
	/// the actions not yet applied take effect, and the battle ends.
	/// </summary>
	public void StopBattle()
	{
		if (!_playing)
		{
			return;
		}

		_replayCore.StopAllCoroutines();
		foreach (BattleUnit battleUnit in _units)
		{
			UnitActionsController controller = battleUnit.Controller;
			controller.StopImmediate();
			controller.transform.position = controller.StartingPosition;
			controller.transform.rotation = controller.StartingOrientation;
			controller.Transition(new UCS_Idle());
		}
		for (int index = 0; index < _data.BattleActions.Count; index++)
		{
			ApplyAction(index);
		}

		FinishBattle();
	}

	private void FinishBattle()
	{
		_playing = false;
		UpdateHealth();
		_replayFinished();
	}

	/// <summary>
	/// Sums up the whole record, whatever part of it has been played.
	/// </summary>
	public BattleSummaryData ComputeBattleSummaryData()
	{
		BattleSummaryData summary = new BattleSummaryData();
		summary.playerWon = PlayerWon();

		Dictionary<BattleUnit, int> health = new Dictionary<BattleUnit, int>();
		Dictionary<BattleUnit, int> damageDealt = new Dictionary<BattleUnit, int>();
		foreach (BattleUnit battleUnit in _units)
		{
			health[battleUnit] = battleUnit.StartingHealth;
			damageDealt[battleUnit] = 0;
			if (battleUnit.Player)
			{
				summary.playerStartingHealth += battleUnit.StartingHealth;
			}
			else
			{
				summary.opponentStartingHealth += battleUnit.StartingHealth;
			}
		}

		foreach (BattleActionDO action in _data.BattleActions)
		{
			BattleUnit actor = FindUnit(action.UnitId);
			bool factionHit = false;
			foreach (Protos.Target target in action.Targets)
			{
				BattleUnit targetUnit = FindUnit(target.TargetUnitId);
				if (targetUnit == null)
				{
					continue;
				}
				health[targetUnit] += target.HealthDelta;

				if (actor != null && actor.Player != targetUnit.Player && target.HealthDelta < 0)
				{
					damageDealt[actor] -= target.HealthDelta;
					factionHit |= actor.Unit.UnitDef.Faction.getFactionAgainst(targetUnit.Unit.UnitDef.Faction) != UnitFaction.NONE;
				}
			}

			if (actor == null)
			{
				continue;
			}
			if (actor.Player)
			{
				summary.playerCritHits += action.Crit ? 1 : 0;
				summary.playerFactionHits += factionHit ? 1 : 0;
			}
			else
			{
				summary.opponentCritHits += action.Crit ? 1 : 0;
				summary.opponentFactionHits += factionHit ? 1 : 0;
			}
		}

		BattleUnit playerMVP = null;
		BattleUnit opponentMVP = null;
		foreach (BattleUnit battleUnit in _units)
		{
			bool survived = health[battleUnit] > 0;
			if (battleUnit.Player)
			{
				summary.playerDamageDealt += damageDealt[battleUnit];
				summary.playerSurvivors += survived ? 1 : 0;
				if (playerMVP == null || damageDealt[battleUnit] > damageDealt[playerMVP])
				{
					playerMVP = battleUnit;
				}
			}
			else
			{
				summary.opponentDamageDealt += damageDealt[battleUnit];
				summary.opponentSurvivors += survived ? 1 : 0;
				if (opponentMVP == null || damageDealt[battleUnit] > damageDealt[opponentMVP])
				{
					opponentMVP = battleUnit;
				}
			}
		}
		summary.playerMVP = playerMVP != null ? playerMVP.Unit : null;
		summary.opponentMVP = opponentMVP != null ? opponentMVP.Unit : null;

		return summary;
	}

	/// <summary>
	/// Ends the units' part in the battle: each is cleaned and handed back to the cache.
	/// </summary>
	public void CleanupUnits()
	{
		foreach (BattleUnit battleUnit in _units)
		{
			battleUnit.Controller.Clean();
			if (battleUnit.Effects != null)
			{
				battleUnit.Effects.ReleaseAll();
			}
			if (battleUnit.Resource != null)
			{
				battleUnit.Resource.Dispose();
			}
		}
		_units.Clear();
	}

	/// <summary>
	/// Releases all the battle holds.
	/// </summary>
	public void Destroy()
	{
		_playing = false;
		if (_replayCore != null)
		{
			_replayCore.StopAllCoroutines();
			UnityEngine.Object.Destroy(_replayCore.gameObject);
			_replayCore = null;
		}
		CleanupUnits();
	}
}
