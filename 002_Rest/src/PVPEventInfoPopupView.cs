using System.Collections;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// The PVP event popup: the event's own part (the prefab of its kind), the player's banners and
/// rank, and the event's rank brackets with their rewards, a tapped one shown larger. Fight goes to
/// matchmaking for the event, Leaderboard shows the event's leaderboard, which opens at once when
/// the popup is asked for it ("GO_TO_LEADERBOARD"). The event is the one in the transition info, or
/// else the event that runs.
/// </summary>
public class PVPEventInfoPopupView : PopupView
{
	private const string GO_TO_LEADERBOARD_KEY = "GO_TO_LEADERBOARD";

	private GameEventDO _currentGameEvent;
	private PVPEventSmartElements _eventElements;
	private ResourceHandle _eventHandle;
	private readonly List<PVPEventBannersRankRewardsSmartElements> _rankRewards = new List<PVPEventBannersRankRewardsSmartElements>();
	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
	private readonly List<ResourceHandle> _selectedRewardHandles = new List<ResourceHandle>();

	private PVPEventInfoPopupElements Elements
	{
		get { return (PVPEventInfoPopupElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("PVPEventInfoPopupV");
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_LoadState(UIC_Callback callback)
	{
		_currentGameEvent = GetTransitionInfoItem(GameEventDO.CURRENT_GAME_EVENT_KEY) as GameEventDO ?? _domain.GameEvents.CurrentActiveEvent;
		return base.UIC_LoadState(callback);
	}

	/// <summary>
	/// Loads the event's own part; an event of a kind without one shows the popup without it.
	/// </summary>
	public override bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		if (!base.UIC_LoadUIResources(null))
		{
			return false;
		}
		if (_currentGameEvent == null || string.IsNullOrEmpty(_currentGameEvent.EventPrefabName))
		{
			callback(this, true);
			return true;
		}
		_eventHandle = _resourceCache.GetResource(_currentGameEvent.EventPrefabName, (handle, payload) =>
		{
			_eventElements = Elements.EventContainer.PushListItemWithAllocatedElement<PVPEventSmartElements>((GameObject)handle.Get());
			_eventElements.SetGameEvent(_currentGameEvent);
			callback(this, true);
		}, null, (error, payload) =>
		{
			this.LogError("Could not load the event's part " + _currentGameEvent.EventPrefabName + ": " + error);
			callback(this, true);
		});
		return true;
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.CloseButton.clickUpCallback = OnClose;
		Elements.FightButton.clickUpCallback = BlockInput(OnFight);
		Elements.LeaderboardButton.clickUpCallback = BlockInput(caller => ShowLeaderboard());
		Elements.FightButton.label.text = _localizationManager.Localize("PVP_HUB_GO_BUTTON_STRING");
		Elements.RankRewardTemplate.SetActive(false);
		if (_currentGameEvent == null)
		{
			Elements.TitleLabel.label.text = string.Empty;
			Elements.FightButton.setEnabled(false);
			Elements.LeaderboardButton.setEnabled(false);
			return;
		}
		Elements.TitleLabel.label.text = _localizationManager.Localize(string.IsNullOrEmpty(_currentGameEvent.WindowTitleLocKey) ? _currentGameEvent.TitleKey : _currentGameEvent.WindowTitleLocKey);
		Elements.BannersLabel.label.text = _currentGameEvent.Banners.ToString();
		Elements.RankLabel.label.text = _currentGameEvent.PlayerIsRanked ? _localizationManager.LocalizeAndFormat("PVP_EVENT_RANK", _currentGameEvent.PlayerRank + 1) : string.Empty;
		Elements.FightButton.setEnabled(_currentGameEvent.Status == GameEventDO.EventStatus.ACTIVE);
		if (_eventElements != null)
		{
			_eventElements.OnReadyToShow();
		}
		ShowRankRewards();
	}

	public override void UIC_OnFadeInComplete()
	{
		base.UIC_OnFadeInComplete();
		if (HasTransitionInfoItem(GO_TO_LEADERBOARD_KEY) && _currentGameEvent != null)
		{
			ShowLeaderboard();
		}
	}

	public override void UIC_Update()
	{
		base.UIC_Update();
		if (_eventElements != null)
		{
			_eventElements.OnUpdate();
		}
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		_rankRewards.Clear();
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_selectedRewardHandles);
		if (_eventHandle != null)
		{
			_eventHandle.Release();
			_eventHandle = null;
		}
		return base.UIC_Destroy(callback);
	}

	/// <summary>
	/// A row for each rank bracket, the player's own highlighted; the bracket the player is in is
	/// selected, else the first.
	/// </summary>
	private void ShowRankRewards()
	{
		GameEventRankAwardDO selected = null;
		foreach (GameEventRankAwardDO rankAward in _currentGameEvent.RankAwards)
		{
			PVPEventBannersRankRewardsSmartElements row = SmartObjectUtil.PushListItem<PVPEventBannersRankRewardsSmartElements>(Elements.RankRewardsList, Elements.RankRewardTemplate, false);
			row.gameObject.SetActive(true);
			row.SetData(rankAward, _currentGameEvent.PlayerRank, this, _textureHandles);
			_rankRewards.Add(row);
			if (selected == null || rankAward.IntersectsPlayersRank(_currentGameEvent.PlayerRank))
			{
				selected = rankAward;
			}
		}
		if (_rankRewards.Count > 0)
		{
			_rankRewards[_rankRewards.Count - 1].HideSeparator();
		}
		Elements.RankRewardsList.refreshRect();
		if (selected != null)
		{
			SelectRankReward(selected);
		}
	}

	/// <summary>
	/// Shows the bracket's ranks and its top reward.
	/// </summary>
	public void SelectRankReward(GameEventRankAwardDO rankAward)
	{
		Elements.SelectedRewardLabel.label.text = _localizationManager.LocalizeAndFormat("PVP_EVENT_BRACKET", rankAward.HighestRank + 1, rankAward.LowestRank + 1);
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_selectedRewardHandles);
		string iconName;
		int quantity;
		string frameName;
		if (rankAward.GetTopRewardAsset(out iconName, out quantity, out frameName))
		{
			ResourceCacheUtil.LoadTextureIntoIGUIImage(iconName, Elements.SelectedRewardImage, _selectedRewardHandles);
			ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(frameName, Elements.SelectedRewardImage, 0, _selectedRewardHandles);
		}
	}

	/// <summary>
	/// With stamina left goes to matchmaking for the event, else offers stamina.
	/// </summary>
	private void OnFight(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		if (_domain.Player.Stamina < 1)
		{
			AudioPoolSystem.Instance.PlayUIErrorSound();
			UIC.ShowView<BuyStaminaPopupView>();
			Destroy();
			return;
		}
		Hashtable transitionInfo = new Hashtable
		{
			{ BattleMatchmakingScreenView.BATTLE_MODE_INFO_KEY, BattleMode.PVP_EVENT },
			{ GameEventDO.CURRENT_GAME_EVENT_KEY, _currentGameEvent },
		};
		_stateController.EnterState<BattleMatchmakingScreenState>(transitionInfo, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
	}

	private void ShowLeaderboard()
	{
		UIC.ShowView<KoTHLeaderboardView>(new Hashtable { { GameEventDO.CURRENT_GAME_EVENT_KEY, _currentGameEvent } }, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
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
}
