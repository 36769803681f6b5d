/*
 * Shows the rewards of a finished Nexus map. UIC_Initialize reads the map's delayed rewards from
 * TransitionInfo into _rewards and then awards them. UIC_Show loads prefabs and textures and,
 * through _showWaiter, waits for both those resources and the reveal-object pool before it lays
 * out the reveal cards and currency tiles and sends telemetry. A coroutine then reveals the cards
 * one by one, and it pauses while a first-seen unit, rune or gear details panel waits to be
 * dismissed. UIC_Destroy releases everything and runs the action passed to Configure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NexusRewardCelebrationPopupView : PopupView 
{
	/// <summary>
	/// Used in SetupRewardCurrencies both as the stagger step between tiles and as each tile's
	/// duration, so three tiles start at 0, 1 and 2.
	/// </summary>
	private const float CURRENCY_REWARD_ANIMATION_SPEED = 1f;
	private const float TIME_TO_SCROLL_TO_REWARD = 0.1f;
	/// <summary>
	/// Cards are laid out five to a row. With five or fewer rewards they share one row at y 0.5,
	/// and ScrollToReward does not scroll.
	/// </summary>
	private const int REVEAL_REWARDS_PER_LINE = 5;
	private const float TIME_BETWEEN_REWARD_REVEALS = 0.5f;
	private const string BATTLE_RESULTS_REWARD_SMART = "NexusRewardRevealSmartObject";
	/// <summary>
	/// Transition keys read by this popup. NEXUS_MAPDO_KEY must map to the NexusMapDO being
	/// celebrated. When SHOWN_OFF_OF_MAP_SCREEN is true, UIC_Destroy resets that map's progress.
	/// </summary>
	public const string NEXUS_MAPDO_KEY = "NexusMapDOKey";
	public const string SHOWN_OFF_OF_MAP_SCREEN = "ShownOffOfMapScreen";
	private const string NEXUS_REWARD_WINDOW_TITLE_LOC_STRING = "NEXUS_REWARD_WINDOW_TITLE";
	private const string NEXUS_REWARD_WINDOW_DEFAULT_INSTRUCTIONS_LOC_STRING = "NEXUS_REWARD_WINDOW_INSTRUCTIONS";
	private const string NEXUS_REWARD_REPLAY_MAP_LOC_STRING = "NEXUS_REWARD_REPLAY_MAP";
	private const string NEXUS_REWARD_BACK_TO_PVE_HUB_LOC_STRING = "NEXUS_BUTTON_LOC_STRING";
	
	/// <summary>
	/// Set by the GetOrCreateSmartObjectPool callback in UIC_Show, and filled in before
	/// SetupRevealObjects draws elements from it.
	/// </summary>
	private SmartObjectPool _rewardRevealPool = null;
	/// <summary>
	/// Holds the detail-panel prefabs and reward textures loaded in UIC_Show. UIC_Destroy releases
	/// them.
	/// </summary>
	private ResourceCollection _loadedObjects = null;
	
	/// <summary>
	/// Grows in step with _generatedRevealObjects, one entry per reward. The elements drive the
	/// reveal coroutine and the completion count, and the objects are destroyed in UIC_Destroy.
	/// </summary>
	private List<NexusRewardRevealSmartElements> _rewardRevealElements = new List<NexusRewardRevealSmartElements>();
	private List<GameObject> _generatedRevealObjects = new List<GameObject>();
	
	/// <summary>
	/// Finishes only after both SmartObjectsReady and ResourcesLoaded have been signalled. That
	/// runs the layout and reveal registered in UIC_Show.
	/// </summary>
	private Waiter _showWaiter = new Waiter();
	
	private RewardReveals _rewards = null;
	
	/// <summary>
	/// Counts finished reveal animations. When it reaches _rewardRevealElements.Count, the
	/// navigation buttons are shown.
	/// </summary>
	private int _totalNumberOfRewardsRevealed = 0;
	
	private System.Action _onWindowDismissed = null;
	
	/// <summary>
	/// Gate for the reveal coroutine. The AboutToShow and Show methods set it, and only
	/// HideRewardDetails clears it. It also decides what the back button does.
	/// </summary>
	private bool _waitingForUserToDismissRewardCard = false;
	
	private UnitDetailsSmartElements _unitDetails = null;
	/// <summary>
	/// Ids whose details panel has already opened, so a card awarded several times shows its panel
	/// only once. The rune and gear lists below work the same way.
	/// </summary>
	private List<int> _shownUnitCardIds = null;
	
	private RuneDetailsSmartElements _runeDetails = null;
	private List<string> _shownRuneCardIds = null;

	private GearDetailsSmartElements _gearDetails = null;
	private List<string> _shownGearCardIds = null;
	
	[Inject] AudioPoolSystem _audioSystem = null;
	[Inject] PrototypeSynergyService _synergyProxy = null;
	[Inject] ConsumeScreenHelper _consumeScreenHelper;
	
	/// <summary>
	/// Typed view of the base class's _elements.
	/// </summary>
	private NexusRewardCelebrationPopupElements Elements
	{
		get { return (NexusRewardCelebrationPopupElements)_elements; }	
	}
	
	/// <summary>
	/// An enabled return-to-hub button means the reveal has ended, so back leaves for the hub.
	/// Otherwise, if a details panel is pending, back dismisses it. The method returns true on
	/// every path, including when neither branch applies.
	/// </summary>
	public override bool OnBackPressed()
	{
		if(Elements.ReturnToPVEHubButton.enabled || Elements.ReturnToPVEHubButtonWithChaser.enabled)
		{
			OnReturnToPVEHubTouched();
		}
		else if(_waitingForUserToDismissRewardCard)
		{
			OnRewardDetailsTouched();
		}
		
		return true;
	}
	
	public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab("NexusRewardCelebrationPopupV");

		// Top-bar currency animations are held while the popup plays. UIC_Destroy calls
		// Elements.AllowCurrencyAnimationsToPlay when it closes.
		GlobalUi.Instance.Top.HoldSoftCurrencyAnimation();
		GlobalUi.Instance.Top.HoldPremiumCurrencyAnimation();
		
		// Must run before UIC_Show, which walks _rewards.Rewards to decide which textures to load.
		FindAllNexusRewards();
		
		_shownUnitCardIds = new List<int>();
		_shownRuneCardIds = new List<string>();
		_shownGearCardIds = new List<string>();
		
        return base.UIC_Initialize(callback);
    }
	
	public override bool UIC_Destroy(UIC_Callback callback)
	{	
		// Panels are hidden and shut down, loaded resources released and the pooled reveal objects
		// destroyed before the dismissal action runs.
		HideRewardDetails();
		if(_unitDetails != null) _unitDetails.Shutdown();
		if(_runeDetails != null) _runeDetails.Shutdown();
		if(_gearDetails != null) _gearDetails.Shutdown();
		
		if(_loadedObjects != null)
		{
			_loadedObjects.ReleaseAll();
			_loadedObjects = null;
		}
		
		foreach(GameObject generatedObject in _generatedRevealObjects)
		{
			UnityEngine.Object.Destroy(generatedObject);
		}
		
		if(_onWindowDismissed != null)
		{
			_onWindowDismissed();
		}
		
		Elements.AllowCurrencyAnimationsToPlay();
		
		// Only a popup opened off the map screen resets the map. In that case the cast needs
		// NEXUS_MAPDO_KEY to hold a NexusMapDO.
		if(TransitionInfo.ContainsKey(SHOWN_OFF_OF_MAP_SCREEN) && (bool)TransitionInfo[SHOWN_OFF_OF_MAP_SCREEN])
		{
			NexusMapDO mapDO = (NexusMapDO)TransitionInfo[NEXUS_MAPDO_KEY];
			mapDO.ResetProgressAndCompleteNexus();
		}
		
		return base.UIC_Destroy(callback);
	}
	
	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		
		// The plain and WithChaser variants of each navigation button get the same handler and
		// label, so whichever set is shown behaves alike.
		Elements.ReplayMapButton.clickUpCallback = BlockInput(OnReplayMapTouched, BusyOverlay.BusyOverlayMode.disabled, 0, "CLICKCATCHER_WAIT");
		Elements.ReturnToPVEHubButton.clickUpCallback = BlockInput(OnReturnToPVEHubTouched, BusyOverlay.BusyOverlayMode.disabled, 0, "CLICKCATCHER_WAIT");
		Elements.ReplayMapButtonWithChaser.clickUpCallback = BlockInput(OnReplayMapTouched, BusyOverlay.BusyOverlayMode.disabled, 0, "CLICKCATCHER_WAIT");
		Elements.ReturnToPVEHubButtonWithChaser.clickUpCallback = BlockInput(OnReturnToPVEHubTouched, BusyOverlay.BusyOverlayMode.disabled, 0, "CLICKCATCHER_WAIT");
		Elements.DismissRewardDetailsButton.clickUpCallback = OnRewardDetailsTouched;
		
		Elements.TitleLabel.label.text = _localizationManager.Localize(NEXUS_REWARD_WINDOW_TITLE_LOC_STRING);
		// GetChaserFlavorText returns a localization key, chosen by whether a chaser unit is among
		// the rewards.
		Elements.InstructionsLabel.label.text = _localizationManager.Localize(GetChaserFlavorText());
		string replayMapText = _localizationManager.Localize(NEXUS_REWARD_REPLAY_MAP_LOC_STRING);
		Elements.ReplayMapButtonWithChaser.label.text = replayMapText;
		Elements.ReplayMapButton.label.text = replayMapText;
		string backToHubText = _localizationManager.Localize(NEXUS_REWARD_BACK_TO_PVE_HUB_LOC_STRING);
		Elements.ReturnToPVEHubButtonWithChaser.label.text = backToHubText;
		Elements.ReturnToPVEHubButton.label.text = backToHubText;
		// Buttons stay hidden until the reveal ends. See OnRewardRevealedAnimationComplete and
		// ShowNavigationButtonsIfNoRewards.
		Elements.HideNavigationButtonsAndFlavorText();
		HideRewardDetails();
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		// Runs once the pool and resources are both ready. It does the layout, currency tiles,
		// telemetry and reveal coroutine, then reports the show as done through callback.
		_showWaiter.Wait(SmartObjectsReady).OnFinished(() =>
		{
			SetupRevealObjects();
			SetupRewardCurrencies();
			RewardTelemetry();
			PlayRevealFanfare();

			callback(this, true);
		});
						   
		// The three details panels are always requested, so the list is never empty and the load
		// below always runs. Each reward icon is added once. FrameIcon is added only when set, and
		// only gear cards read it later.
		List<string> resources = new List<string>();
		resources.Add("ui.UnitDetailsSmart");
		resources.Add("ui.RuneDetailsSmart");
		resources.Add("ui.GearDetailsSmart");
		// Gather all reveal object resources
		foreach(RewardReveal reward in _rewards.Rewards)
		{
			if(!string.IsNullOrEmpty(reward.FrameIcon) && !resources.Contains(reward.FrameIcon))
			{
				resources.Add(reward.FrameIcon);
			}

			if(!resources.Contains(reward.RevealIcon))
			{
				resources.Add(reward.RevealIcon);
			}
			
			if(!resources.Contains(reward.HiddenIcon))
			{
				resources.Add(reward.HiddenIcon);
			}
		}

		// Load the resource list
		if(resources.Count > 0)
		{
			// Registered before the pool request starts, so both waits are pending before either
			// completion callback can signal the waiter.
			_showWaiter.Wait(ResourcesLoaded);
			
			ResourceCache.Instance.GetResources(resources, delegate(ResourceCollection resCollection, List<object> payload) 
			{
				_loadedObjects = resCollection;
				ResourcesLoaded();
			},
			null,
			delegate(ResourceError resError, List<object> payload)
			{
				this.LogError("Could not load smart objects for NexusRewardCelebrationPopupView!");
				// On a load failure the popup returns to the main screen. ResourcesLoaded is never
				// signalled, so the reveal never starts.
				Injector.Instance.Get<StateController>().EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
			});
		}

		SmartObjectPool.GetOrCreateSmartObjectPool(BATTLE_RESULTS_REWARD_SMART, (SmartObjectPool pool) => 
		{
			_rewardRevealPool = pool;
			SmartObjectsReady();
		});
	
		// Passes null to the base. The real callback is reported from the waiter's OnFinished
		// above.
		return base.UIC_Show(null);
	}

	private void AwardDelayedLoot(NexusMapDO mapDO)
	{
		mapDO.AwardDelayedLootIfExists();
	}
	
	/// <summary>
	/// The action is stored and invoked from UIC_Destroy, whichever path closes the popup.
	/// </summary>
	public void Configure(System.Action dismissedAction)
	{
		_onWindowDismissed = dismissedAction;
	}
	
	/// <summary>
	/// Signals the waiter that the reveal pool is ready. The caller's lambda has already stored the
	/// pool.
	/// </summary>
	private void SmartObjectsReady()
	{
		_showWaiter.Called(SmartObjectsReady);
	}
	
	/// <summary>
	/// For each details panel, the first item already in its positioning container is reused;
	/// otherwise one instance is created from the loaded prefab. Each panel is initialized with an
	/// empty callback, and the waiter is signalled only after all three exist.
	/// </summary>
	private void ResourcesLoaded()
	{
		if(Elements.UnitDetailsPositioningContainer.itemCount == 0)
		{
			UnityEngine.Object details = _loadedObjects.GetFirst("ui.UnitDetailsSmart").Get();
			GameObject detailsGO = (GameObject)details;
			_unitDetails = SmartObjectUtil.PushListItemWithAllocatedElement<UnitDetailsSmartElements>(Elements.UnitDetailsPositioningContainer, detailsGO, -2);
		}
		else
		{
			_unitDetails = Elements.UnitDetailsPositioningContainer.items[0].gameObject.GetComponent<UnitDetailsSmartElements>();
		}
		
		_unitDetails.Initialize(() => {});

		
		if(Elements.RuneDetailsPositioningContainer.itemCount == 0)
		{
			UnityEngine.Object details = _loadedObjects.GetFirst("ui.RuneDetailsSmart").Get();
			GameObject detailsGO = (GameObject)details;
			_runeDetails = SmartObjectUtil.PushListItemWithAllocatedElement<RuneDetailsSmartElements>(Elements.RuneDetailsPositioningContainer, detailsGO, -2);
		}
		else
		{
			_runeDetails = Elements.RuneDetailsPositioningContainer.items[0].gameObject.GetComponent<RuneDetailsSmartElements>();
		}
		
		_runeDetails.Initialize(() => {});

		if(Elements.GearDetailsPositioningContainer.itemCount == 0)
		{
			UnityEngine.Object details = _loadedObjects.GetFirst("ui.GearDetailsSmart").Get();
			GameObject detailsGO = (GameObject)details;
			_gearDetails = SmartObjectUtil.PushListItemWithAllocatedElement<GearDetailsSmartElements>(Elements.GearDetailsPositioningContainer, detailsGO, -2);
		}
		else
		{
			_gearDetails = Elements.GearDetailsPositioningContainer.items[0].gameObject.GetComponent<GearDetailsSmartElements>();
		}
		
		_gearDetails.Initialize(() => {});

		_showWaiter.Called(ResourcesLoaded);
	}
	
	/// <summary>
	/// Called when a card is revealed and again when its animation ends. It returns false for an id
	/// already shown or one with no definition, and otherwise sets the wait flag. Ids are recorded
	/// only in ShowUnitDetails, so both calls return true for a first-time id.
	/// </summary>
	private bool AboutToShowUnitDetails(int id)
	{
		if(_shownUnitCardIds.Contains(id))
		{
			return false;
		}
		
		if(_domain.UnitDefinitions.FindUnitDefinition(id) == null)
		{
			this.LogError("Attempted to show an invalid Unit ID on the Nexus celebration details panel: " + id);
			return false;
		}
		
		_waitingForUserToDismissRewardCard = true;
		return true;
	}
	
	/// <summary>
	/// Records the id so later copies skip the panel, shows the base unit, clears its newly-owned
	/// flag and enables the panel. HideRewardDetails disables the panel again.
	/// </summary>
	private void ShowUnitDetails(int id)
	{
		_waitingForUserToDismissRewardCard = true;
		
		if(!_shownUnitCardIds.Contains(id))
		{
			_shownUnitCardIds.Add(id);
		}
		
		UnitDefinitionDO unit = _domain.UnitDefinitions.FindUnitDefinition(id);
		_unitDetails.ShowBaseUnit(unit);
		unit.ClearNewlyOwnedFlag();
		
		Elements.RewardDetailsContainer.enabled = true;
		Elements.UnitDetailsPositioningContainer.enabled = true;
	}
	
	/// <summary>
	/// Same rules as AboutToShowUnitDetails, keyed by the rune id string.
	/// </summary>
	private bool AboutToShowRuneDetails(string id)
	{
		if(_shownRuneCardIds.Contains(id))
		{
			return false;
		}
		
		if(_domain.RuneDefinitions.FindRuneDefinition(id) == null)
		{
			this.LogError("Attempted to show an invalid Rune ID on the Nexus Celebration details panel: " + id);
			return false;
		}
		
		_waitingForUserToDismissRewardCard = true;
		return true;
	}
	
	/// <summary>
	/// Rune counterpart of ShowUnitDetails. The rune's NewlyOwned flag is cleared directly.
	/// </summary>
	private void ShowRuneDetails(string id)
	{
		_waitingForUserToDismissRewardCard = true;
		
		if(!_shownRuneCardIds.Contains(id))
		{
			_shownRuneCardIds.Add(id);
		}
		
		RuneDefinitionDO rune = _domain.RuneDefinitions.FindRuneDefinition(id);
		_runeDetails.ShowRune(rune);
		rune.NewlyOwned = false;
		
		Elements.RewardDetailsContainer.enabled = true;
		Elements.RuneDetailsPositioningContainer.enabled = true;
	}

	/// <summary>
	/// Same rules as the unit and rune checks, looked up through GetGearDefinition.
	/// </summary>
	private bool AboutToShowGearDetails(string id)
	{
		if (_shownGearCardIds.Contains(id))
		{
			return false;
		}
		
		if (_domain.GearDefinitions.GetGearDefinition(id) == null)
		{
			this.LogError("Attempted to show an invalid Gear ID on the Nexus Celebration details panel: " + id);
			return false;
		}
		
		_waitingForUserToDismissRewardCard = true;
		return true;
	}
	
	/// <summary>
	/// Gear counterpart of ShowUnitDetails. No newly-owned flag is changed here.
	/// </summary>
	private void ShowGearDetails(string id)
	{
		_waitingForUserToDismissRewardCard = true;
		
		if (!_shownGearCardIds.Contains(id))
		{
			_shownGearCardIds.Add(id);
		}
		
		GearDefinitionDO gear = _domain.GearDefinitions.GetGearDefinition(id);
		_gearDetails.ShowGear(gear);
		
		Elements.RewardDetailsContainer.enabled = true;
		Elements.GearDetailsPositioningContainer.enabled = true;
	}

	/// <summary>
	/// The default parameter lets this serve as a button callback and also be called from
	/// OnBackPressed.
	/// </summary>
	private void OnRewardDetailsTouched(iGUI.iGUIElement caller = null)
	{
		HideRewardDetails();
	}
	
	/// <summary>
	/// Clearing the flag is what lets PlayRevealFanfareCoroutine move on to the next card.
	/// </summary>
	private void HideRewardDetails()
	{
		Elements.RewardDetailsContainer.enabled = false;
		Elements.UnitDetailsPositioningContainer.enabled = false;
		Elements.RuneDetailsPositioningContainer.enabled = false;
		Elements.GearDetailsPositioningContainer.enabled = false;
		_waitingForUserToDismissRewardCard = false;
	}
	
	private void SetupRevealObjects()
	{
		// Each card sits at x = (i % 5) * 0.25. On a single row y is 0.5; otherwise y is the row
		// index times twice the card height. For example, i = 7 of 8 cards sits at x 0.5 in row 1.
		bool singleLineOfRevealObjects = _rewards.Rewards.Count <= REVEAL_REWARDS_PER_LINE;
	
		// Extra content height added below the last card when the scroll area is sized.
		float scrollBufferSize = (DEFAULT_POPUP_FADE_DURATION * (Elements.UnitAndRuneRewardsScrollArea.rect.width - Elements.UnitAndRuneRewardsScrollArea.root.guiSkin.horizontalScrollbar.fixedHeight - 1));
		for(int i = 0; i < _rewards.Rewards.Count; ++i)
		{
			GameObject revealPoolItem = _rewardRevealPool.GetElement();
			revealPoolItem.SetActive(true);
			
			NexusRewardRevealSmartElements revealElements = SmartObjectUtil.PushListItemWithAllocatedElement<NexusRewardRevealSmartElements>(Elements.UnitAndRuneAspectContainer, revealPoolItem, -2); 
			// Entries follow the sorted order of _rewards.Rewards, which is also the reveal order.
			_generatedRevealObjects.Add(revealPoolItem);
			_rewardRevealElements.Add(revealElements);
			
			revealElements.NexusRevealObjectContainer.setPosition(new Vector2((i % REVEAL_REWARDS_PER_LINE) * 0.25f,
			                                                                               singleLineOfRevealObjects ? 0.5f : (i / REVEAL_REWARDS_PER_LINE) * (revealElements.NexusRevealObjectContainer.positionAndSize.height * 2f)));
			RewardReveal reward = _rewards.Rewards[i];
			// The second argument is true for units and gear and false for runes.
			revealElements.CommonConfiguration(OnRewardRevealed, 
			                                   reward.IsUnit || reward.IsGear,
			                                   (Texture)_loadedObjects.GetFirst(reward.HiddenIcon).Get(), 
			                                   (Texture)_loadedObjects.GetFirst(reward.RevealIcon).Get(), 
			                                   reward.RevealFanfare,
			                                   OnRewardRevealedAnimationComplete);
			
			if(reward.IsUnit)
			{
				revealElements.ConfigureForUnits(reward.UnitDef.Id, ShowUnitDetails);
			}
			else if(reward.IsRune)
			{
				revealElements.ConfigureForRunes(reward.RuneDef.Id, ShowRuneDetails);
			}
			else if (reward.IsGear)
			{
				// Gear also takes its frame texture, which UIC_Show loaded because FrameIcon was
				// set.
				revealElements.ConfigureForGear(reward.GearDef.Id, (Texture)_loadedObjects.GetFirst(reward.FrameIcon).Get(), ShowGearDetails);
			}
			
			revealElements.NexusRevealObjectContainer.refreshRect();
			
			// Update the content size to fit all elements
			if(i == _rewards.Rewards.Count - 1)
			{
				Elements.UnitAndRuneRewardsScrollArea.refreshRect();
				float contentHeight = revealElements.NexusRevealObjectContainer.rect.y + scrollBufferSize;
				float totalHeight = (contentHeight + Elements.UnitAndRuneRewardsScrollArea.root.guiSkin.horizontalScrollbar.fixedHeight - 1);
				float heightRatio = totalHeight / Elements.UnitAndRuneRewardsScrollArea.rect.height;
				
				Elements.UnitAndRuneRewardsScrollArea.setAreaHeight(true, Mathf.Max(1, heightRatio));
			}
		}
		
		// The width leaves room for the vertical scrollbar, and the view starts at the top.
		Elements.UnitAndRuneRewardsScrollArea.setAreaWidth(false, Elements.UnitAndRuneRewardsScrollArea.rect.width - Elements.UnitAndRuneRewardsScrollArea.root.guiSkin.verticalScrollbar.fixedWidth - 1);
		Elements.UnitAndRuneRewardsScrollArea.setVerticalScrollPosition(0);
	}
	
	/// <summary>
	/// Every tile is hidden first. Coins, gems, revive potions, keys and vouchers are then
	/// configured in that order, and each one with something to show adds to
	/// currencyElementsPopulated.
	/// </summary>
	private void SetupRewardCurrencies()
	{
		foreach(NexusCurrencyRewardElements currencyReward in Elements.rewardElementsList)
		{
			currencyReward.MainContainer.setEnabled(false);
		}
		
		int currencyElementsPopulated = 0;
		if(ConfigureCurrencyRewardElement(_rewards.Coins, CurrencyEnum.Gold))
		{
			currencyElementsPopulated++;
		}
		
		if(ConfigureCurrencyRewardElement(_rewards.Gems, CurrencyEnum.Gems))
		{
			currencyElementsPopulated++;
		}
		
		if(ConfigureCurrencyRewardElement(_rewards.Revive_Potions, CurrencyEnum.Revive_Potion))
		{
			currencyElementsPopulated++;
		}
		
		if(ConfigureRewardElementWithImageCycling(Elements.keyRewardElement, _rewards.Keys.icons, _rewards.Keys.amounts, _rewards.Keys.iconTints, _rewards.Keys.amountTints))
		{
			currencyElementsPopulated++;
		}
		
		if(ConfigureRewardElementWithImageCycling(Elements.voucherRewardElement, _rewards.Vouchers.icons, _rewards.Vouchers.amounts))
		{
			currencyElementsPopulated++;
		}
		
		// The helper is picked by how many tiles are shown, so positions depend on that count.
		NexusRewardCelebrationPopupElements.RewardPositionHelper helper = Elements.GetRewardPositionHelper(currencyElementsPopulated);
		
		int currencyElementsPositioned = 0;
		// Enabled tiles take helper positions 0 to n-1 in rewardElementsList order, and the loop
		// stops after n. Each tile starts CURRENCY_REWARD_ANIMATION_SPEED times its index later.
		// Only the last tile gets CurrencyAnimationsCompleted.
		foreach(NexusCurrencyRewardElements currencyReward in Elements.rewardElementsList)
		{
			if(currencyElementsPositioned >= currencyElementsPopulated)
			{
				break;
			}
			
			if(currencyReward.MainContainer.enabled)
			{
				currencyReward.MainContainer.positionAndSize.x = helper.GetRewardPosition(currencyElementsPositioned);
				System.Action animationsCompletedAction = null;
				
				if(currencyElementsPositioned == currencyElementsPopulated - 1)
				{
					animationsCompletedAction = CurrencyAnimationsCompleted;
				}
				
				currencyReward.AnimateOnScreen(CURRENCY_REWARD_ANIMATION_SPEED * currencyElementsPositioned, CURRENCY_REWARD_ANIMATION_SPEED, animationsCompletedAction);
				currencyElementsPositioned++;
			}
		}
		
		// With no tiles, no animation will call CurrencyAnimationsCompleted, so it is called here.
		if(currencyElementsPopulated == 0)
		{
			CurrencyAnimationsCompleted();
			ShowNavigationButtonsIfNoRewards();
		}
	}
	
	private void PlayRevealFanfare()
	{
		// The coroutine is hosted by PopupShapeContainer, so it stops if that object is
		// deactivated or destroyed.
		Elements.PopupShapeContainer.StartCoroutine(PlayRevealFanfareCoroutine());
	}
	
	/// <summary>
	/// Cards are revealed in list order. After each Reveal the coroutine waits frame by frame while
	/// a details panel is pending, then waits half a second. Scrolling is locked throughout, so
	/// only ScrollToReward moves the view.
	/// </summary>
	private IEnumerator PlayRevealFanfareCoroutine()
	{
		HideRewardDetails();
		Elements.UnitAndRuneRewardsScrollArea.isLocked = true;
		
		foreach(NexusRewardRevealSmartElements revealElements in _rewardRevealElements)
		{
			revealElements.Reveal();
			while (_waitingForUserToDismissRewardCard)
				yield return null;

			yield return new WaitForSeconds(TIME_BETWEEN_REWARD_REVEALS);
		}
		
		Elements.UnitAndRuneRewardsScrollArea.isLocked = false;
	}
	
	/// <summary>
	/// Returns true only when the tile exists and the amount is positive. A zero or negative amount
	/// hides the tile. A missing tile logs an error and counts as not shown.
	/// </summary>
	private bool ConfigureCurrencyRewardElement(int amount, CurrencyEnum currency)
	{
		NexusCurrencyRewardElements rewardContainer = Elements.GetRewardElement(currency);
		if(rewardContainer == null)
		{
			this.LogError("Cannot find container to display nexus reward to player: " + amount + " " + currency);
			return false;
		}
		
		if(amount <= 0)
		{
			rewardContainer.MainContainer.setEnabled(false);
			return false;
		}
		
		rewardContainer.Configure(amount);
		rewardContainer.MainContainer.setEnabled(true);
		return true;
	}
	
	/// <summary>
	/// One tile cycles through parallel lists of icons and amount strings, one entry per key or
	/// voucher type. An empty amounts list hides the tile. Tint lists are passed only for keys.
	/// </summary>
	private bool ConfigureRewardElementWithImageCycling(NexusCurrencyRewardElements element, List<string> icons, List<string> amounts, List<Color> iconTints = null, List<Color> amountTints = null)
	{
		if(amounts.Count <= 0)
		{
			element.MainContainer.setEnabled(false);
			return false;
		}
		
		element.MainContainer.setEnabled(true);
		UIImageAndLabelCycler cycler = element.MainContainer.GetComponent<UIImageAndLabelCycler>();
		cycler.Animate(icons, amounts, element.CurrencyIcon, element.CurrencyAmount, iconTints, amountTints);
		return true;
	}
	
	/// <summary>
	/// Called after the last currency tile animates. It shows navigation buttons only when there
	/// are no reveal cards; otherwise the last card's animation shows them.
	/// </summary>
	private void CurrencyAnimationsCompleted()
	{
		Elements.PlayHUDAnims();
		ShowNavigationButtonsIfNoRewards();
	}
	
	/// <summary>
	/// Passes whether any reward carries the chaser fanfare.
	/// </summary>
	private void ShowNavigationButtons()
	{
		Elements.ShowNavigationButtonsAndFlavorText(RewardsIncludeChaserUnit());
	}
	
	private void ShowNavigationButtonsIfNoRewards()
	{
		if(_rewardRevealElements.Count == 0)
		{
			ShowNavigationButtons();
		}
	}
	
	/// <summary>
	/// Returns to the main screen with a transition entry asking it to open the PvE hub popup.
	/// </summary>
	private void OnReturnToPVEHubTouched(iGUI.iGUIElement caller = null)
	{
		_audioSystem.PlayUIButtonClick();
		System.Collections.Hashtable transitionInfo = new System.Collections.Hashtable();
		transitionInfo.Add("initMainScreenPopup", "SHOW_PVE_HUB_KEY");
		
		_stateController.EnterState<MainScreenState>(transitionInfo, BusyOverlay.BusyOverlayMode.rotatingTips, 0, "CLICKCATCHER_WAIT");
	}
	
	/// <summary>
	/// When one more unit would exceed the roster limit, the player gets the roster-full message
	/// and stays here. Otherwise the nexus screen opens with this map selected.
	/// </summary>
	private void OnReplayMapTouched(iGUI.iGUIElement caller = null)
	{
		_audioSystem.PlayUIButtonClick();

		NexusMapDO mapDO = (NexusMapDO)TransitionInfo[NEXUS_MAPDO_KEY];
		
		if(_domain.Roster.PutsOverMaxRosterSizeLimit(1))
		{
			_consumeScreenHelper.RosterFullMessage();
		}
		else
		{
			_stateController.EnterState<NexusScreenState>(new Hashtable {{NexusScreenView.SELECTED_NEXUS_MAP, mapDO}}, BusyOverlay.BusyOverlayMode.disabled, 0, "CLICKCATCHER_WAIT");
		}
	}
	
	/// <summary>
	/// The key and voucher events send the first definition's inventory id and the number of
	/// definitions, not the amounts awarded. The coin and gem events read the item keys that
	/// FindAllNexusRewards uses for them. Each awarded unit and rune sends an item-gain event.
	/// </summary>
	private void RewardTelemetry()
	{
		if(HasTransitionInfoItem(NEXUS_MAPDO_KEY))
		{
			if(_domain.NexusKeyDefinitions.NexusKeyDefinitions.Count > 0)
			{
				_synergyProxy.SendGameTelemetryEvent(40033, 
				                                     SynergyTrackingEventKey.nexus_key_id, 
				                                     _domain.NexusKeyDefinitions.NexusKeyDefinitions[0].InventoryId.ToString(), 
				                                     SynergyTrackingEventKey.metadata_key, 
				                                     NEXUS_MAPDO_KEY, 
				                                     SynergyTrackingEventKey.metadata_value, 
				                                     _domain.NexusKeyDefinitions.NexusKeyDefinitions.Count.ToString());
			}
			
			if(_domain.PackVoucherDefinitions.PackVoucherDefinitions.Count > 0)
			{	
				_synergyProxy.SendGameTelemetryEvent(40034, 
				                                     SynergyTrackingEventKey.item_id, 
				                                     _domain.PackVoucherDefinitions.PackVoucherDefinitions[0].InventoryId.ToString(), 
				                                     SynergyTrackingEventKey.metadata_key, 
				                                     NEXUS_MAPDO_KEY, 
				                                     SynergyTrackingEventKey.metadata_value, 
				                                     _domain.PackVoucherDefinitions.PackVoucherDefinitions.Count.ToString());
			}
		}
		
		NexusMapDO mapDO = (NexusMapDO)GetTransitionInfoItem(NEXUS_MAPDO_KEY);
		if(mapDO.DelayedRewards.Items.ContainsKey(4))
		{
			_synergyProxy.SendRequiredTelemetryEvent(40011, 
			                                     SynergyTrackingEventKey.value, 
			                                     mapDO.DelayedRewards.Items[4].ToString(), 
			                                     SynergyTrackingEventKey.source, 
			                                     "Nexus_Event", 
			                                     SynergyTrackingEventKey.variant, 
			                                     string.Empty);
		}
		
		if(mapDO.DelayedRewards.Items.ContainsKey(1))
		{
			_synergyProxy.SendRequiredTelemetryEvent(40012, 
			                                     SynergyTrackingEventKey.value, 
			                                     mapDO.DelayedRewards.Items[1].ToString(), 
			                                     SynergyTrackingEventKey.source, 
			                                     "Nexus_Event", 
			                                     SynergyTrackingEventKey.variant, 
			                                     string.Empty);
		}
		
		foreach(UnitDO unit in mapDO.DelayedRewards.Units)
		{
			_synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_ITEM_GAIN, 
			                                     SynergyTrackingEventKey.edition_row_id, 
			                                     unit.UnitDef.Id.ToString(), 
			                                     SynergyTrackingEventKey.target, 
			                                     "Nexus_Event", 
			                                     SynergyTrackingEventKey.context, 
			                                     "Awarded");
		}
		
		foreach (RuneDO rune in mapDO.DelayedRewards.Runes)
		{
			_synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_ITEM_GAIN,
			                                     SynergyTrackingEventKey.edition_row_id,
			                                     rune.RuneDef.Id,
			                                     SynergyTrackingEventKey.target,
			                                     "Nexus_Event", 
			                                     SynergyTrackingEventKey.context, 
			                                     "Awarded");
		}
	}
	
	/// <summary>
	/// Builds _rewards from the map's delayed rewards, and counts missing from Items become 0. Keys
	/// and vouchers fill parallel lists, one entry per definition with an awarded count. Units,
	/// runes, gear and tomes become reveal cards, and the list is then sorted.
	/// </summary>
	private void FindAllNexusRewards()
	{
		_rewards = new RewardReveals();
		
		if(HasTransitionInfoItem(NEXUS_MAPDO_KEY))
		{
			NexusMapDO mapDO = (NexusMapDO)GetTransitionInfoItem(NEXUS_MAPDO_KEY);
			if(mapDO == null)
			{
				this.LogError("TransitionInfo contained something at key NexusMapDOKey but it wasn't a NexusMapDO");
				return;
			}
			
			
			// Item key 4 feeds Coins, 1 feeds Gems and 13 feeds Revive_Potions.
			if(mapDO.DelayedRewards.Items.ContainsKey(4))
			{
				_rewards.Coins = mapDO.DelayedRewards.Items[4];
			}
			else
			{
				_rewards.Coins = 0;
			}
	
			if(mapDO.DelayedRewards.Items.ContainsKey(1))
			{
				_rewards.Gems = mapDO.DelayedRewards.Items[1];
			}
			else
			{
				_rewards.Gems = 0;
			}

			if(mapDO.DelayedRewards.Items.ContainsKey(13))
			{
				_rewards.Revive_Potions = mapDO.DelayedRewards.Items[13];
			}
			else
			{
				_rewards.Revive_Potions = 0;
			}
						
			for(int i = 0; i < _domain.NexusKeyDefinitions.NexusKeyDefinitions.Count; ++i)
			{
				NexusKeyDefinitionDO currentKey = _domain.NexusKeyDefinitions.NexusKeyDefinitions[i];
				if(mapDO.DelayedRewards.Items.ContainsKey(currentKey.InventoryId))
				{
					_rewards.Keys.amounts.Add(mapDO.DelayedRewards.Items[currentKey.InventoryId].ToString());
					_rewards.Keys.icons.Add(currentKey.LargeIcon);
					_rewards.Keys.iconTints.Add(currentKey.TintColor);
					// Key icons keep their definition tint, while the amounts are always white.
					_rewards.Keys.amountTints.Add(Color.white);
				}
			}

			for(int i = 0; i < _domain.PackVoucherDefinitions.PackVoucherDefinitions.Count; ++i)
			{
				PackVoucherDefinitionDO currentPackVoucher = _domain.PackVoucherDefinitions.PackVoucherDefinitions[i];
				if(mapDO.DelayedRewards.Items.ContainsKey(currentPackVoucher.InventoryId))
				{
					_rewards.Vouchers.amounts.Add(mapDO.DelayedRewards.Items[currentPackVoucher.InventoryId].ToString());
					_rewards.Vouchers.icons.Add(currentPackVoucher.LargeIcon);
				}
			}
			
			foreach(UnitDO unit in mapDO.DelayedRewards.Units)
			{
				bool isChaser = false;
				// ChaserUnitId is nullable. A unit is flagged only when it is set and equals the
				// unit's definition id.
				if(mapDO.ChaserUnitId != null)
				{
					isChaser = unit.UnitDefinitionId == (int)mapDO.ChaserUnitId;
				}
				
				_rewards.Rewards.Add(new RewardReveal(unit.UnitDef, isChaser));
			}
			
			foreach(RuneDO rune in mapDO.DelayedRewards.Runes)
			{
				_rewards.Rewards.Add(new RewardReveal(rune.RuneDef));
			}

			foreach (GearDO gear in mapDO.DelayedRewards.Gear)
			{
				_rewards.Rewards.Add(new RewardReveal(gear.GearDefintion, true));
			}

			// One identical tome card is added per count, so a count of 3 adds three cards.
			if (mapDO.DelayedRewards.Items.ContainsKey(29))
			{
				GearDefinitionDO tome = GearUtil.GetFakeTomeGearDefintion();
				int tomeCount = mapDO.DelayedRewards.Items[29];
				for (int i = 0; i < tomeCount; i++)
				{
					_rewards.Rewards.Add(new RewardReveal(tome, true));
				}
			}

			// The sort sets the reveal order and layout, using RewardReveal's own comparison.
			_rewards.Rewards.Sort();
			
			// Runs only after everything has been read from DelayedRewards.
			AwardDelayedLoot(mapDO);
		}
		else
		{
			this.LogError("TransitionInfo did not contain key " + NEXUS_MAPDO_KEY);
		}
	}
	
	/// <summary>
	/// Reveal callback passed through CommonConfiguration. It scrolls to the card and, for a
	/// matching first-time id, calls AboutToShow to set the wait flag. Its return value is unused
	/// here, because the panel opens in OnRewardRevealedAnimationComplete.
	/// </summary>
	private void OnRewardRevealed(NexusRewardRevealSmartElements rewardElements)
	{
		ScrollToReward(rewardElements);
		
		if(rewardElements.RevealUnitCardID != null)
		{
			if(_rewards.Rewards.Exists((RewardReveal reward) => {return (reward.UnitStatCardDefinitionID != null) && (reward.UnitStatCardDefinitionID == rewardElements.RevealUnitCardID);}))
			{
				AboutToShowUnitDetails(rewardElements.RevealUnitCardID.Value);
			}
		}
		else if(!string.IsNullOrEmpty(rewardElements.RevealRuneCardID))
		{
			if(_rewards.Rewards.Exists((RewardReveal reward) => {return reward.RuneStatCardDefinitionID == rewardElements.RevealRuneCardID;}))
			{
				AboutToShowRuneDetails(rewardElements.RevealRuneCardID);
			}
		}
		else if (!string.IsNullOrEmpty(rewardElements.RevealGearCardId))
		{
			if (_rewards.Rewards.Exists((RewardReveal reward) => {return reward.GearStatCardDefinitionId == rewardElements.RevealGearCardId;}))
			{
				AboutToShowGearDetails(rewardElements.RevealGearCardId);
			}
		}
	}
	
	/// <summary>
	/// Opens the details panel for a first-time id that matches a reward, then counts this card.
	/// With 6 cards, the sixth completion shows the navigation buttons. A repeated id fails
	/// AboutToShow, so no panel opens.
	/// </summary>
	private void OnRewardRevealedAnimationComplete(NexusRewardRevealSmartElements rewardElements)
	{
		if(rewardElements.RevealUnitCardID != null)
		{
			if(_rewards.Rewards.Exists((RewardReveal reward) => {return (reward.UnitStatCardDefinitionID != null) && (reward.UnitStatCardDefinitionID == rewardElements.RevealUnitCardID);}) && AboutToShowUnitDetails(rewardElements.RevealUnitCardID.Value))
			{
				ShowUnitDetails(rewardElements.RevealUnitCardID.Value);
			}
		}
		else if(!string.IsNullOrEmpty(rewardElements.RevealRuneCardID))
		{
			if(_rewards.Rewards.Exists((RewardReveal reward) => {return reward.RuneStatCardDefinitionID == rewardElements.RevealRuneCardID;}) && AboutToShowRuneDetails(rewardElements.RevealRuneCardID))
			{
				ShowRuneDetails(rewardElements.RevealRuneCardID);
			}
		}
		else if(!string.IsNullOrEmpty(rewardElements.RevealGearCardId) && _rewards.Rewards.Exists((RewardReveal reward) => {return reward.GearStatCardDefinitionId == rewardElements.RevealGearCardId;}) && AboutToShowGearDetails(rewardElements.RevealGearCardId))
		{
			ShowGearDetails(rewardElements.RevealGearCardId);
		}
		
		_totalNumberOfRewardsRevealed++;
		if(_totalNumberOfRewardsRevealed == _rewardRevealElements.Count)
		{
			ShowNavigationButtons();
		}
	}
	
	/// <summary>
	/// Only multi-row layouts scroll. The target centers the card: y 500, view height 400 and card
	/// height 120 give 500 - 200 + 60 = 360.
	/// </summary>
	private void ScrollToReward(NexusRewardRevealSmartElements rewardElements)
	{
		if(_rewardRevealElements.Count <= REVEAL_REWARDS_PER_LINE)
		{
			return;
		}
		
		float targetPosition = rewardElements.NexusRevealObjectContainer.rect.y - (Elements.UnitAndRuneRewardsScrollArea.rect.height/2) + (rewardElements.NexusRevealObjectContainer.rect.height/2);
		Elements.UnitAndRuneRewardsScrollArea.scrollToVertical(targetPosition,TIME_TO_SCROLL_TO_REWARD);
	}
	
	/// <summary>
	/// True if any reward has the Chaser fanfare.
	/// </summary>
	private bool RewardsIncludeChaserUnit()
	{
		foreach(RewardReveal reward in _rewards.Rewards)
		{
			if(reward.RevealFanfare.Equals(RewardReveal.Fanfare.Chaser))
			{
				return true;
			}
		}
	
		return false;
	}
	
	/// <summary>
	/// Picks the map's acquired or not-acquired key. An empty key logs a warning and falls back to
	/// the default instructions key. It returns a key, not text, and needs NEXUS_MAPDO_KEY in
	/// TransitionInfo.
	/// </summary>
	private string GetChaserFlavorText()
	{
		NexusMapDO mapDO = (NexusMapDO)TransitionInfo[NEXUS_MAPDO_KEY];
		
		string flavorTextKey = null;
		bool isChaserAcquired = RewardsIncludeChaserUnit();
		if(!isChaserAcquired)
		{			
			flavorTextKey = mapDO.ChaserNotAcquiredKey;
		}
		else
		{
			flavorTextKey = mapDO.ChaserAcquiredKey;
		}
		
		if(string.IsNullOrEmpty(flavorTextKey))
		{
			if(isChaserAcquired)
			{
				this.LogWarning("We acquired the chaser unit on map " + mapDO.Id + " but there is no flavor text defined!");
			}
			else
			{
				this.LogWarning("We did not acquire the chaser unit on map " + mapDO.Id + " but there is no flavor text defined!");
			}
			return NEXUS_REWARD_WINDOW_DEFAULT_INSTRUCTIONS_LOC_STRING;
		}
		
		return flavorTextKey;
	}
}
