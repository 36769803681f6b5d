using System.Collections;
using System.Collections.Generic;
using iGUI;
using Protos;
using UnityEngine;

/// <summary>
/// The leaderboard popup with three tabs: the players ranked by trophies as the server sends them,
/// after a row for each ended event's reward still to claim; the player's missions, whose rows
/// claim their rewards; and the player's battle history, whose rows replay a battle or take revenge
/// for a lost defence. It opens on the missions when asked ("GO_TO_MISSIONS"), else on the
/// leaderboard.
/// </summary>
public class LeaderboardPopupView : PopupView
{
	private const string GO_TO_MISSIONS_KEY = "GO_TO_MISSIONS";
	private const string CLAIM_BUTTON_LOC_KEY = "LEADERBOARD_EVENT_CLAIM";

	private enum Tab
	{
		Leaderboard,
		Missions,
		History
	}

	[Inject]
	private ClaimGuildEventRewardService _claimGuildEventRewardService;

	private readonly List<GameObject> _leaderboardRows = new List<GameObject>();
	private readonly List<MissionLineSmartElements> _missionLines = new List<MissionLineSmartElements>();
	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	private LeaderboardPopupElements Elements
	{
		get { return (LeaderboardPopupElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("LeaderboardPopupV");
		return base.UIC_Initialize(callback);
	}

	/// <summary>
	/// The popup is ready once the leaderboard and then the battle history have come.
	/// </summary>
	public override bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		if (!base.UIC_LoadUIResources(null))
		{
			return false;
		}
		ServiceActions historyActions = new ServiceActions(() => callback(this, true), error => callback(this, false));
		Services.GetLeaderboard(new ServiceActions(() => Services.GetHistory(historyActions, new BattleHistoryRequest()), error => callback(this, false)), new LeaderboardRequest { EventId = string.Empty });
		return true;
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		return base.UIC_Destroy(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.CloseButton.clickUpCallback = OnClose;
		Elements.LeaderboardTabButton.clickUpCallback = caller => ShowTab(Tab.Leaderboard);
		Elements.MissionsTabButton.clickUpCallback = caller => ShowTab(Tab.Missions);
		Elements.HistoryTabButton.clickUpCallback = caller => ShowTab(Tab.History);
		Elements.LeaderboardItemTemplate.SetActive(false);
		Elements.MissionLineTemplate.SetActive(false);
		Elements.HistoryLineTemplate.SetActive(false);
		ShowLeaderboard();
		UpdatedForUpdatedMissions();
		ShowHistory();
		ShowTab(HasTransitionInfoItem(GO_TO_MISSIONS_KEY) ? Tab.Missions : Tab.Leaderboard);
	}

	public override void UIC_OnFadeInComplete()
	{
		base.UIC_OnFadeInComplete();
		_ftueManager.OnFTUESignal(FtueSignals.LeaderboardPopupView.ToString());
	}

	private void ShowTab(Tab tab)
	{
		Elements.LeaderboardContainer.setEnabled(tab == Tab.Leaderboard);
		Elements.MissionsContainer.setEnabled(tab == Tab.Missions);
		Elements.HistoryContainer.setEnabled(tab == Tab.History);
	}

	/// <summary>
	/// A row for each ended event's reward still to claim (the player's rank award, the guild's
	/// award of a guild event), then a row for each player, the player's own marked.
	/// </summary>
	private void ShowLeaderboard()
	{
		Elements.PlayerRankLabel.label.text = _localizationManager.LocalizeAndFormat("LEADERBOARD_PLAYER_RANK", _domain.Leaderboard.PlayerRank, _domain.Leaderboard.PlayerTrophies);
		foreach (GameEventDO gameEvent in _domain.GameEvents.AllGameEvents)
		{
			if (gameEvent.Completed && gameEvent.IsRankAwardAvailable)
			{
				ShowClaim(gameEvent, gameEvent.PlayerRank, gameEvent.EarnedRankAward, false);
			}
			if (gameEvent.IsGuildRankAwardAvailable)
			{
				ShowClaim(gameEvent, gameEvent.GuildRank, gameEvent.EarnedGuildAward, true);
			}
		}
		foreach (LeaderboardPlayerDO player in _domain.Leaderboard.LeaderboardPlayers)
		{
			LeaderboardItemSmartElements row = SmartObjectUtil.PushListItem<LeaderboardItemSmartElements>(Elements.LeaderboardList, Elements.LeaderboardItemTemplate, false);
			row.gameObject.SetActive(true);
			row.RankLabel.label.text = player.Rank.ToString();
			row.NameLabel.label.text = player.Name;
			row.TrophiesLabel.label.text = player.Trophies.ToString();
			row.ShowRankIcon(player.Rank);
			row.LocalPlayerContainer.setEnabled(player.Id == _domain.Player.Id);
			row.BattleButton.setEnabled(false);
			row.ClaimButton.setEnabled(false);
			_leaderboardRows.Add(row.gameObject);
		}
		Elements.LeaderboardList.refreshRect();
	}

	/// <summary>
	/// A row with the event, the rank it ended on and the top reward earned there, whose claim
	/// button claims the reward once.
	/// </summary>
	private void ShowClaim(GameEventDO gameEvent, int rank, GameEventRankAwardDO award, bool guildReward)
	{
		LeaderboardItemSmartElements row = SmartObjectUtil.PushListItem<LeaderboardItemSmartElements>(Elements.LeaderboardList, Elements.LeaderboardItemTemplate, false);
		row.gameObject.SetActive(true);
		row.RankLabel.label.text = (rank + 1).ToString();
		row.NameLabel.label.text = _localizationManager.Localize(gameEvent.TitleKey);
		string icon, frame;
		int quantity;
		row.TrophiesLabel.label.text = award.GetTopRewardAsset(out icon, out quantity, out frame) ? "+" + quantity : string.Empty;
		row.ShowRankIcon(rank + 1);
		row.LocalPlayerContainer.setEnabled(false);
		row.BattleButton.setEnabled(false);
		row.ClaimButton.label.text = _localizationManager.Localize(CLAIM_BUTTON_LOC_KEY);
		row.ClaimButton.clickUpCallback = AsyncBlockInput(caller =>
		{
			ServiceActions actions = new ServiceActions(() => Claimed(gameEvent, guildReward, row), error => UnblockInput());
			if (guildReward)
			{
				_claimGuildEventRewardService.Call(actions, new ClaimGuildEventRewardRequest { EventId = gameEvent.Id });
			}
			else
			{
				Services.ClaimGameEventReward(actions, new ClaimGameEventRewardRequest { EventId = gameEvent.Id });
			}
		});
		_leaderboardRows.Add(row.gameObject);
	}

	/// <summary>
	/// The claimed reward is no longer offered, here or by the main screen's badges.
	/// </summary>
	private void Claimed(GameEventDO gameEvent, bool guildReward, LeaderboardItemSmartElements row)
	{
		if (guildReward)
		{
			gameEvent.ClaimedGuildReward = true;
		}
		else
		{
			gameEvent.IsRankAwardClaimed = true;
		}
		row.ClaimButton.setEnabled(false);
		UpdateMainScreenBadges();
		UnblockInput();
	}

	/// <summary>
	/// A row for each battle of the history, newest first: the opponent, whether the player attacked
	/// or defended and won or lost, when, the experience won; its battle button takes revenge for a
	/// lost defence once the record allows it, else replays the battle when a replay is kept.
	/// </summary>
	private void ShowHistory()
	{
		long now = _domain.DeviceInfo.ServerAdjustedCurrentTime;
		foreach (BattleRecordDO record in _domain.BattleHistory.Records)
		{
			HistoryLineSmartElements row = SmartObjectUtil.PushListItem<HistoryLineSmartElements>(Elements.HistoryList, Elements.HistoryLineTemplate, false);
			row.gameObject.SetActive(true);
			row.VersusLabel.label.text = record.OpponentName;
			row.DescriptionLabel.label.text = _localizationManager.Localize((record.PlayerInitiatedBattle ? "HISTORY_ATTACK_" : "HISTORY_DEFENCE_") + (record.PlayerWon ? "WON" : "LOST"));
			row.TimeLabel.label.text = TimeUtil.RelativeTimeStringPastTenseMediumFormat(now - record.Timestamp);
			row.XPContainer.setEnabled(record.WonXp > 0);
			row.XPLabel.label.text = "+" + record.WonXp;
			ShowGuildEmblems(row, record);
			bool revenge = !record.PlayerInitiatedBattle && !record.PlayerWon && record.RevengeAvailableTime <= now;
			row.BattleButton.setEnabled(revenge || record.ReplayAvailable);
			row.BattleButton.label.text = _localizationManager.Localize(revenge ? "HISTORY_REVENGE" : "HISTORY_REPLAY");
			row.BattleButton.clickUpCallback = AsyncBlockInput(caller =>
			{
				if (revenge)
				{
					TakeRevenge(record);
				}
				else
				{
					Services.GetReplay(new ServiceActions(Destroy, error => UnblockInput()), new BattleReplayRequest { BattleId = record.Id });
				}
			});
		}
		Elements.HistoryList.refreshRect();
	}

	/// <summary>
	/// The attacker's and the defender's guild emblems, when the opponent is in a guild.
	/// </summary>
	private void ShowGuildEmblems(HistoryLineSmartElements row, BattleRecordDO record)
	{
		row.GuildContainer.setEnabled(record.OtherPlayerGuildInfo != null);
		if (record.OtherPlayerGuildInfo == null)
		{
			return;
		}
		GuildDO guild = _domain.Player.Guild;
		iGUIImage opponentEmblem = record.PlayerInitiatedBattle ? row.DefenderGuildEmblem : row.AttackerGuildEmblem;
		iGUIImage playerEmblem = record.PlayerInitiatedBattle ? row.AttackerGuildEmblem : row.DefenderGuildEmblem;
		ResourceCacheUtil.LoadTextureIntoIGUIImage(_domain.GuildIconList.GetIconAtIndex(record.OtherPlayerGuildInfo.GuildIcon), opponentEmblem, _textureHandles);
		playerEmblem.setEnabled(guild != null);
		if (guild != null)
		{
			ResourceCacheUtil.LoadTextureIntoIGUIImage(_domain.GuildIconList.GetIconAtIndex(guild.Icon), playerEmblem, _textureHandles);
		}
	}

	/// <summary>
	/// Revenge on the opponent of a lost defence: matchmaking starts it with InitiateRevenge, then
	/// the battle is fought there.
	/// </summary>
	private void TakeRevenge(BattleRecordDO record)
	{
		_stateController.EnterState<BattleMatchmakingScreenState>(new Hashtable
		{
			{ BattleMatchmakingScreenView.BATTLE_MODE_INFO_KEY, BattleMode.PVP },
			{ BattleMatchmakingScreenView.OPPONENT_ID_INFO_KEY, record.OpponentId },
			{ BattleMatchmakingScreenView.REVENGE_INFO_KEY, true },
		}, BusyOverlay.BusyOverlayMode.rotatingTips, sticky: "CLICKCATCHER_WAIT");
	}

	/// <summary>
	/// The main screen's badges count what is still to claim.
	/// </summary>
	private void UpdateMainScreenBadges()
	{
		MainScreenView mainScreenView = UIC.GetView<MainScreenView>();
		if (mainScreenView != null)
		{
			mainScreenView.UpdateBadges();
		}
	}

	/// <summary>
	/// Lays the mission rows out again from the player's missions, the ones to claim first.
	/// </summary>
	public void UpdatedForUpdatedMissions()
	{
		foreach (MissionLineSmartElements line in _missionLines)
		{
			Elements.MissionsList.removeElementSilent(line.GetComponent<iGUIElement>());
			Object.Destroy(line.gameObject);
		}
		_missionLines.Clear();
		foreach (MissionSeriesDO series in _domain.MissionStatus.GetMissionSeriesByDisplayOrder())
		{
			MissionLineSmartElements line = SmartObjectUtil.PushListItem<MissionLineSmartElements>(Elements.MissionsList, Elements.MissionLineTemplate, false);
			line.gameObject.SetActive(true);
			line.InitAndSetData(series, this);
			_missionLines.Add(line);
		}
		Elements.MissionsList.refreshRect();
		UpdateMissionTotals();
	}

	/// <summary>
	/// The missions claimed of all the player's missions.
	/// </summary>
	public void UpdateMissionTotals()
	{
		int claimed = 0;
		int total = 0;
		foreach (MissionSeriesDO series in _domain.MissionStatus.GetMissionSeriesByDisplayOrder())
		{
			claimed += series.NumberOfMissionsClaimed();
			total += series.GetMissions().Count;
		}
		Elements.MissionTotalsLabel.label.text = claimed + "/" + total;
		UpdateMainScreenBadges();
	}

	private void OnClose(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}

	public override void UIC_OnScrimClicked()
	{
		OnClose(null);
	}

	public override MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType)
	{
		return elementType == FtueHighlightedElements.LeaderboardPopup_CloseButton ? Elements.CloseButton : null;
	}

	public override bool TriggerButtonEvent(FtueHighlightedElements elementType)
	{
		if (elementType == FtueHighlightedElements.LeaderboardPopup_CloseButton)
		{
			OnClose(Elements.CloseButton);
		}
		return true;
	}
}
