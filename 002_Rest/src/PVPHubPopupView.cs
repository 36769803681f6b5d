/*
 * Builds the PVP hub popup, which offers a PVP event side and a proving grounds side, a list of
 * rank rewards and a button to claim weekly rewards. UIC_LoadUIResources starts loading a smart
 * object pool and two textures, and holds the caller's callback until a Waiter has seen all three.
 * UIC_OnReadyToShow fills the labels and reads the current game event and proving grounds event,
 * which PopulateRewardsList later uses in UIC_Show to lay out one pooled row per rank award.
 * UIC_Hide hands every pooled row back and releases the texture handles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PVPHubPopupView : PopupView 
{
	private const string PVP_HUB_POPUP = "PVPHubPopupV";
	private const string PVP_HUB_TITLE_STRING = "PVP_HUB_TITLE";
	private const string PVP_HUB_EVENT_SIDE_TITLE_STRING = "PVP_HUB_EVENT_SIDE_TITLE";
	private const string PVP_HUB_EVENT_SIDE_DESCRIPTION_STRING = "PVP_HUB_EVENT_SIDE_DESCRIPTION";
	private const string PVP_HUB_GO_BUTTON = "PVP_HUB_GO_BUTTON_STRING";
	private const string PVP_HUB_PROVING_GROUND_SIDE_TITLE_STRING = "PVP_HUB_PROVING_GROUND_SIDE_TITLE"; 
	private const string PVP_HUB_PROVING_GROUND_SIDE_DESCRIPTION_STRING = "PVP_HUB_PROVING_GROUND_SIDE_DESCRIPTION";
	private const string PVP_HUB_RECOMMENDED_STRING = "PVP_HUB_RECOMMENDED";
	private const string PVP_HUB_WEEKLY_REWARDS_STRING = "PVP_HUB_WEEKLY_REWARDS";
	private const string PVP_HUB_STAMINA_STRING = "PVP_HUB_STAMINA";
	private const string PVP_HUB_DEFENSE_STRING = "UI_PVP_HUB_DEFENSE";
	private const string PVP_HUB_CLAIM_WEEKLY_REWARD_STRING = "PVP_HUB_CLAIM_WEEKLY_REWARD";

	private const string PVP_HUB_BANNER_ICON = "tex.banner";
	private const string PVP_HUB_TROPHY_ICON = "tex.trophy";

	private const string GUILD_WAR_REWARDS_SINGLE_RANK_STRING = "GUILD_ONSLAUGHT_RANK_TITLE";	
	private const string GUILD_WAR_REWARDS_SINGLE_RANK_RANGE_STRING = "{0} - {1}";

	/// <summary>
	/// Name of the pooled resource used for each row of the rank rewards list.
	/// </summary>
	private const string REWARD_LIST_ITEM_SMART = "ProvingGroundsRankRewardsSmart";
	
	[Inject]
	private ClaimProvingGroundsRewardService _claimProvingGroundsRewardService;

	private SmartObjectPool _rewardListSmartObjectPool;

	private GameEventDO _currentGameEvent;
	private GameEventDO _currentProvingGroundEvent;
	/// <summary>
	/// The callback given to UIC_LoadUIResources; it is only invoked once the pool and both
	/// textures are done.
	/// </summary>
	private UIC_Callback _savedCallback;

	/// <summary>
	/// Rows taken from the pool for the rewards list; CleanRewardListItems empties it and gives
	/// each row back.
	/// </summary>
	private List<GameObject> _rewardListElementsToClean = new List<GameObject>();

	/// <summary>
	/// Gates load completion on one pool-ready call and two texture-complete calls.
	/// </summary>
	private readonly Waiter _smartObjectPoolsWaiter = new Waiter();
	/// <summary>
	/// Gates UIC_Show's callback on the list being built and on every row's Initialize callback.
	/// </summary>
	private readonly Waiter _rewardsWaiter = new Waiter();

	protected List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	private PVPHubPopupElements Elements
	{
		get { return (PVPHubPopupElements) _elements;}
	}

	public override bool UIC_Initialize( UIC_Callback callback )
	{
		SetPrefab( PVP_HUB_POPUP );
		
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_Destroy( UIC_Callback callback )
	{
		return base.UIC_Destroy( callback );
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		
		if(Elements == null)
		{
			this.LogError("Elements is null");
		}
		else if(Elements.CloseButton == null)
		{
			this.LogError("Close Button is null");
		}
		else
		{
			Elements.CloseButton.clickUpCallback = OnClose;
		}

		Elements.PVPEventButton.clickUpCallback = OnPVPEvent;
		Elements.ProvingGroundsButton.clickUpCallback = OnProvingGrounds;

		Elements.TitleLabel.label.text = _localizationManager.Localize(PVP_HUB_TITLE_STRING);
		Elements.LeftSideTitle.label.text = _localizationManager.Localize(PVP_HUB_EVENT_SIDE_TITLE_STRING);
		Elements.LeftSideDescription.label.text = _localizationManager.Localize(PVP_HUB_EVENT_SIDE_DESCRIPTION_STRING);
		Elements.PVPEventButton.label.text = _localizationManager.Localize(PVP_HUB_GO_BUTTON);
		Elements.LeftSideDefenseLabel.label.text = _localizationManager.Localize(PVP_HUB_DEFENSE_STRING);
		// The "recommended" tag shows only up to the configured level: with a config value of 10
		// it shows at level 10 and is hidden at level 11.
		Elements.RecommendedLabel.enabled = (_domain.Player.Level <= _config.GetClientPvpHubShowNewPlayerLevel());
		Elements.RecommendedLabel.label.text = _localizationManager.Localize(PVP_HUB_RECOMMENDED_STRING);

		Elements.RightSideTitle.label.text = _localizationManager.Localize(PVP_HUB_PROVING_GROUND_SIDE_TITLE_STRING);
		Elements.RightSideDescription.label.text = _localizationManager.Localize(PVP_HUB_PROVING_GROUND_SIDE_DESCRIPTION_STRING);
		Elements.ProvingGroundsButton.label.text = _localizationManager.Localize(PVP_HUB_GO_BUTTON);
		Elements.StaminaLabel.label.text = _localizationManager.Localize(PVP_HUB_STAMINA_STRING);
		Elements.RightSideDefenseLabel.label.text = _localizationManager.Localize(PVP_HUB_DEFENSE_STRING);

		// make the size of the line dynamically adjust to it's contents.
		Rect contentRect = Elements.BottomLineSizingContainer.GetContentBounds();
		float width = contentRect.width;
		Elements.BottomLineSizingContainer.setWidth(width);

		// Cells get half the list's width and a third of its height, so bounds of 600x300 give
		// 300x100 cells.
		Elements.RewardsList.cellItemDims = new Vector2( Elements.RewardsList.GetContentBounds().width/2, Elements.RewardsList.GetContentBounds().height/3 );

		_currentGameEvent = _domain.GameEvents.CurrentActiveEvent;
		_currentProvingGroundEvent = _domain.ProvingGroundsEventsDO.CurrentActiveEvent;

		// Like the proving grounds event below, the current game event is null-checked
		// before use.
		if(_currentGameEvent != null)
		{
			long eventTimeRemaining = _currentGameEvent.EndTime - _domain.DeviceInfo.ServerAdjustedCurrentTime;
			Elements.EventTitle.label.text = _localizationManager.Localize(_currentGameEvent.TitleKey);
			Elements.RemainingEventTime.label.text = "(" + TimeUtil.ShortTimeString(eventTimeRemaining) + ")";
			Elements.GameChanger.label.text = _localizationManager.Localize(_currentGameEvent.DescriptionKey);
		}

		// Without an active proving grounds event the countdown stays at 0 and is formatted as
		// such.
		long weeklyRewardsTimeRemaining = 0;
		if(_currentProvingGroundEvent != null)
		{
			weeklyRewardsTimeRemaining = _currentProvingGroundEvent.EndTime - _domain.DeviceInfo.ServerAdjustedCurrentTime;
		}

		Elements.WeeklyRewardsTitle.label.text = _localizationManager.Localize(PVP_HUB_WEEKLY_REWARDS_STRING) + " <color=orange>(" + TimeUtil.ShortTimeString(weeklyRewardsTimeRemaining) + ")</color>";

		// An ended week's reward still to claim is claimed here.
		Elements.WeeklyRewardsClaimButton.label.text = _localizationManager.Localize(PVP_HUB_CLAIM_WEEKLY_REWARD_STRING);
		Elements.WeeklyRewardsClaimButton.clickUpCallback = OnClaimWeeklyReward;
		// The button is only enabled while at least one ended week is still unclaimed.
		Elements.WeeklyRewardsClaimButton.enabled = _domain.ProvingGroundsEventsDO.GetUnclaimedEvents().Count > 0;

		Injector.Instance.Get<IPlatformSupportPlugin>().PrepareVerticalScrollbarCommonStyle(this);
	}

	public override bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		// Base is passed null, so the caller is only told the view is ready by
		// SmartObjectPoolsLoaded.
		if (!base.UIC_LoadUIResources(null))
		{
			return false;
		}

		_savedCallback = callback;
		// Registers the expected completions before any load starts, so a load that finishes at
		// once is still counted.
		_smartObjectPoolsWaiter.Wait(SmartObjectPoolReady).Wait(TextureLoadComplete, 2).OnFinished(SmartObjectPoolsLoaded);

		CreateSmartObjectPool(REWARD_LIST_ITEM_SMART, SmartObjectPoolReady);

		// Both the success and the failure handler end in TextureLoadComplete, so a failed texture
		// still counts towards the two that are awaited.
		ResourceCacheUtil.LoadTextureIntoIGUIImage(PVP_HUB_BANNER_ICON, Elements.BannerIcon, _textureHandles, TextureLoadSuccess, TextureLoadFailed);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(PVP_HUB_TROPHY_ICON, Elements.TrophyIcon, _textureHandles, TextureLoadSuccess, TextureLoadFailed);

		return true;
	}

	private void TextureLoadSuccess()
	{
		TextureLoadComplete();
	}

	private void TextureLoadFailed()
	{
		TextureLoadComplete();
	}

	private void TextureLoadComplete()
	{
		_smartObjectPoolsWaiter.Called(TextureLoadComplete);
	}

	private void SmartObjectPoolsLoaded()
	{
		if (_savedCallback != null)
		{
			_savedCallback(this, true);
		}
	}

	public void CreateSmartObjectPool(string smartObjectResourceType, System.Action smartObjectPoolReadyCallback)
	{
		// The lambda keeps the pool in _rewardListSmartObjectPool, which the list code and Clean
		// need, before it reports readiness.
		SmartObjectPool.GetOrCreateSmartObjectPool(smartObjectResourceType, delegate(SmartObjectPool pool)
		{
			_rewardListSmartObjectPool = pool;
			smartObjectPoolReadyCallback();
		});
	}

	private void SmartObjectPoolReady()
	{
		_smartObjectPoolsWaiter.Called(SmartObjectPoolReady);
	}

	private void SmartElementCallback()
	{
	}


	public override bool UIC_Show(UIC_Callback callback = null)
	{
		// The caller's callback goes to the rewards waiter instead of to base.UIC_Show, which is
		// called without it below.
		_rewardsWaiter.Wait(PopulateRewardsComplete).OnFinished(delegate() 
		{
			if (callback != null)
			{
				callback(this, true);
			}
		});

		PopulateRewardsList();

		return base.UIC_Show();
	}

	public override void UIC_OnScrimClicked()
	{
		OnClose(null);
	}

	public override void UIC_Update()
	{
	}

	public override bool UIC_Hide(UIC_Callback callback)
	{
		Clean();
		
		return base.UIC_Hide(callback);
	}

	private void PopulateRewardsComplete()
	{
		_rewardsWaiter.Called(PopulateRewardsComplete);
	}

	private void RewardSmartElementCallback()
	{
		_rewardsWaiter.Called(RewardSmartElementCallback);
	}

	private void PopulateRewardsList()
	{
		// Rows left over from an earlier show go back to the pool first, so showing again does not
		// double the list.
		CleanRewardListItems();

		if(_currentProvingGroundEvent != null)
		{
			for(int i = 0; i < _currentProvingGroundEvent.RankAwards.Count; ++i)
			{

				GameEventRankAwardDO rankEntry = _currentProvingGroundEvent.RankAwards[i];
				GameObject go = _rewardListSmartObjectPool.GetElement();

				ProvingGroundsRankRewardsSmartElements elements = SmartObjectUtil.PushListItemWithAllocatedElement<ProvingGroundsRankRewardsSmartElements>(Elements.RewardsList, go, -2);
				elements.gameObject.SetChildrenActive(true);

				_rewardListElementsToClean.Add(go);

				string message = GenerateRankString(rankEntry.LowestRank, rankEntry.HighestRank);

				// One wait per row is registered before Initialize, so a row that reports back at
				// once is matched by its wait.
				_rewardsWaiter.Wait(RewardSmartElementCallback);
				elements.Initialize(message, rankEntry, RewardSmartElementCallback);
			}
		}
		
		Elements.RewardsList.refreshRect();

		// Reports the list itself as done; this is the PopulateRewardsComplete wait that UIC_Show
		// registered.
		PopulateRewardsComplete();
	}

	/// <summary>
	/// Ranks come in zero-based and are shown one-based. Equal ranks 0 and 0 give the localized
	/// single-rank text with 1. HighestRank 3 and lowestRank 9 give "4 - 10".
	/// </summary>
	private string GenerateRankString(int lowestRank, int highestRank)
	{
		if(lowestRank == highestRank)
		{
			return _localizationManager.LocalizeAndFormat(GUILD_WAR_REWARDS_SINGLE_RANK_STRING, highestRank+1);
		}

		return string.Format(GUILD_WAR_REWARDS_SINGLE_RANK_RANGE_STRING, (highestRank+1), (lowestRank+1));
	}


	
	private void OnPVPEvent(iGUI.iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();

		Hashtable transInfo = new Hashtable();
		transInfo.Add("current-game-event", _domain.GameEvents.CurrentActiveEvent);

		UIC.ShowView<PVPEventInfoPopupView>(transInfo, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);

		Destroy();
	}

	private void OnProvingGrounds(iGUI.iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();

		// With no stamina the hub closes and a stamina shop popup opens. Otherwise matchmaking
		// starts in PVP mode and the hub is left as it is.
		if(_domain.Player.Stamina < 1)
		{
			AudioPoolSystem.Instance.PlayUIErrorSound();
			UIC.ShowView<BuyStaminaPopupView>();
			Destroy();
		}
		else
		{
			Hashtable transInfo = new Hashtable();
			transInfo.Add("battleMode", BattleMode.PVP);

			_stateController.EnterState<BattleMatchmakingScreenState>(transInfo, BusyOverlay.BusyOverlayMode.rotatingTips, sticky: "CLICKCATCHER_WAIT");
		}
	}

	/// <summary>
	/// Claims the reward of the first ended week still to claim; the button stays while another
	/// one waits.
	/// </summary>
	private void OnClaimWeeklyReward(iGUI.iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		// The week is captured before the request, so the success handler marks that same event as
		// claimed.
		GameEventDO week = _domain.ProvingGroundsEventsDO.GetUnclaimedEvents()[0];
		// Disabling the button first stops a second claim while the request is in flight. Success
		// re-enables it only if more weeks remain, and an error re-enables it so the claim can be
		// tried again.
		Elements.WeeklyRewardsClaimButton.enabled = false;
		_claimProvingGroundsRewardService.Call(new ServiceActions(() =>
		{
			week.IsRankAwardClaimed = true;
			Elements.WeeklyRewardsClaimButton.enabled = _domain.ProvingGroundsEventsDO.GetUnclaimedEvents().Count > 0;
		}, error => Elements.WeeklyRewardsClaimButton.enabled = true), new Protos.ClaimProvingGroundsRewardRequest { EventId = week.Id });
	}

	public void Clean()
	{
		// Rows must go back through CleanElement before the pool is reset.
		CleanRewardListItems();
		_rewardListSmartObjectPool.Reset();

		Elements.RewardsList.removeAll();

		foreach (ResourceHandle handle in _textureHandles)
		{
			handle.Release();
		}
		// Clearing the list after release keeps a later Clean from releasing the same handles
		// again.
		_textureHandles.Clear();
	}

	public void CleanRewardListItems()
	{
		foreach (GameObject go in _rewardListElementsToClean)
		{
			ProvingGroundsRankRewardsSmartElements elements = go.GetComponent<ProvingGroundsRankRewardsSmartElements>();
			// Each row is detached from the list before it is shut down and handed back to the
			// pool.
			elements.gameObject.transform.parent = null;

			elements.Shutdown();
			_rewardListSmartObjectPool.CleanElement(go);
		}
		_rewardListElementsToClean.Clear();
	}

	private void OnClose(iGUI.iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}

	public override bool OnBackPressed()
	{
		OnClose(null);
		return true;
	}
}
