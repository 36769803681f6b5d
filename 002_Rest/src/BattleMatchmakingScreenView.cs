/*
 * Runs in screen-lifecycle order: UIC_LoadState reads the battle mode, event, opponent id, revenge
 * flag, retry count and map from the transition info. UIC_LoadUIResources then loads the victory
 * and defeat effects and fetches the opponent, and reports ready only once both are done.
 * FetchOpponent picks the server call by battle mode and leaves the opponent in the domain's
 * matchmaking data, which ShowSquads reads. Fight subscribes to mission updates, sends the battle,
 * and on success BattleFought builds a BattleSystem from the domain's battle result. That battle,
 * the loaded effects and the transition info go on to the battle screen. The _fighting flag
 * decides whether UIC_Destroy releases the effects or leaves them to the battle screen.
 */
using System.Collections;
using System.Collections.Generic;
using iGUI;
using Protos;
using UnityEngine;

/// <summary>
/// The screen before a battle. It fetches the opponent (the squad of the selected node for PVE and
/// nexus battles, the player named by "opponentId" or a matched one for PVP and event battles) and
/// shows both squads; Fight sends the battle to the server, puts both squads on the battle grid and
/// goes on to the battle screen with what the screens after it need; Next matches another opponent;
/// Retreat goes back to where the battle was chosen.
/// </summary>
public class BattleMatchmakingScreenView : ScreenView
{
	public const string BATTLE_MODE_INFO_KEY = "battleMode";
	public const string OPPONENT_ID_INFO_KEY = "opponentId";
	/// <summary>
	/// Set (true) with the opponent's id: the battle is revenge on that opponent.
	/// </summary>
	public const string REVENGE_INFO_KEY = "revenge";
	private const string RETRY_COUNT_INFO_KEY = "retryCount";
	private const string MAP_INFO_KEY = "map";
	private const string BATTLE_PROFILE = "BattleMatchmakingScreenView.Fight";
	private const string TROPHY_ICON = "tex.trophy";
	/// <summary>
	/// The giant always takes the last entry of each squad's place array, one below
	/// SquadDO.MAX_NUM_UNITS; grid cells fill the places before it through SquadDO.ToPosition.
	/// </summary>
	private const int GIANT_PLACE = SquadDO.MAX_NUM_UNITS - 1;

	private BattleMode _battleMode;
	private IQuestMapDO _map;
	private GameEventDO _gameEvent;
	private string _opponentId;
	private bool _revenge;
	/// <summary>
	/// Passed on unchanged to the battle screen; 0 when the transition info has none.
	/// </summary>
	private int _retryCount;
	private ResourceCollection _victoryDefeatResources;
	private List<string> _updatedMissionIds;
	/// <summary>
	/// Set only in BattleFought; from then on the victory and defeat resources belong to the battle
	/// screen and UIC_Destroy must not release them.
	/// </summary>
	private bool _fighting;
	private readonly Waiter _loadUIResourcesWaiter = new Waiter();

	private BattleMatchmakingScreenElements Elements
	{
		get { return (BattleMatchmakingScreenElements)_elements; }
	}

	public override bool GU_TopUIVisible()
	{
		return false;
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("BattleMatchmakingScreenV");
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_LoadState(UIC_Callback callback)
	{
		// With no battle mode in the transition info the screen behaves as a plain PVP battle.
		_battleMode = HasTransitionInfoItem(BATTLE_MODE_INFO_KEY) ? (BattleMode)GetTransitionInfoItem(BATTLE_MODE_INFO_KEY) : BattleMode.PVP;
		_gameEvent = GetTransitionInfoItem(GameEventDO.CURRENT_GAME_EVENT_KEY) as GameEventDO;
		_opponentId = GetTransitionInfoItem(OPPONENT_ID_INFO_KEY) as string;
		// Only the key's presence counts; its value is never read.
		_revenge = HasTransitionInfoItem(REVENGE_INFO_KEY);
		_retryCount = HasTransitionInfoItem(RETRY_COUNT_INFO_KEY) ? (int)GetTransitionInfoItem(RETRY_COUNT_INFO_KEY) : 0;
		// Nexus battles bring their map in the transition info. Every other mode takes the current
		// PVE map, which only the PVE paths read.
		_map = _battleMode == BattleMode.PVE_NEXUS ? (IQuestMapDO)GetTransitionInfoItem(MAP_INFO_KEY) : _domain.PVEStatus.CurrentMap;
		return base.UIC_LoadState(callback);
	}

	/// <summary>
	/// The screen is ready once the victory and defeat effects have loaded and the opponent has
	/// come.
	/// </summary>
	public override bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		// The base is given no callback, so the screen's own callback fires only when the waiter
		// below finishes.
		if (!base.UIC_LoadUIResources(null))
		{
			return false;
		}
		// Both waits are registered before either request starts; the callback fires after both
		// VictoryDefeatLoaded and OpponentFetched have reported.
		_loadUIResourcesWaiter.Wait(VictoryDefeatLoaded).Wait(OpponentFetched).OnFinished(() => callback(this, true));
		_resourceCache.GetResources(new List<string> { BattleScreenView.VICTORY_RESOURCE, BattleScreenView.DEFEAT_RESOURCE }, (resources, payload) =>
		{
			_victoryDefeatResources = resources;
			VictoryDefeatLoaded();
		}, null, (error, payload) => this.LogError("Could not load the victory and defeat effects: " + error));
		FetchOpponent(OpponentFetched);
		return true;
	}

	private void VictoryDefeatLoaded()
	{
		_loadUIResourcesWaiter.Called(VictoryDefeatLoaded);
	}

	private void OpponentFetched()
	{
		_loadUIResourcesWaiter.Called(OpponentFetched);
	}

	/// <summary>
	/// Asks the server for the opponent, which the service puts first in the matchmaking opponents;
	/// a failure goes back.
	/// </summary>
	private void FetchOpponent(System.Action fetched)
	{
		// On success the opponent index is reset to 0 and the first matched opponent's id is
		// recorded as the current PVP opponent. On failure a service-failed message is shown, and
		// dismissing it retreats.
		ServiceActions actions = new ServiceActions(() =>
		{
			_domain.CurrentPVPOpponent.MatchmakingOpponentsIndex = 0;
			_domain.CurrentPVPOpponent.PlayerId = _domain.Matchmaking.GetCurrentPVPOpponent().Opponent.Id;
			fetched();
		}, error => _messageManager.ShowServiceFailedMessage(Retreat));
		// PVE and nexus battles fetch the selected node's squad, and nexus adds its event id.
		// Other modes use InitiateRevenge for revenge, FindPlayer when no opponent is named, and
		// otherwise GetEnemyPlayer, passing the event id when an event is set.
		switch (_battleMode)
		{
			case BattleMode.PVE:
				Services.GetSquadForNode(actions, new PVESquadRequest { MapId = _map.Id, Step = _map.SelectedStep });
				break;
			case BattleMode.PVE_NEXUS:
				Services.GetSquadForNode(actions, new PVESquadRequest { MapId = _map.Id, Step = _map.SelectedStep, EventId = ((NexusMapDO)_map).NexusEvent.Id });
				break;
			default:
				if (_revenge)
				{
					Services.InitiateRevenge(actions, new MatchMakingRequest { EnemyPlayerId = _opponentId });
				}
				else if (string.IsNullOrEmpty(_opponentId))
				{
					Services.FindPlayer(actions, new MatchMakingRequest { EventId = _gameEvent == null ? null : _gameEvent.Id });
				}
				else
				{
					Services.GetEnemyPlayer(actions, new MatchMakingRequest { EnemyPlayerId = _opponentId, EventId = _gameEvent == null ? null : _gameEvent.Id });
				}
				break;
		}
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.FightButton.label.text = _localizationManager.Localize("BATTLE_MATCHMAKING_FIGHT");
		Elements.RetreatButton.label.text = _localizationManager.Localize("BATTLE_MATCHMAKING_RETREAT");
		Elements.NextButton.label.text = _localizationManager.Localize("BATTLE_MATCHMAKING_NEXT");
		// Fight and Next keep input blocked after the click. Next unblocks when the new opponent
		// is shown, and Fight unblocks only if the battle request fails.
		Elements.FightButton.clickUpCallback = AsyncBlockInput(OnFight, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
		Elements.RetreatButton.clickUpCallback = BlockInput(caller => Retreat());
		Elements.NextButton.clickUpCallback = AsyncBlockInput(OnNext);
		ShowSquads();
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		_ftueManager.OnFTUESignal(FtueSignals.BattleMatchmakingScreenState.ToString());
		return base.UIC_Show(callback);
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		// Fight subscribes to mission updates, so leaving the screen must drop that subscription
		// too.
		_domain.MissionStatus.MissionStatusUpdatedEvent -= MissionsUpdated;
		// The effects go on to the battle screen once a battle has started.
		if (!_fighting && _victoryDefeatResources != null)
		{
			_victoryDefeatResources.ReleaseAll();
		}
		_victoryDefeatResources = null;
		return base.UIC_Destroy(callback);
	}

	/// <summary>
	/// Both squads as they will fight, the opponent's name and details, and for PVP the trophies a
	/// win brings.
	/// </summary>
	private void ShowSquads()
	{
		OpponentsDO opponent = _domain.Matchmaking.GetCurrentPVPOpponent();
		SquadDO squad = _domain.Squads.CurrentSquad;
		// The player's units are looked up in the roster, the opponent's in the opponent's own
		// data.
		ShowSquad(Elements.PlayerUnits, squad.Cells, squad.GiantUnitId, _domain.Roster.GetUnitByUuid);
		ShowSquad(Elements.OpponentUnits, opponent.OpponentSquads.Cells, opponent.OpponentSquads.GiantUnitId, opponent.GetUnitByUuid);

		bool pvp = _battleMode == BattleMode.PVP || _battleMode == BattleMode.PVP_EVENT;
		Elements.PlayerNameLabel.label.text = _domain.Player.Name;
		// PVP modes show the opponent's name, PVE the selected node's name, and nexus battles the
		// map's localized title.
		Elements.OpponentNameLabel.label.text = pvp ? opponent.Opponent.Name
			: _battleMode == BattleMode.PVE ? _map.SelectedNode.NodeName : _localizationManager.Localize(((NexusMapDO)_map).TitleKey);
		Elements.OpponentDetailsLabel.label.text = pvp ? _localizationManager.LocalizeAndFormat("BATTLE_MATCHMAKING_LEVEL", opponent.Opponent.Level) : string.Empty;
		// Next is offered only in PVP modes with a matched opponent, not a named one, and only
		// while the opponent data has nexts left.
		Elements.NextButton.setEnabled(pvp && string.IsNullOrEmpty(_opponentId) && opponent.RemainingNexts > 0);
		if (pvp)
		{
			Elements.WinReward.SetData(opponent.Opponent.TrophiesGain, TROPHY_ICON);
		}
		else
		{
			Elements.WinReward.matchmakingRewardItemContainer.setEnabled(false);
		}
	}

	private static void ShowSquad(CombatUnitSmartElements[] places, List<SquadCellDO> cells, string giantUnitId, System.Func<string, UnitDO> unitLookup)
	{
		// Every place is hidden first, so after Next no unit of the previous opponent stays on
		// show.
		foreach (CombatUnitSmartElements place in places)
		{
			place.Container.setEnabled(false);
		}
		foreach (SquadCellDO cell in cells)
		{
			// A cell whose unit the lookup cannot find leaves its place hidden, because ShowUnit
			// skips null units.
			ShowUnit(places[SquadDO.ToPosition(cell.x, cell.y)], unitLookup(cell.UUID));
		}
		if (!string.IsNullOrEmpty(giantUnitId))
		{
			ShowUnit(places[GIANT_PLACE], unitLookup(giantUnitId));
		}
	}

	private static void ShowUnit(CombatUnitSmartElements place, UnitDO unit)
	{
		if (unit != null)
		{
			place.SetData(unit);
			place.Container.setEnabled(true);
		}
	}

	private void OnNext(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		FetchOpponent(() =>
		{
			ShowSquads();
			UnblockInput();
		});
	}

	/// <summary>
	/// Sends the battle; its result comes back in the domain, and the missions it updated are kept
	/// for the results.
	/// </summary>
	private void OnFight(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		// Cleared so ids from an earlier attempt are not passed on; it stays null if no mission
		// update arrives before the reply.
		_updatedMissionIds = null;
		_domain.MissionStatus.MissionStatusUpdatedEvent += MissionsUpdated;
		BattleRequest request = new BattleRequest { SquadIndex = _domain.Squads.CurrentSquadIndex };
		// On failure the subscription is dropped and input is unblocked so the player can try
		// again.
		ServiceActions actions = new ServiceActions(BattleFought, error =>
		{
			_domain.MissionStatus.MissionStatusUpdatedEvent -= MissionsUpdated;
			UnblockInput();
		});
		switch (_battleMode)
		{
			case BattleMode.PVE:
			case BattleMode.PVE_NEXUS:
				request.TargetId = _map.Id;
				request.PveNodeStep = _map.SelectedStep;
				// Only nexus battles carry an event id here.
				request.EventId = _battleMode == BattleMode.PVE_NEXUS ? ((NexusMapDO)_map).NexusEvent.Id : null;
				Services.DoPVE(actions, request);
				break;
			case BattleMode.PVP_EVENT:
				request.TargetId = _domain.CurrentPVPOpponent.PlayerId;
				request.EventId = _gameEvent.Id;
				Services.DoPVPEvent(actions, request);
				break;
			default:
				request.TargetId = _domain.CurrentPVPOpponent.PlayerId;
				Services.DoBattle(actions, request);
				break;
		}
	}

	private void MissionsUpdated(List<string> updatedMissionIds)
	{
		_updatedMissionIds = updatedMissionIds;
	}

	/// <summary>
	/// Puts the fought battle's squads on the battle grid, then goes on to the battle screen, which
	/// plays it.
	/// </summary>
	private void BattleFought()
	{
		// Any mission update that came with the battle reply has already been stored in
		// _updatedMissionIds by now.
		_domain.MissionStatus.MissionStatusUpdatedEvent -= MissionsUpdated;
		_fighting = true;
		// The battle screen gets this profile name under BATTLE_PROFILE_KEY.
		Profile.StartProfile(BATTLE_PROFILE);
		BattleSystem battle = new BattleSystem(BattleSystem.CreateData(_domain.BattleResult.Record, _domain.Squads.CurrentSquad, _domain.Roster));
		battle.UpdatedMissonsIds = _updatedMissionIds;
		// The world elements are hidden before the units are placed on the roster grid. The battle
		// screen is entered only after LoadUnits reports back.
		WorldSceneSystem.Instance.SetWorldElementsActive(false);
		battle.LoadUnits(WorldSceneSystem.Instance.RosterGrid, () =>
		{
			// The map is passed only for PVE and nexus battles. The message textures this screen
			// received are handed on as they came.
			Hashtable transitionInfo = new Hashtable
			{
				{ BattleScreenView.BATTLE_TRANSITION_INFO, new BattleTransitionInfo
					{
						BattleMode = _battleMode,
						Outcome = _domain.BattleResult.Result,
						Map = _battleMode == BattleMode.PVE || _battleMode == BattleMode.PVE_NEXUS ? _map : null,
						PvpEvent = _gameEvent,
						RetryCount = _retryCount,
					} },
				{ BattleScreenView.BATTLE_SYSTEM_KEY, battle },
				{ BattleScreenView.BATTLE_VICTORYDEFEAT_KEY, _victoryDefeatResources },
				{ BattleScreenView.BATTLE_MESSAGE_TEXTURES_KEY, GetTransitionInfoItem(BattleScreenView.BATTLE_MESSAGE_TEXTURES_KEY) },
				{ BattleScreenView.BATTLE_PROFILE_KEY, BATTLE_PROFILE },
			};
			_stateController.EnterState<BattleScreenState>(transitionInfo, BusyOverlay.BusyOverlayMode.rotatingTips);
		});
	}

	/// <summary>
	/// Back to the map for PVE, to the nexus map for nexus battles, else to the main screen.
	/// </summary>
	private void Retreat()
	{
		AudioPoolSystem.Instance.PlayUIHomeSound();
		switch (_battleMode)
		{
			case BattleMode.PVE:
				// PVE retreat reopens the battle map at the map and node step that were selected.
				_stateController.EnterState<BattleMapScreenState>(new Hashtable
				{
					{ BattleMapScreenView.START_AT_MAP_ID_INFO_KEY, _map.Id },
					{ BattleMapScreenView.START_AT_NODE_STEP_INFO_KEY, _map.SelectedStep },
				}, BusyOverlay.BusyOverlayMode.rotatingTips);
				break;
			case BattleMode.PVE_NEXUS:
				_stateController.EnterState<NexusScreenState>(new Hashtable { { NexusScreenView.SELECTED_NEXUS_MAP, _map } }, BusyOverlay.BusyOverlayMode.rotatingTips);
				break;
			default:
				// PVP and event battles return to the main screen.
				_stateController.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips);
				break;
		}
	}

	public override bool OnBackPressed()
	{
		Retreat();
		return true;
	}

	/// <summary>
	/// Only the Fight and Retreat buttons can be highlighted; every other element gives null.
	/// </summary>
	public override MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType)
	{
		if (elementType == FtueHighlightedElements.BattleMatchmakingScreen_FightButton)
		{
			return Elements.FightButton;
		}
		if (elementType == FtueHighlightedElements.BattleMatchmakingScreen_RetreatButton)
		{
			return Elements.RetreatButton;
		}
		return null;
	}

	/// <summary>
	/// Only the Fight and Retreat buttons can be hidden; every other element gives null.
	/// </summary>
	public override MonoBehaviour GetElementForFtue(FtueHiddenElements elementType)
	{
		if (elementType == FtueHiddenElements.BattleMatchmakingScreen_FightButton)
		{
			return Elements.FightButton;
		}
		if (elementType == FtueHiddenElements.BattleMatchmakingScreen_RetreatButton)
		{
			return Elements.RetreatButton;
		}
		return null;
	}

	public override bool TriggerButtonEvent(FtueHighlightedElements elementType)
	{
		// The handlers are called directly, without the input blocking the button callbacks use.
		// The method returns true for any element, even one it does not handle.
		if (elementType == FtueHighlightedElements.BattleMatchmakingScreen_FightButton)
		{
			OnFight(Elements.FightButton);
		}
		else if (elementType == FtueHighlightedElements.BattleMatchmakingScreen_RetreatButton)
		{
			Retreat();
		}
		return true;
	}
}
