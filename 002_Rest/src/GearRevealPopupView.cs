/*
 * Shows the gear and tomes from a bought pack as a grid of reveal cards, reveals them one after
 * another, and pops up a details card for newly revealed gear. UIC_OnReadyToShow builds the reward
 * list from the pack contents and wires the buttons. UIC_Show then starts two async preparations:
 * the reward-reveal smart object pool and a resource load of textures and the details prefab. Only
 * after both report to a shared Waiter does it lay out the cards and start the reveal coroutine.
 * While a details card is open, _waitingForUserToDismissGearCard pauses further reveals until a
 * tap or the back button clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GearRevealPopupView : PopupView
{
	/// <summary>
	/// Duration passed to scrollToVertical when centering a just-revealed card.
	/// </summary>
	private const float TIME_TO_SCROLL_TO_REWARD = 0.1f;
	/// <summary>
	/// Cards per row: column is i % 5 and row is i / 5. With this many rewards or fewer, cards
	/// share one band and no auto-scroll happens.
	/// </summary>
	private const int REVEAL_REWARDS_PER_LINE = 5;
	private const float TIME_BETWEEN_REWARD_REVEALS = 0.5f;

	private const string GEAR_PURCHASE_REWARD_SMART = "NexusRewardRevealSmartObject";
	private const string GEAR_REVEAL_WINDOW_TITLE_LOC_STRING = "GEAR_REVEAL_WINDOW_TITLE";
	private const string GEAR_REVEAL_WINDOW_DEFAULT_INSTRUCTIONS_LOC_STRING = "GEAR_REVEAL_WINDOW_INSTRUCTIONS";
	private const string GEAR_REVEAL_DONE_LOC_STRING = "RUNE_REVEAL_DONE";
	private const string GEAR_REVEAL_BUY_ANOTHER_LOC_STRING = "RUNE_REVEAL_BUY_ANOTHER";

	//smart object pools
	private SmartObjectPool _rewardRevealPool;

	/// <summary>
	/// Filled in the same order as the sorted _rewards.Rewards; the coroutine reveals cards in this
	/// order.
	/// </summary>
	private List<NexusRewardRevealSmartElements> _rewardRevealElements = new List<NexusRewardRevealSmartElements>();
	/// <summary>
	/// Pooled card objects handed out in SetupRevealObjects and destroyed in UIC_Destroy.
	/// </summary>
	private List<GameObject> _generatedRevealObjects = new List<GameObject>();

	/// <summary>
	/// Result of the ResourceCache load, read by ResourcesLoaded and SetupRevealObjects and
	/// released in UIC_Destroy.
	/// </summary>
	private ResourceCollection _loadedObjects;

	private RewardReveals _rewards;
	private int _totalNumberOfRewardsRevealed;
	/// <summary>
	/// Set by AboutToShowGearDetails and ShowGearDetails and cleared by HideGearDetails. The reveal
	/// coroutine polls it, and OnBackPressed uses it to choose between dismissing and closing.
	/// </summary>
	private bool _waitingForUserToDismissGearCard = false;

	private GearDetailsSmartElements _gearDetails;

	/// <summary>
	/// Ids whose details card was already popped, so each gear id pops up automatically at most
	/// once per showing. Recreated in UIC_OnReadyToShow.
	/// </summary>
	private List<string> _shownGearCardIds;

	/// <summary>
	/// Assigned by the static Show after ShowView returns; read when the buy-another button is
	/// enabled.
	/// </summary>
	private bool hideBuyAnother = false;

	[Inject]
	private AudioPoolSystem _audioSystem;

	/// <summary>
	/// Collects the callbacks registered with Wait; OnFinished runs once each of them has reported
	/// through Called.
	/// </summary>
	private Waiter _showWaiter = new Waiter();

	private GearRevealPopupElements Elements
	{
		get { return (GearRevealPopupElements) _elements; }
	}

	/// <summary>
	/// Back dismisses an open details card, otherwise closes the popup. Returning true marks the
	/// press as handled in both cases.
	/// </summary>
	public override bool OnBackPressed()
	{
		if (_waitingForUserToDismissGearCard)
		{
			OnGearDetailsTouched();
		}
		else
		{
			OnDone();
		}

		return true;
	}

    public override bool UIC_Initialize(UIC_Callback callback)
	{
		//initialize prefab (should be just in the resource folder)
		SetPrefab("GearRevealPopupV");
		
		return base.UIC_Initialize(callback);
	}
	
	/// <summary>
	/// Teardown order: hide the details panel, shut down and destroy the details object, release
	/// loaded resources, then destroy the generated reveal objects.
	/// </summary>
	public override bool UIC_Destroy(UIC_Callback callback)
	{
		HideGearDetails();

		if (_gearDetails != null)
		{
			_gearDetails.Shutdown();
			UnityEngine.Object.Destroy(_gearDetails.gameObject);
			_gearDetails = null;
		}

		if (_loadedObjects != null)
		{
			_loadedObjects.ReleaseAll();
			_loadedObjects = null;
		}

		foreach (GameObject generatedObject in _generatedRevealObjects)
		{
			UnityEngine.Object.Destroy(generatedObject);
		}
		
		return base.UIC_Destroy(callback);
	}
	
	/// <summary>
	/// UIC_Show iterates _rewards, so PrepareRewards has to run here first.
	/// </summary>
	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		//build out _rewards for PrepareRewards to use
		PrepareRewards();

		_shownGearCardIds = new List<string>();

		//setup delegates
		Elements.BuyAnotherButton.clickUpCallback = BlockInput(OnBuyAnother);
		Elements.DoneNextButton.clickUpCallback = BlockInput(OnDone);

		//setup dismiss-gear delegate
		Elements.DismissGearDetailsButton.clickUpCallback = OnGearDetailsTouched;

		//localize titles
		Elements.TitleLabel.label.text = _localizationManager.Localize(GEAR_REVEAL_WINDOW_TITLE_LOC_STRING);
		Elements.BuyAnotherButton.label.text = _localizationManager.Localize(GEAR_REVEAL_BUY_ANOTHER_LOC_STRING);
		Elements.DoneNextButton.label.text = _localizationManager.Localize(GEAR_REVEAL_DONE_LOC_STRING);
		
		// Provisional value; UIC_Show sets it again and also requires that the pack can be bought
		// again.
		Elements.BuyAnotherButton.enabled = !hideBuyAnother;

		//hide gear details
		HideGearDetails();
	}
	
	public override bool UIC_Show(UIC_Callback callback)
	{
		// The finish handler is registered first. SetupRevealObjects needs both the pool and the
		// loaded textures, so it runs only when both callbacks have reported.
		_showWaiter.Wait(SmartObjectsReady).OnFinished(() =>
		{
			SetupRevealObjects();
			
			PlayRevealFanfare();

			callback(this, true);
		});

		// Builds a de-duplicated list of resource names: the details prefab plus each reward's
		// frame, reveal and hidden icons.
		List<string> objectsToLoadFromResources = new List<string>();
		objectsToLoadFromResources.Add("ui.GearDetailsSmart");

		foreach (RewardReveal reveal in _rewards.Rewards)
		{
			// A frame entry is added only when the reward has a frame icon. The name added is the
			// rarity frame of the reward's gear.
			if (!String.IsNullOrEmpty(reveal.FrameIcon) && !objectsToLoadFromResources.Contains(reveal.FrameIcon))
			{
				objectsToLoadFromResources.Add(RarityUtils.GetGearRarityFrame(reveal.GearDef.Rarity));
			}
			if (!objectsToLoadFromResources.Contains(reveal.RevealIcon))
			{
				objectsToLoadFromResources.Add(reveal.RevealIcon);
			}
			if (!objectsToLoadFromResources.Contains(reveal.HiddenIcon))
			{
				objectsToLoadFromResources.Add(reveal.HiddenIcon);
			}
		}

		// The list starts with the details prefab, so this branch is always taken.
		if (objectsToLoadFromResources.Count > 0)
		{
			_showWaiter.Wait(ResourcesLoaded);
			ResourceCache.Instance.GetResources(objectsToLoadFromResources, delegate(ResourceCollection resCollection, List<System.Object> payload)
			{
				_loadedObjects = resCollection;

				ResourcesLoaded();
			},
			null,
			delegate(ResourceError resError, List<System.Object> payload)
			{
				this.LogError("Could not load smart objects for GearRevealPopupView!");

				// On a load failure the game goes back to the main screen state.
				Injector.Instance.Get<StateController>().EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips);
			});
		}
		
		Elements.BuyAnotherButton.enabled = _domain.PackContents.CanPurchaseAgain && !hideBuyAnother;

		// The pool callback stores the pool and then reports SmartObjectsReady to the waiter.
		SmartObjectPool.GetOrCreateSmartObjectPool(GEAR_PURCHASE_REWARD_SMART, delegate(SmartObjectPool pool)
		{
			_rewardRevealPool = pool;

			SmartObjectsReady();
		});

		return base.UIC_Show();
	}

	private void SmartObjectsReady()
	{
		_showWaiter.Called(SmartObjectsReady);
	}

	/// <summary>
	/// Reuses a details element already under the positioning container if there is one; otherwise
	/// it pushes a new one built from the loaded prefab. Then it reports to the waiter.
	/// </summary>
	private void ResourcesLoaded()
	{
		GameObject detailsSmart = _loadedObjects.GetFirst("ui.GearDetailsSmart").Get() as GameObject;
		_gearDetails = Elements.GearDetailsPositioningContainer.GetComponentInChildren<GearDetailsSmartElements>();
		if (_gearDetails == null)
		{
			_gearDetails = SmartObjectUtil.PushListItem<GearDetailsSmartElements>(Elements.GearDetailsPositioningContainer, detailsSmart);
		}
		_gearDetails.Initialize(() => {});
		
		_showWaiter.Called(ResourcesLoaded);
	}

	/// <summary>
	/// Returns true and raises the waiting flag only for an id not shown yet that has a known
	/// definition. OnRewardRevealed calls it just for the flag, so the coroutine pauses before the
	/// reveal animation ends.
	/// </summary>
	private bool AboutToShowGearDetails(string id)
	{
		if (_shownGearCardIds.Contains(id))
		{
			return false;
		}
		if (_domain.GearDefinitions.GetGearDefinition(id) == null)
		{
			this.LogError("Attempted to show an invalid gear ID on the Gear Reveal details panel: " + id);
			return false;
		}
		_waitingForUserToDismissGearCard = true;
		return true;
	}

	private void ShowGearDetails(string id)
	{
		_waitingForUserToDismissGearCard = true;
		if (!_shownGearCardIds.Contains(id))
		{
			_shownGearCardIds.Add(id);
		}
		GearDefinitionDO gear = _domain.GearDefinitions.GetGearDefinition(id);
		_gearDetails.ShowGear(gear);
		Elements.GearDetailsContainer.enabled = true;
	}

	private void OnGearDetailsTouched(iGUI.iGUIElement caller = null)
	{
		HideGearDetails();
	}

	private void HideGearDetails()
	{
		Elements.GearDetailsContainer.enabled = false;
		_waitingForUserToDismissGearCard = false;
	}
	
	/// <summary>
	/// Handed to each card by ConfigureForGear. A tap reopens details even for ids already shown,
	/// because ShowGearDetails does not check _shownGearCardIds.
	/// </summary>
	public void OnDetailCardRequested(string id)
	{
		ShowGearDetails(id);
	}

	private void SetupRevealObjects()
	{
		//handle cases with <= 5 revealable rewards
		bool twoOrLessRows = (_rewards.Rewards.Count <= REVEAL_REWARDS_PER_LINE);

		float defaultCardHeight = DEFAULT_POPUP_FADE_DURATION * (Elements.GearScrollArea.rect.width - (Elements.GearScrollArea.root.guiSkin.horizontalScrollbar.fixedHeight - 1));
		
		for (int i = 0; i < _rewards.Rewards.Count; i++)
		{
			GameObject rewardRevealObject = _rewardRevealPool.GetElement();
			rewardRevealObject.SetActive(true);
			NexusRewardRevealSmartElements rewardRevealElements = SmartObjectUtil.PushListItemWithAllocatedElement<NexusRewardRevealSmartElements>(Elements.GearAspectContainer, rewardRevealObject);
			_generatedRevealObjects.Add(rewardRevealObject);
			_rewardRevealElements.Add(rewardRevealElements);
			
			// x is column * 0.25. For example, i = 7 gives column 2 (x 0.5) and row 1 (y = 1 *
			// height * 2). With five or fewer rewards every card sits at y 0.5.
			rewardRevealElements.NexusRevealObjectContainer.setPosition(new Vector2((i % REVEAL_REWARDS_PER_LINE) * 0.25f, twoOrLessRows ? 0.5f : (i / REVEAL_REWARDS_PER_LINE) * (rewardRevealElements.NexusRevealObjectContainer.positionAndSize.height * 2)));
			
			RewardReveal reward = _rewards.Rewards[i];

			rewardRevealElements.CommonConfiguration(OnRewardRevealed, true,
				(Texture) _loadedObjects.GetFirst(reward.HiddenIcon).Get(),
				(Texture) _loadedObjects.GetFirst(reward.RevealIcon).Get(),
				reward.RevealFanfare,
				OnRewardRevealedAnimationComplete);

			rewardRevealElements.ConfigureForGear(reward.GearDef.Id,
				(Texture) _loadedObjects.GetFirst(reward.FrameIcon).Get(),
				OnDetailCardRequested);

			rewardRevealElements.NexusRevealObjectContainer.refreshRect();

			// After the last card, the scroll area is sized so the content reaches that card plus
			// the scrollbar height. If the content is 1.6 times the visible height, the area
			// height becomes 1.6; it is never below 1.
			if (i == _rewards.Rewards.Count - 1)
			{
				Elements.GearScrollArea.refreshRect();

				//handle generic-ed scroll area height if we have 2 rows
				float lastCardY = rewardRevealElements.NexusRevealObjectContainer.rect.y + defaultCardHeight;
				float scrollableContentHeight = lastCardY + Elements.GearScrollArea.root.guiSkin.horizontalScrollbar.fixedHeight - 1;
				float areaHeight = scrollableContentHeight / Elements.GearScrollArea.rect.height;
				Elements.GearScrollArea.setAreaHeight(true, Mathf.Max(1.0f, areaHeight));
			}
		}
		
		// Content width excludes the vertical scrollbar.
		Elements.GearScrollArea.setAreaWidth(false, Elements.GearScrollArea.rect.width - Elements.GearScrollArea.root.guiSkin.verticalScrollbar.fixedWidth - 1);

		Elements.GearScrollArea.setVerticalScrollPosition(0.0f);
	}

	private void PlayRevealFanfare()
	{
		Elements.PopupShapeContainer.StartCoroutine(PlayRevealFanfareCoroutine());
	}

	/// <summary>
	/// Locks scrolling and reveals the cards in order. After each reveal it waits while a details
	/// card is open, then 0.5 s more, and finally unlocks.
	/// </summary>
	private IEnumerator PlayRevealFanfareCoroutine()
	{
		HideGearDetails();

		Elements.GearScrollArea.isLocked = true;

		foreach (NexusRewardRevealSmartElements revealElements in _rewardRevealElements)
		{
			revealElements.Reveal();

			// The reveal callbacks may raise the flag during Reveal. Polling once per frame holds
			// the loop until HideGearDetails clears it.
			while(_waitingForUserToDismissGearCard)
			{
				yield return null;
			}

			yield return new WaitForSeconds(TIME_BETWEEN_REWARD_REVEALS);
		}

		Elements.GearScrollArea.isLocked = false;
	}
	
	private void OnDone(iGUI.iGUIElement caller = null)
	{
		Destroy();
	}

	/// <summary>
	/// Item id is captured before purchasing. After the purchase, an open store popup receives the
	/// id; otherwise Show reopens this popup, destroying the current instance so it is rebuilt from
	/// the new pack contents.
	/// </summary>
	private void OnBuyAnother(iGUI.iGUIElement caller = null)
	{
		string itemId = _domain.PurchasingItem.ItemId;

		StoreManager.GetStoreInstance().SetHelperCallback(delegate
		{
			StoreTabsPopupView storePopup = UIC.GetView<StoreTabsPopupView>();

			if (storePopup != null)
			{
				storePopup.GearPackPurchaseCompletedCallback(itemId);
			}
			else
			{
				Show();
			}
		});

		StoreManager.GetStoreInstance().Purchase(itemId, PurchaseLocationEnum.GearRevealPopupView);
	}

	/// <summary>
	/// One reveal per gear item, then one per tome using a placeholder gear definition. Sort
	/// applies RewardReveal's own ordering.
	/// </summary>
	private void PrepareRewards()
	{
		_rewards = new RewardReveals();

		foreach (GearDO gear in _domain.PackContents.Gear)
		{
			_rewards.Rewards.Add(new RewardReveal(_domain.GearDefinitions.GetGearDefinition(gear.DefinitionId), true));
		}

		for (int i = 0; i < _domain.PackContents.TomeCount; i++)
		{
			_rewards.Rewards.Add(new RewardReveal(GearUtil.GetFakeTomeGearDefintion(), true));
		}

		_rewards.Rewards.Sort();
	}

	private void OnRewardRevealed(NexusRewardRevealSmartElements rewardElements)
	{
		ScrollToReward(rewardElements);
		// Only rewards whose stat card id matches the card's id flag a details pop-up.
		if (_rewards.Rewards.Exists(reward => reward.GearStatCardDefinitionId == rewardElements.RevealGearCardId))
		{
			AboutToShowGearDetails(rewardElements.RevealGearCardId);
		}
	}

	private void OnRewardRevealedAnimationComplete(NexusRewardRevealSmartElements rewardElements)
	{
		// AboutToShowGearDetails returns false for ids already shown, so repeats do not pop up
		// again.
		if (_rewards.Rewards.Exists(reward => reward.GearStatCardDefinitionId == rewardElements.RevealGearCardId) && AboutToShowGearDetails(rewardElements.RevealGearCardId))
		{
			ShowGearDetails(rewardElements.RevealGearCardId);
		}
	}

	/// <summary>
	/// Centers the card vertically: offset = card y − half the area height + half the card height.
	/// For example, y 400, area 300 and card 100 give 400 − 150 + 50 = 300.
	/// </summary>
	private void ScrollToReward(NexusRewardRevealSmartElements rewardElements)
	{
		if (_rewardRevealElements.Count <= REVEAL_REWARDS_PER_LINE)
		{
			return;
		}

		float scrollOffset = (rewardElements.NexusRevealObjectContainer.rect.y - (Elements.GearScrollArea.rect.height / 2)) + (rewardElements.NexusRevealObjectContainer.rect.height / 2);
		Elements.GearScrollArea.scrollToVertical(scrollOffset, TIME_TO_SCROLL_TO_REWARD);
	}

	/// <summary>
	/// Any open instance is destroyed first, so a fresh one rebuilds its rewards and objects.
	/// </summary>
	public static void Show(bool hideBuyAnother = false)
	{
		GearRevealPopupView popupView = global::UIC.GetView<GearRevealPopupView>();

		if (popupView != null)
		{
			popupView.Destroy();
		}

		popupView = global::UIC.ShowView<GearRevealPopupView>();
		popupView.hideBuyAnother = hideBuyAnother;
	}
}
