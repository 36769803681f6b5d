using System.Collections.Generic;
using Protos;

/// <summary>
/// Applies a battle reply to the domain: the player's level, trophies, wallet and timers, the
/// units' new levels, the awards, the node or event progress, and the result the screens after the
/// battle show. A nexus battle's awards go into the map's held-back loot instead of the inventory.
/// </summary>
public class DoBattleHelper : ILoggable
{
	[Inject]
	private Domain _domain;
	[Inject]
	private TimeInfo _timeInfo;
	[Inject]
	private StaminaUpdater _staminaUpdater;
	[Inject]
	private EnergyUpdater _energyUpdater;
	[Inject]
	private MissionsHelper _missionsHelper;

	/// <summary>
	/// Award reasons the server puts on the battle's inventory deltas. A currency reward is listed
	/// under the reason of its delta; the bonus reasons are kept per unit.
	/// </summary>
	private const string REASON_CRIT_BONUS = "CRIT_BONUS";
	private const string REASON_FACTION_BONUS = "FACTION_BONUS";
	private const string REASON_SURVIVOR_BONUS = "SURVIVOR_BONUS";
	private const string REASON_MASTERY_AWARD = "MASTERY_AWARD";
	private const string REASON_COMPLETION_AWARD = "COMPLETION_AWARD";

	public void UpdateDomain(BattleRequest request, BattleResponse response, BattleMode battleMode)
	{
		BattleResult result = response.Result;
		PlayerDO player = _domain.Player;
		if (result.CurrentServerTime != 0)
		{
			_timeInfo.UpdateServerTimestamp(result.CurrentServerTime);
		}

		// The leveling snapshot reads the player and units before they take the new values.
		_domain.SetLevelingDO(CreateLeveling(result));

		player.Level = result.PlayerLevel;
		player.Xp = result.PlayerXp;
		player.LevelMinXp = result.PlayerCurrentLevelXp;
		player.LevelMaxXp = result.PlayerNextLevelXp;
		player.Trophies = result.PlayerTrophies;
		player.TrophyDelta = result.TrophiesDelta;
		if (result.PlayerInventory != null)
		{
			PlayerDO.UpdateWalletFromInventory(player.Wallet, result.PlayerInventory);
			player.WalletChanged();
		}
		_staminaUpdater.ServerUpdatedValue(result.CurrentServerTime, result.StaminaFullTime);
		_energyUpdater.ServerUpdatedValue(result.CurrentServerTime, result.EnergyFullTime);

		foreach (Unit unit in result.Unit)
		{
			UnitDO rosterUnit = _domain.Roster.GetUnitByUuid(unit.Id);
			if (rosterUnit != null)
			{
				rosterUnit.Copy(UnitUtil.CreateUnitDO(unit));
			}
		}

		NexusMapDO nexusMap = battleMode == BattleMode.PVE_NEXUS
			? _domain.NexusMapEventCollection.FindNexusMap(request.EventId, request.TargetId) : null;

		BattleResultDO battleResult = new BattleResultDO
		{
			Id = result.Id,
			Result = result.Outcome,
			ResultReason = result.OutcomeReason,
			Record = result,
			TrophyDelta = result.TrophiesDelta,
			XpRuneBonus = result.XpRuneBonus,
			XpBannerAwardBonus = result.XpBannerAwardBonus,
			TrophyBannerAwardBonus = result.TrophyBannerAwardBonus,
			CanRequestAlly = result.CanRequestAlly,
			RateThisApp = result.RateThisApp,
			BattleTips = result.BattleTip,
			LossOfferInterstitialId = result.LossOffer == null ? null : result.LossOffer.InterstitialId,
			Opponent = CurrentOpponent(),
		};
		foreach (Rune rune in result.Rune)
		{
			battleResult.Runes.Add(RuneUtil.CreateRuneDO(rune));
		}
		foreach (GameChangerEffect effect in result.GameChangerEffect)
		{
			battleResult.GameChangerEffects.Add(new BattleResultGameChangerDO
			{
				Type = effect.Type,
				PlayerIds = effect.PlayerItemTargetId,
				EnemyIds = effect.EnemyItemTargetId,
			});
		}
		AddAwards(battleResult, result.BattleAward, nexusMap);

		_missionsHelper.UpdateMissionsFromProto(result.Achievement);
		foreach (GalleryEntry galleryEntry in result.GalleryEntry)
		{
			UnitDefinitionDO unitDefinition = _domain.UnitDefinitions.FindUnitDefinition(int.Parse(galleryEntry.Id));
			if (unitDefinition != null)
			{
				unitDefinition.ProcessGalleryEntry(galleryEntry, false);
			}
		}

		if (battleMode == BattleMode.PVE || battleMode == BattleMode.PVE_NEXUS)
		{
			MapStatusDO pveMap = nexusMap == null ? _domain.PVEStatus.GetMapById(request.TargetId) ?? _domain.PVEStatus.CurrentMap : null;
			IQuestMapDO map = nexusMap != null ? (IQuestMapDO)nexusMap : pveMap;
			if (request.PveNodeStep < 1 || request.PveNodeStep > map.NodeCount)
			{
				this.LogWarning("Battle was on node " + request.PveNodeStep + ", which map " + map.Id + " does not hold");
			}
			else
			{
				IQuestMapNodeDO node = nexusMap != null ? nexusMap.GetNodeAtIndex(request.PveNodeStep - 1) : pveMap.GetNodeAtIndex(request.PveNodeStep - 1);
				UpdateNode(map, node, result.Outcome, nexusMap);
			}
		}
		else if (battleMode == BattleMode.PVP_EVENT)
		{
			UpdateEvent(_domain.GameEvents.GetGameEventUsingId(request.EventId), result, battleResult);
		}

		_domain.SetBattleResultDO(battleResult);
	}

	/// <summary>
	/// Keeps a fetched replay with its outcome and plays it.
	/// </summary>
	public void UpdateReplayDomain(BattleReplayRequest request, BattleReplayResponse response)
	{
		_domain.BattleReplay.Result = response.BattleReplay.Outcome;
		_domain.BattleReplay.ResultReason = response.BattleReplay.OutcomeReason;
		_domain.BattleReplay.Replay = response.BattleReplay;
		UIC.ShowView<BattleReplayScreenView>();
	}

	private LevelingDO CreateLeveling(BattleResult result)
	{
		PlayerDO player = _domain.Player;
		LevelingDO leveling = new LevelingDO
		{
			PlayerXpPre = player.Xp,
			PlayerLevelPre = player.Level,
			PlayerEnergyMaxPre = player.EnergyMax,
			PlayerStaminaMaxPre = player.StaminaMax,
			PlayerXpPost = result.PlayerXp,
			PlayerLevelPost = result.PlayerLevel,
		};
		foreach (Unit unit in result.Unit)
		{
			UnitDO rosterUnit = _domain.Roster.GetUnitByUuid(unit.Id);
			if (rosterUnit == null)
			{
				continue;
			}
			leveling.Units.Add(new UnitLevelingDO
			{
				id = unit.Id,
				pre = new UnitLevelingStatsDO { unitDef = rosterUnit.UnitDef, definition_id = rosterUnit.UnitDefinitionId, xp = rosterUnit.Xp, level = rosterUnit.Level, power = rosterUnit.Power, health = rosterUnit.Health },
				post = new UnitLevelingStatsDO { unitDef = rosterUnit.UnitDef, definition_id = unit.DefinitionId, xp = unit.Xp, level = unit.Level, power = unit.Power, health = unit.Health },
			});
		}
		return leveling;
	}

	/// <summary>
	/// The opponent chosen in matchmaking, or an empty one when there is none.
	/// </summary>
	private OpponentsDO CurrentOpponent()
	{
		MatchmakingDO matchmaking = _domain.Matchmaking;
		int index = _domain.CurrentPVPOpponent.MatchmakingOpponentsIndex;
		OpponentsDO opponent = index >= 0 && index < matchmaking.Opponents.Count ? matchmaking.Opponents[index] : new OpponentsDO();
		opponent.CurrencyRewards = new List<CurrencyRewardDO>();
		opponent.CritRewards = new Dictionary<string, CurrencyRewardDO>();
		opponent.OpposingFactionRewards = new Dictionary<string, CurrencyRewardDO>();
		opponent.SurvivingUnitRewards = new List<CurrencyRewardDO>();
		opponent.ContainsMasteryReward = false;
		opponent.ContainsCompletionReward = false;
		return opponent;
	}

	private void AddAwards(BattleResultDO battleResult, List<InventoryDelta> awards, NexusMapDO nexusMap)
	{
		OpponentsDO opponent = battleResult.Opponent;
		foreach (InventoryDelta award in awards)
		{
			foreach (InventoryItem item in award.Item)
			{
				CurrencyRewardDO reward = new CurrencyRewardDO { CurrencyType = item.Id, Quantity = item.Quantity };
				switch (award.Reason)
				{
					case REASON_CRIT_BONUS:
						opponent.CritRewards[award.UnitId] = reward;
						break;
					case REASON_FACTION_BONUS:
						opponent.OpposingFactionRewards[award.UnitId] = reward;
						break;
					case REASON_SURVIVOR_BONUS:
						opponent.SurvivingUnitRewards.Add(reward);
						break;
					default:
						reward.RewardReason = EnumUtil.Parse(award.Reason, CurrencyRewardDO.RewardReasonCode.BATTLE_AWARD);
						opponent.CurrencyRewards.Add(reward);
						break;
				}
			}
			opponent.ContainsMasteryReward |= award.Reason == REASON_MASTERY_AWARD;
			opponent.ContainsCompletionReward |= award.Reason == REASON_COMPLETION_AWARD;

			foreach (Unit unit in award.Unit)
			{
				UnitDO unitDO = UnitUtil.CreateUnitDO(unit);
				battleResult.UnitRewards.Add(unitDO);
				if (nexusMap == null)
				{
					_domain.Roster.AddUnit(unitDO, true);
				}
			}
			foreach (Rune rune in award.Rune)
			{
				RuneDO runeDO = RuneUtil.CreateRuneDO(rune);
				battleResult.RuneRewards.Add(runeDO);
				if (nexusMap == null)
				{
					_domain.Runes.AddRune(runeDO);
				}
			}
			foreach (Gear gear in award.Gear)
			{
				GearDO gearDO = GearUtil.CreateGearDO(gear);
				battleResult.GearRewards.Add(gearDO);
				if (nexusMap == null)
				{
					_domain.GearList.AddGear(gearDO);
				}
			}
			if (nexusMap != null)
			{
				nexusMap.DelayedRewards.AddRewards(award);
			}
		}
	}

	/// <summary>
	/// Counts the win or loss on the node fought. A win on the node the player is at moves them on
	/// to the next; a nexus run is marked started, and a lost one waits for a revive.
	/// </summary>
	private void UpdateNode(IQuestMapDO map, IQuestMapNodeDO node, Outcome outcome, NexusMapDO nexusMap)
	{
		int nodeStep = node.Step;
		if (outcome == Outcome.WIN)
		{
			node.PreviousWins = node.Wins;
			node.Wins++;
			if (nodeStep == map.CurrentNodeStep && nodeStep < map.NodeCount)
			{
				map.CurrentNodeStep = nodeStep + 1;
			}
		}
		else
		{
			node.Losses++;
		}
		if (nexusMap != null)
		{
			nexusMap.Committed = true;
			nexusMap.Reset = outcome != Outcome.WIN && node.PotionCost > 0;
		}
	}

	/// <summary>
	/// Adds the banners won to the event and lists the banner awards they reach: those above the
	/// player's best before the battle up to the new best.
	/// </summary>
	private void UpdateEvent(GameEventDO gameEvent, BattleResult result, BattleResultDO battleResult)
	{
		if (gameEvent == null)
		{
			return;
		}
		gameEvent.BannerDelta = result.TrophiesDelta;
		gameEvent.Banners += result.TrophiesDelta;
		gameEvent.PreviousMaxBanners = gameEvent.MaxBanners;
		gameEvent.MaxBanners = result.PlayerMaxBanners;
		foreach (GameEventAwardDO award in gameEvent.EventAwards)
		{
			if (award.Banners > gameEvent.PreviousMaxBanners && award.Banners <= gameEvent.MaxBanners)
			{
				battleResult.EventBannerAchievementAwards.Add(award);
			}
		}
	}
}
