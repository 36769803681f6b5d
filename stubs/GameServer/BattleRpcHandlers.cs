// Stand-in for the game's server: the battle and map calls (BattleRpc).
using System.Collections.Generic;
using System.Linq;
using Protos;

/// <summary>
/// A battle is won by the side with more power in total: the player's squad sent against the
/// opponent (PVP) or the squad that defends the node (PVE). A win pays the award and moves the
/// map on; each battle is kept for the history and its replay.
/// </summary>
public class BattleRpcHandlers
{
	private const int REVIVE_POTION = (int)CurrencyEnum.Revive_Potion;
	private const int PVP_STAMINA_COST = 1;
	private const string STORE_LINK = "UNIT_STORE";

	private readonly GameState _state;
	private string _lastBattleId;

	public BattleRpcHandlers(GameState state)
	{
		_state = state;
	}

	private PlayerResponse Player
	{
		get { return _state.Player; }
	}

	public BattleResponse DoBattle(BattleRequest request)
	{
		MatchedPlayer opponent = _state.Data.Opponent;
		Player.StaminaFullTime = Spend(Player.StaminaFullTime, Player.StaminaMax, Player.StaminaRegenRate, PVP_STAMINA_COST);
		BattleResult result = Fight(request.SquadIndex, opponent.Squad, opponent.SquadUnit);
		bool won = result.Outcome == Outcome.WIN;
		if (won)
		{
			result.BattleAward.Add(_state.Grant(opponent.GuaranteedAward));
		}
		result.TrophiesDelta = won ? opponent.TrophiesGain : -opponent.TrophiesLoss;
		Player.Trophies += result.TrophiesDelta;
		_state.History.Add(new BattleRecord
		{
			Id = result.Id,
			UnixTime = result.UnixTime,
			Outcome = result.Outcome,
			TargetPlayerId = opponent.Id,
			TargetPlayerFullName = opponent.FullName,
			TargetPlayerAvatarRef = opponent.AvatarRef,
			Initiated = true,
			ReplayAvailable = true
		});
		return Reply(result);
	}

	/// <summary>
	/// A PVP battle in an event: a win also earns the event a banner, which the reply counts as the
	/// battle's change (TrophiesDelta, as the client reads it), and the event's awards that the
	/// player's best (MaxBanners) reaches for the first time.
	/// </summary>
	public BattleResponse DoPVPEvent(BattleRequest request)
	{
		PVPEvent gameEvent = _state.Data.GameEvents.PvpEvent.Find(e => e.Id == request.EventId);
		if (gameEvent == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No event " + request.EventId);
		}
		BattleResponse response = DoBattle(request);
		int banners = response.Result.Outcome == Outcome.WIN ? 1 : 0;
		gameEvent.Banners += banners;
		response.Result.TrophiesDelta = banners;
		int previousMax = gameEvent.MaxBanners;
		gameEvent.MaxBanners = System.Math.Max(previousMax, gameEvent.Banners);
		foreach (PVPEventAward award in gameEvent.EventAward.FindAll(a => a.Banners > previousMax && a.Banners <= gameEvent.MaxBanners))
		{
			_state.Grant(award.InventoryDelta);
		}
		response.Result.PlayerMaxBanners = gameEvent.MaxBanners;
		gameEvent.PlayerRank = gameEvent.PlayerRank ?? new Rank { Place = 1, Size = 1 };
		response.Result.PlayerRank = gameEvent.PlayerRank;
		return response;
	}

	/// <summary>
	/// A battle at a node of the current map (of the event's map when an event is named).
	/// </summary>
	public BattleResponse DoPVE(BattleRequest request)
	{
		NexusMapStatus nexusMap = FindNexusMap(request.EventId, request.TargetId);
		if (nexusMap != null)
		{
			return DoNexus(request, nexusMap);
		}
		MapStatus map = CurrentMap(request.EventId);
		Node node = map.Node.Find(n => n.Step == request.PveNodeStep);
		if (node == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No node " + request.PveNodeStep + " on map " + map.Id);
		}
		SpendEnergy(node, node.Losses);
		PVESquadResponse defenders = _state.Data.NodeSquad;
		BattleResult result = Fight(request.SquadIndex, defenders.Squad, defenders.Unit);
		if (result.Outcome == Outcome.WIN)
		{
			Pay(result, node.Wins == 0 ? node.FirstWinAward : node.DefaultAward);
			node.Wins++;
			// The map moves on to the next node; a finished map stays on its last node, and the
			// player moves on to the next map when the game data holds one.
			if (node.Step == map.CurrentStep && node.Step < map.TotalSteps)
			{
				map.CurrentStep++;
			}
			else if (node.Step == map.TotalSteps && !map.Completed)
			{
				map.Completed = true;
				Player.PlayerPvemapsCompleted++;
				if (Player.PveStatus.MapStatus.Exists(m => m.Step == Player.PveStatus.CurrentMapStep + 1))
				{
					Player.PveStatus.CurrentMapStep++;
				}
			}
		}
		else
		{
			node.Losses++;
		}
		return Reply(result);
	}

	/// <summary>
	/// A battle at a node of a nexus event's map: the first battle starts the run; a win moves the
	/// run on, a loss on a node that costs potions waits for a revive (PayToContinue) or a quit.
	/// The run's loot is held in the map until its last node is won: the player is then given it
	/// and the map starts again, while the reply keeps the inventory from before, as the client
	/// adds that loot itself.
	/// </summary>
	private BattleResponse DoNexus(BattleRequest request, NexusMapStatus map)
	{
		List<Node> nodes = NexusNodes(map.MapId);
		Node node = nodes.Find(n => n.Step == request.PveNodeStep);
		if (node == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No node " + request.PveNodeStep + " on map " + map.MapId);
		}
		NexusNodeStatus status = map.NexusNodeStatus.Find(s => s.NodeStep == node.Step);
		if (status == null)
		{
			status = new NexusNodeStatus { NodeStep = node.Step };
			map.NexusNodeStatus.Add(status);
		}
		SpendEnergy(node, status.Losses);
		PVESquadResponse defenders = Defenders(node);
		BattleResult result = Fight(request.SquadIndex, defenders.Squad, defenders.Unit);
		map.Committed = true;
		if (result.Outcome == Outcome.WIN)
		{
			Pay(result, status.Wins == 0 ? node.FirstWinAward : node.DefaultAward, map);
			status.PreviousWins = status.Wins;
			status.Wins++;
			if (node.Step == map.MapStep && node.Step < nodes.Count)
			{
				map.MapStep++;
			}
			if (node.Step == nodes.Count)
			{
				BattleResponse reply = Reply(result);
				reply.Result.PlayerInventory = (Inventory)new GameSerializer().DeepClone(Player.Inventory);
				_state.Grant(map.DelayedRewards);
				ResetRun(map);
				return reply;
			}
		}
		else
		{
			status.Losses++;
			map.Reset = node.PotionCost > 0;
		}
		return Reply(result);
	}

	/// <summary>
	/// A node's award: its items, units, runes and gear to the player, or held in the nexus run's
	/// loot when one is given, and its experience.
	/// </summary>
	private void Pay(BattleResult result, PVEAward award, NexusMapStatus run = null)
	{
		if (award != null)
		{
			InventoryDelta paid = run == null ? _state.Grant(award.InventoryDelta) : _state.Identify(award.InventoryDelta);
			result.BattleAward.Add(paid);
			if (run != null)
			{
				run.DelayedRewards = run.DelayedRewards ?? new InventoryDelta();
				run.DelayedRewards.Item.AddRange(paid.Item);
				run.DelayedRewards.Unit.AddRange(paid.Unit);
				run.DelayedRewards.Rune.AddRange(paid.Rune);
				run.DelayedRewards.Gear.AddRange(paid.Gear);
			}
			GainXp(award.XpGain);
		}
	}

	/// <summary>
	/// A node's energy cost as the map shows it: a node lost before is free unless it charges on
	/// retry.
	/// </summary>
	private void SpendEnergy(Node node, int losses)
	{
		int cost = node.ChargeOnRetry || losses == 0 ? node.EnergyCost : 0;
		Player.EnergyFullTime = Spend(Player.EnergyFullTime, Player.EnergyMax, Player.EnergyRegenRate, cost);
	}

	/// <summary>
	/// Energy and stamina are kept as the time they are full again, one point coming back each
	/// regen period: spending points puts that time later. Refuses the call when fewer are left.
	/// E.g. max 20, 300 s a point, full in 700 s: 17 left; spending 2 makes it full in 1300 s.
	/// </summary>
	private static long Spend(long fullTime, int max, int regenRate, int cost)
	{
		long now = GameState.Now();
		long full = System.Math.Max(fullTime, now);
		long left = max - (regenRate <= 0 ? 0 : (full - now + regenRate - 1) / regenRate);
		if (left < cost)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "Not enough energy or stamina: " + left + " < " + cost);
		}
		return full + (long)cost * regenRate;
	}

	/// <summary>
	/// Experience won: each time it reaches the next level's mark the player goes up a level, the
	/// mark doubling as on the level-up cheat.
	/// </summary>
	private void GainXp(int xp)
	{
		Player.Xp += xp;
		while (Player.NextLevelXp > 0 && Player.Xp >= Player.NextLevelXp)
		{
			Player.Level++;
			Player.CurrentLevelXp = Player.NextLevelXp;
			Player.NextLevelXp *= 2;
		}
	}

	public BattleHistoryResponse GetHistory(BattleHistoryRequest request)
	{
		BattleHistoryResponse response = new BattleHistoryResponse();
		response.Battle.AddRange(_state.History);
		return response;
	}

	/// <summary>
	/// The battle named, or the last one fought when none is named.
	/// </summary>
	public BattleReplayResponse GetReplay(BattleReplayRequest request)
	{
		BattleReplay replay;
		if (!_state.Replays.TryGetValue(string.IsNullOrEmpty(request.BattleId) ? _lastBattleId ?? "" : request.BattleId, out replay))
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No battle " + request.BattleId);
		}
		return new BattleReplayResponse { BattleReplay = replay };
	}

	public PVEStatusResponse GetPVEStatus(PVEStatusRequest request)
	{
		PVEStatusResponse response = new PVEStatusResponse { CurrentMapStep = Player.PveStatus.CurrentMapStep };
		response.MapStatus.AddRange(Player.PveStatus.MapStatus);
		return response;
	}

	public PVESquadResponse GetSquadForNode(PVESquadRequest request)
	{
		NexusMapStatus nexusMap = FindNexusMap(request.EventId, request.MapId);
		Node node = nexusMap == null ? null : NexusNodes(nexusMap.MapId).Find(n => n.Step == request.Step);
		return node == null ? _state.Data.NodeSquad : Defenders(node);
	}

	/// <summary>
	/// Continuing the map costs the current node's potions.
	/// </summary>
	public PayToContinueResponse PayToContinue(PayToContinueRequest request)
	{
		NexusMapStatus nexusMap = FindNexusMap(request.EventId, request.MapId);
		if (nexusMap != null)
		{
			Node nexusNode = NexusNodes(nexusMap.MapId).Find(n => n.Step == nexusMap.MapStep);
			_state.Take(REVIVE_POTION, nexusNode == null ? 0 : nexusNode.PotionCost);
			nexusMap.Reset = false;
			return new PayToContinueResponse { Inventory = Player.Inventory };
		}
		MapStatus map = FindMap(request.MapId);
		Node node = map.Node.Find(n => n.Step == map.CurrentStep);
		_state.Take(REVIVE_POTION, node == null ? 0 : node.PotionCost);
		return new PayToContinueResponse { Inventory = Player.Inventory };
	}

	public ResetMapProgressResponse ResetMapProgress(ResetMapProgressRequest request)
	{
		NexusMapStatus nexusMap = FindNexusMap(request.EventId, request.MapId);
		if (nexusMap != null)
		{
			ResetRun(nexusMap);
			return new ResetMapProgressResponse();
		}
		MapStatus map = FindMap(request.MapId);
		map.CurrentStep = 1;
		map.Completed = false;
		return new ResetMapProgressResponse();
	}

	/// <summary>
	/// A nexus run ends: not started, back at the first node, with no node statuses or loot.
	/// </summary>
	private static void ResetRun(NexusMapStatus map)
	{
		map.Committed = false;
		map.Reset = false;
		map.MapStep = 1;
		map.NexusNodeStatus.Clear();
		map.DelayedRewards = null;
	}

	private MapStatus CurrentMap(string eventId)
	{
		MapStatus map = string.IsNullOrEmpty(eventId)
			? Player.PveStatus.MapStatus.Find(m => m.Step == Player.PveStatus.CurrentMapStep)
			: Player.PveStatus.MapStatus.Find(m => m.EventId == eventId);
		if (map == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No current map" + (string.IsNullOrEmpty(eventId) ? "" : " for event " + eventId));
		}
		return map;
	}

	/// <summary>
	/// The player's run on that map of the nexus event, or null when the event is no nexus event.
	/// </summary>
	private NexusMapStatus FindNexusMap(string eventId, string mapId)
	{
		NexusMapEvent nexusEvent = string.IsNullOrEmpty(eventId) ? null : Player.NexusMapEvent.Find(e => e.Id == eventId);
		if (nexusEvent == null)
		{
			return null;
		}
		NexusMapStatus map = nexusEvent.NexusMapStatus.Find(m => m.MapId == mapId);
		if (map == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No map " + mapId + " in event " + eventId);
		}
		return map;
	}

	private List<Node> NexusNodes(string mapId)
	{
		PveMap map = _state.Data.GameData.NexusMap.Find(m => m.Id == mapId);
		return map == null ? new List<Node>() : map.Node;
	}

	/// <summary>
	/// The boss squad defends a nexus map's boss node, the node squad every other node.
	/// </summary>
	private PVESquadResponse Defenders(Node node)
	{
		return node.Boss ? _state.Data.BossSquad : _state.Data.NodeSquad;
	}

	private MapStatus FindMap(string mapId)
	{
		MapStatus map = Player.PveStatus.MapStatus.Find(m => m.Id == mapId);
		if (map == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No map " + mapId);
		}
		return map;
	}

	/// <summary>
	/// The squad sent against the enemy: the side with more power in total wins.
	/// </summary>
	private BattleResult Fight(int squadIndex, Squad enemySquad, List<Unit> enemyUnits)
	{
		Squad squad = _state.FindSquad(squadIndex);
		List<Unit> units = _state.SquadUnits(squad);
		BattleResult result = new BattleResult
		{
			Id = _state.NewId("battle"),
			UnixTime = GameState.Now(),
			EnemySquad = enemySquad,
			Outcome = units.Sum(u => u.Power) >= enemyUnits.Sum(u => u.Power) ? Outcome.WIN : Outcome.LOSS,
			OutcomeReason = OutcomeReason.DEATH
		};
		result.Unit.AddRange(units);
		result.EnemyUnit.AddRange(enemyUnits);
		bool won = result.Outcome == Outcome.WIN;
		result.Action.AddRange(Strikes(won ? units : enemyUnits, won ? enemyUnits : units));
		BattleReplay replay = new BattleReplay { AllySquad = squad, EnemySquad = enemySquad, Outcome = result.Outcome, OutcomeReason = result.OutcomeReason };
		replay.AllyUnit.AddRange(units);
		replay.EnemyUnit.AddRange(enemyUnits);
		replay.Action.AddRange(result.Action);
		_state.Replays[result.Id] = replay;
		_lastBattleId = result.Id;
		return result;
	}

	/// <summary>
	/// The battle's record: the winners strike in turn, each the first loser still standing, for
	/// its power (at least 1), until every loser is down.
	/// </summary>
	private static List<BattleAction> Strikes(List<Unit> winners, List<Unit> losers)
	{
		List<BattleAction> actions = new List<BattleAction>();
		Dictionary<string, int> health = losers.ToDictionary(u => u.Id, u => u.Health);
		for (int turn = 0; winners.Count > 0 && health.Values.Any(h => h > 0); turn++)
		{
			Unit striker = winners[turn % winners.Count];
			Unit struck = losers.First(u => health[u.Id] > 0);
			int damage = System.Math.Min(System.Math.Max(striker.Power, 1), health[struck.Id]);
			health[struck.Id] -= damage;
			BattleAction action = new BattleAction { UnitId = striker.Id, AbilityId = "strike" };
			action.Target.Add(new Target { TargetUnitId = struck.Id, HealthDelta = -damage });
			actions.Add(action);
		}
		return actions;
	}

	/// <summary>
	/// The offer after a lost battle: the player's message that links to a store item of the game
	/// data; none when no message does.
	/// </summary>
	private LossOffer LossOffer()
	{
		InterstitialMessage offer = Player.InterstitialMessages.Find(m => m.Link == STORE_LINK && Player.Store.StoreItem.Exists(i => i.Id == m.PackId));
		return offer == null ? null : new LossOffer { InterstitialId = offer.Id };
	}

	/// <summary>
	/// The result with the player as the battle left it.
	/// </summary>
	private BattleResponse Reply(BattleResult result)
	{
		result.PlayerInventory = Player.Inventory;
		result.PlayerLevel = Player.Level;
		result.PlayerXp = Player.Xp;
		result.PlayerCurrentLevelXp = Player.CurrentLevelXp;
		result.PlayerNextLevelXp = Player.NextLevelXp;
		result.PlayerTrophies = Player.Trophies;
		result.EnergyFullTime = Player.EnergyFullTime;
		result.StaminaFullTime = Player.StaminaFullTime;
		result.CurrentServerTime = GameState.Now();
		if (result.Outcome != Outcome.WIN)
		{
			result.LossOffer = LossOffer();
		}
		return new BattleResponse { Result = result };
	}
}
