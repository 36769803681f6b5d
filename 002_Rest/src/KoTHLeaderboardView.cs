/*
 * Fixes the event while the state loads, takes the transition info's event and falls back to the
 * domain's current active event, then asks the server for that event's leaderboard and reports the
 * popup ready only when the request answers. Once shown, it reads the players from the domain's
 * leaderboard and copies the template row once per player. Each row's battle button carries the
 * player's id for matchmaking.
 */
using System.Collections;
using System.Collections.Generic;
using iGUI;
using Protos;
using UnityEngine;

/// <summary>
/// The leaderboard of a PVP event (the one in the transition info): the players ranked by the
/// event's banners as the server sends them, each row coloured by its reward bracket; a row's
/// battle button goes to matchmaking against that player in the event.
/// </summary>
public class KoTHLeaderboardView : PopupView
{
	private GameEventDO _currentGameEvent;

	private KoTHLeaderboardElements Elements
	{
		get { return (KoTHLeaderboardElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("KoTHLeaderboardV");
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_LoadState(UIC_Callback callback)
	{
		// Runs before UIC_LoadUIResources, which needs the event's Id for the request.
		_currentGameEvent = GetTransitionInfoItem(GameEventDO.CURRENT_GAME_EVENT_KEY) as GameEventDO ?? _domain.GameEvents.CurrentActiveEvent;
		return base.UIC_LoadState(callback);
	}

	/// <summary>
	/// The popup is ready once the event's leaderboard has come.
	/// </summary>
	public override bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		// The base gets no callback, so readiness is reported once, by the leaderboard request.
		if (!base.UIC_LoadUIResources(null))
		{
			return false;
		}
		// Success reports ready with true; any error reports false.
		Services.GetLeaderboard(new ServiceActions(() => callback(this, true), error => callback(this, false)), new LeaderboardRequest { EventId = _currentGameEvent.Id });
		return true;
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.CloseButton.clickUpCallback = OnClose;
		Elements.TitleLabel.label.text = _localizationManager.Localize(_currentGameEvent.TitleKey);
		// The template stays hidden and only its pushed copies are switched on.
		Elements.LeaderboardItemTemplate.SetActive(false);
		foreach (LeaderboardPlayerDO player in _domain.Leaderboard.LeaderboardPlayers)
		{
			LeaderboardItemSmartElements row = SmartObjectUtil.PushListItem<LeaderboardItemSmartElements>(Elements.LeaderboardList, Elements.LeaderboardItemTemplate, false);
			row.gameObject.SetActive(true);
			row.RankLabel.label.text = player.Rank.ToString();
			row.NameLabel.label.text = player.Name;
			row.TrophiesLabel.label.text = player.Trophies.ToString();
			row.WonValueLabel.label.text = player.Wins.ToString();
			row.LostValueLabel.label.text = player.Losses.ToString();
			row.ShowRankIcon(player.Rank);
			row.SetRankIconColor(_currentGameEvent, player.Rank);
			// The player's own row is marked and gets no battle button, since one cannot fight
			// oneself.
			bool self = player.Id == _domain.Player.Id;
			row.LocalPlayerContainer.setEnabled(self);
			row.ClaimButton.setEnabled(false);
			// Battles are offered only while the event is ACTIVE.
			row.BattleButton.setEnabled(!self && _currentGameEvent.Status == GameEventDO.EventStatus.ACTIVE);
			// OnBattle reads this id back as the opponent.
			row.BattleButton.userData = player.Id;
			row.BattleButton.clickUpCallback = BlockInput(OnBattle);
		}
		Elements.LeaderboardList.refreshRect();
	}

	private void OnBattle(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		Hashtable transitionInfo = new Hashtable
		{
			{ BattleMatchmakingScreenView.BATTLE_MODE_INFO_KEY, BattleMode.PVP_EVENT },
			{ GameEventDO.CURRENT_GAME_EVENT_KEY, _currentGameEvent },
			{ "opponentId", caller.userData as string },
		};
		// Matchmaking in PVP_EVENT mode against the chosen player, with this event.
		_stateController.EnterState<BattleMatchmakingScreenState>(transitionInfo, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
	}

	private void OnClose(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}

	public override void UIC_OnScrimClicked()
	{
		// Clicking outside the popup closes it like the close button.
		OnClose(null);
	}
}
