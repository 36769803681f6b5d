using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PackOpeningScreenView : ScreenView
{
	#region fields

	const float RUNE_FADE_IN_DURATION = 0.8f;
	const float UI_PROHIBITION_DURATION = 0.6f;
	const float BURST_DELAY = 1.8f;
	const float BURST_DURATION = 2.0f;
	const float BURST_HALF_DURATION = 1.0f;
	const float BURST_SCALE = 1.6f;
	const float RARITY_BURST_SCALE_MULTIPLIER = 0.1f;
	const float BURST_ROTATE = 90.0f;

	public const string CURRENCY_CHANGED_TITLE_LOC_KEY = "CURRENCY_CHANGED_TITLE";
	public const string CURRENCY_CHANGED_MESSAGE_LOC_KEY = "CURRENCY_CHANGED_MESSAGE";
	public const string CLAIM_ANOTHER_LOC_KEY = "CLAIM_ANOTHER";
	public const string BUY_ANOTHER_LOC_KEY = "BUY_ANOTHER";

	public const string CLEAN_EXIT_KEY = "PackOpeningScreenView.CleanExit";
    public const string HIDE_BUY_ANOTHER_KEY = "PackOpeningScreenView.HideBuyAnother";
	public const string HIDE_NAVIGATION_KEY = "PackOpeningScreenView.HideNavigation";
	public const string RETURN_TO_POST_BATTLE_FLOW = "PackOpeningScreenView.ReturnToPostBattleFlow";
	public const string RETURN_TO_ADD_ALLY_SCREEN = "PackOpeningScreenView.ReturnToAddAllyScreen";
	public const string RETURN_TO_MAIN_CAMP_SCREEN = "PackOpeningScreenView.ReturnToMainCampScreen";
	public const string RETURN_TO_CONSUME_SCREEN = "PackOpeningScreenView.ReturnToConsumeScreen";
    public const string SHOW_NEWSFEED = "PackOpeningScreenView.ShowNewsfeed";

    int _contentsIndex;

	PurchasingItemDO cachedPurchasingItem;
	Dictionary<UnitDO, ResourceHandle>	_packPrefabHandles = new Dictionary<UnitDO, ResourceHandle>();

	[Inject]
    MissionsHelper     _missionsHelper;

	[Inject]
	StorePurchaseHelper _storePurchaseHelper;

	int _numCallbacksLeft;
	UnitDO _currUnitData;

	MockPackOpenControl _mpoc;

	// set by purchase succeeded/failed callbacks to indicate whether or not the purchase should occur again or not
	bool _succeeded;
	List<string> _updatedMissionIds;

	List<ResourceHandle> 	_textureHandles = new List<ResourceHandle>();			// icons to release when closing

	Vector2 _defaultGearPos;
	Vector2 _defaultTomePos;

	int _runesShown;								// number of runes shown in current presentation
	int _gearShown;									// number of gear shown in current presentation
	int _tomeShown;									// number of tomes shown in current presentation

	bool _canUseAnotherVoucher;
	bool _presentChangeCurrencyMessage;

	public bool CanUseAnotherVoucher => _canUseAnotherVoucher;
	public bool PresentChangeCurrencyMessage => _presentChangeCurrencyMessage;

	PackOpeningScreenElements Elements => (PackOpeningScreenElements)_elements;

	#endregion

	#region unity messages and overrides

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("PackOpeningScreenV");

		_mpoc = WorldSceneSystem.Instance.GetComponentInChildren<MockPackOpenControl>();

		_domain.MissionStatus.MissionStatusUpdatedEvent += HandleMissionsUpdated;

		return base.UIC_Initialize(callback);
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		CleanupScene();
		return base.UIC_Destroy(callback);
	}

	private void PreparePurchaseState()
    {
		// We shouldn't be trying an FTUE script. It shouldn't end in the PackOpenScreen when complete. If it does we dont want to touch any state for an ongoing ftue.
		if (!_ftueManager.IsFtueScriptInPlay() && _domain.PurchasingItem.StoreItem != null)
		{
            _canUseAnotherVoucher = _domain.PackVoucherDefinitions.GetVoucherDefinition(_domain.PurchasingItem.StoreItem.Offer.CurrencyType) != null &&
				_domain.Player.CurrencyOnHand(_domain.PurchasingItem.StoreItem.Offer.CurrencyType) > 0;

            _presentChangeCurrencyMessage = !_canUseAnotherVoucher && _domain.PackVoucherDefinitions.GetVoucherDefinition(_domain.PurchasingItem.CurrencySuperType) != null;
        }
    }

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		Elements.SkipButton.label.text = _localizationManager.Localize("SKIP");

		PreparePurchaseState();

		Elements.BuyAnotherButton.label.text = _localizationManager.Localize(!CanUseAnotherVoucher ? BUY_ANOTHER_LOC_KEY : CLAIM_ANOTHER_LOC_KEY);

		Elements.nextButton.clickUpCallback 		= BlockInput(OnDone, BusyOverlay.BusyOverlayMode.disabled);
		Elements.BuyAnotherButton.clickUpCallback 	= BlockInput(OnBuyAnother, BusyOverlay.BusyOverlayMode.disabled);
		Elements.SkipButton.clickUpCallback 		= BlockInput_FTUEInputAllowed(OnSkip, BusyOverlay.BusyOverlayMode.disabled);

		Elements.PackOpenTrainingButton.clickUpCallback 	= AsyncBlockInput(OnPackOpenTrainingButton, BusyOverlay.BusyOverlayMode.rotatingTips);
		if (_domain.Player.Level >= _domain.Player.ConsumeFeatureUnlockLevel)
		{
			Elements.PackOpenTrainingButton.enabled = true;
		}
		else
		{
			Elements.PackOpenTrainingButton.enabled = false;
		}
		Elements.PackOpenRunesButton.clickUpCallback 		= AsyncBlockInput(OnPackOpenRunesButton, BusyOverlay.BusyOverlayMode.rotatingTips);
		Elements.PackOpenSquadButton.clickUpCallback 		= AsyncBlockInput(OnPackOpenSquadButton, BusyOverlay.BusyOverlayMode.rotatingTips);
		_defaultGearPos = Elements.GearContainer.positionAndSize.position;
		_defaultTomePos = Elements.TomeContainer.positionAndSize.position;

	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		ClearUIForPackOpeningAnimation();
		AudioPoolSystem.Instance.StartPackOpeningMusic();
		Elements.UnitDetailsContainer.enabled = false;
		this.ShowRuneBadge(string.Empty);
		return base.UIC_Show(callback);
	}

	public override void UIC_OnFadeInComplete()
	{
		SetupScene();
	}

	public override bool UIC_Hide(UIC_Callback callback)
	{
		// The mock pack control is assumed to have been found by this point. It is fetched during
		// initialization and again in DisplayNextUnit, but this call does not check it for null.
		_mpoc.SkipToEnd(true);

		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);

		UnlockAchievements();

		// Unsubscribing here pairs with the subscription in UIC_Initialize. Any mission updates
		// received are unlocked just before this, so none are dropped.
		_domain.MissionStatus.MissionStatusUpdatedEvent -= HandleMissionsUpdated;
		_updatedMissionIds = null;

		return base.UIC_Hide(callback);
	}

	public override bool OnBackPressed()
	{
		// The back key never leaves this screen directly. It acts as Skip while an animation is
		// playing, as Next/Done once that button is shown, and is otherwise swallowed. Returning
		// true marks the press as handled.
		if (Elements.SkipButton.enabled)		// if we're skipping just skip (same as pressing the skip button)
		{
			OnSkip(null);						// don't go back to prior view	

			return true;
		}
		else if (Elements.nextButton.enabled)	// if we can do anything else we permit it, but don't go back.
		{
			OnDone(null);

			return true;
		}
		else
		{
			return true;
		}

	}

	public override bool GU_TopUIHomeButtonEnabled()
	{
		// The home button is enabled only once every unit in the pack has been presented. An empty
		// pack enables it immediately.
		bool enabled = _contentsIndex >= _domain.PackContents.Units.Count;

		return enabled;
	}

	// rune badge on squad button
	public void ShowRuneBadge(string numberString)
	{
		if (!string.IsNullOrEmpty(numberString))
		{
			Elements.RuneBadgeContainer.enabled = true;
			Elements.RuneBadgeLabel.label.text = numberString;
		}
		else
		{
			Elements.RuneBadgeContainer.enabled = false;
		}
	}

	#endregion

	#region callbacks related to set up scripted animation

	public void SetupScene()
	{
		_contentsIndex = 0;
		_runesShown = _gearShown = _tomeShown = 0;

		_packPrefabHandles.Clear();
		// Each unit loads a base prefab and a faction prefab, and both report through
		// BaseOrFactionLoadedCallback, so the counter starts at twice the unit count. With three
		// units it starts at 6 and the first unit is shown only after all six callbacks have
		// arrived.
		_numCallbacksLeft = 2 * _domain.PackContents.Units.Count;				// each async prefab load has the potential to run two callbacks: one for the base, one for the faction

		List<object> payload;
		foreach (UnitDO unit in _domain.PackContents.Units)							// load all pack prefabs to begin
		{
			payload = new List<object>();
			payload.Add(unit);

			ResourceCache.Instance.GetResource(unit.UnitDef.UnitPrefab, AsyncPrefabLoadComplete, null, null, payload);
		}

		// Make sure all values are copied fresh in case the item changes between the purchase continue button
		// and the next one.
		string id = _domain.PurchasingItem.ItemId;
		if(id != null && _domain.Store.StoreItems.ContainsKey(id))
		{
			int itemType = _domain.Store.StoreItems[id].ItemType;
			// The purchasing item is copied only for item type 10. GetCachedStoreItem reads
			// cachedPurchasingItem.ItemId, so OnBuyAnother depends on this copy having been made.
			if(itemType == 10)
			{
				cachedPurchasingItem = _domain.PurchasingItem.copy();
			}
		}
	}

	// Callback is invoked when a prefab is loaded.
	// Grab the prefab so we can concatenate the animation lists
	private void AsyncPrefabLoadComplete(ResourceHandle resHandle, List<object> extraPayload)
	{
		GameObject go = (GameObject)resHandle.Get();
		go.SetActive(true);

		UnitDO unit = (UnitDO)extraPayload[0];
		// Dictionary.Add throws on a duplicate key, so the same UnitDO instance must not appear
		// twice in PackContents.Units within one SetupScene. SetupScene clears the dictionary
		// first so that a repeat purchase starts empty.
		_packPrefabHandles.Add(unit, resHandle);

		UnitActionsController uac = go.GetComponent<UnitActionsController>();

		uac.unitCharacterBase.SetUnitBasePrefabName(unit.UnitDef.BasePrefab, BaseOrFactionLoadedCallback);
		uac.unitCharacterBase.SetFactionPrefabName(unit.UnitDef.FactionPrefab, BaseOrFactionLoadedCallback);

		uac.interactionHandler.SetMeleePressCallback();
	}

	void BaseOrFactionLoadedCallback()
	{
		_numCallbacksLeft--;

		// Both conditions must hold before the first unit is shown. A base or faction callback can
		// fire before every unit prefab has been added to _packPrefabHandles, and DisplayNextUnit
		// indexes that dictionary by the current unit.
		if (_numCallbacksLeft <= 0 && _packPrefabHandles.Count == _domain.PackContents.Units.Count)
		{
			DisplayNextUnit();
		}
	}

	#endregion

	#region scripted animation special effects

	public void ClearUIForPackOpeningAnimation()
	{
		Elements.NextButtonsContainer.enabled 	= true;
		Elements.SquadButtonsContainer.enabled 	= false;				// turn on after burst effect starts
		Elements.nextButton.enabled 			= false;

		Elements.BuyAnotherButton.enabled 		= false;
		Elements.SkipButton.enabled 				= true;

		Elements.UnitDetailsContainer.enabled   = false;

		Elements.RuneImage.enabled 				= false;
		Elements.RuneBurstImage.enabled 			= false;

		Elements.GearContainer.setPosition(_defaultGearPos);
		Elements.GearImage.enabled 				= false;
		Elements.GearBurstImage.enabled 			= false;

		Elements.TomeContainer.setPosition(_defaultTomePos);
		Elements.TomeImage.enabled 				= false;
		Elements.TomeBurstImage.enabled 			= false;
	}

	void DisplayNextUnit()
	{
		ClearUIForPackOpeningAnimation();

		// stop any running burst animation and reset position, then clear animation info for new presentation
		iTweeniGUI.Stop(Elements.RuneBurstImage.gameObject);
		Elements.RuneBurstImage.StopAllCoroutines();

		iTweeniGUI.Stop(Elements.GearBurstImage.gameObject);
		Elements.GearBurstImage.StopAllCoroutines();
		Elements.GearContainer.setPosition(_defaultGearPos);

		iTweeniGUI.Stop(Elements.TomeBurstImage.gameObject);
		Elements.TomeBurstImage.StopAllCoroutines();
		Elements.TomeContainer.setPosition(_defaultTomePos);

		UnitDO currentUnit = _domain.PackContents.Units[_contentsIndex];

		Elements.UnitDetails.ShowBaseUnit(currentUnit.UnitDef);
		Elements.UnitDetails.ReadOnlySlots = true;

		// The control can be missing when the world scene was not ready at initialization, so it
		// is looked up again here.
		if (_mpoc == null)
		{
			_mpoc = WorldSceneSystem.Instance.GetComponentInChildren<MockPackOpenControl>();
		}

		if (_mpoc != null)
		{
			List<ResourceHandle> animations = new List<ResourceHandle>();
			animations.Add(_packPrefabHandles[currentUnit]);

			_mpoc.InitializeAndPlay(animations.ToArray(), PostPackOpeningCleanup);
		}
		else
		{
			this.LogError("PackOpeningScreenView: _mpoc == null");
			// Without the control there is no unit animation, so the item and details step runs
			// straight away and the flow can still advance.
			PostPackOpeningCleanup();
		}

		// Input stays blocked for UI_PROHIBITION_DURATION after each unit starts, so a rapid
		// second tap does not skip the new presentation.
		_coroutineCreator.DelayAction(() => { InputEnabled = true; }, UI_PROHIBITION_DURATION);
	}

	void PostPackOpeningCleanup()
	{
		// show runes, tome, etc., prepare to show unit details
		// determine what to display next, runes then gear then tomes
		if (_runesShown < _domain.PackContents.Runes.Count)
		{
			Elements.SquadButtonsContainer.enabled = true;

			RuneDO rune = _domain.PackContents.Runes[_runesShown];
			ResourceCacheUtil.LoadTextureIntoIGUIImage(rune.Icon, Elements.RuneImage, _textureHandles);

			Elements.RuneImage.enabled = true;
			Elements.RuneImage.opacity = 0.0f;
			Elements.RuneImage.fadeTo(0, 1, 0, RUNE_FADE_IN_DURATION);

			// finish full burst at progressively larger scale for higher rarity items
			// 10% incremental increase in scale for each rarity emphasized
			// could go arbitrarily large but rarity should be low (between 0 and 5).
			float burstScale = BURST_SCALE * (1 + RARITY_BURST_SCALE_MULTIPLIER * rune.Rarity);
			Elements.RuneBurstImage.enabled = true;
			Elements.RuneBurstImage.opacity = 0.0f;
			Elements.RuneBurstImage.fadeTo(1.0f, 0.0f, BURST_DELAY, BURST_DURATION, iTweeniGUI.EaseType.easeInExpo);

			Elements.RuneBurstImage.rotateTo(0.0f, BURST_ROTATE, BURST_DELAY, BURST_DURATION, iTweeniGUI.EaseType.linear);
			Elements.RuneBurstImage.scaleTo(1.0f, burstScale, BURST_DELAY, BURST_HALF_DURATION, iTweeniGUI.EaseType.linear);
			// The shrink starts at BURST_DELAY + BURST_HALF_DURATION, which is 2.8 seconds,
			// exactly when the grow ends. BURST_HALF_DURATION must stay at half of BURST_DURATION
			// so the scaling lines up with the fade and the rotation.
			Elements.RuneBurstImage.scaleTo(burstScale, 1.0f, BURST_DELAY + BURST_HALF_DURATION, BURST_HALF_DURATION, iTweeniGUI.EaseType.linear);

			_runesShown++;
		}
		else if (_gearShown < _domain.PackContents.Gear.Count)
		{
			Elements.SquadButtonsContainer.enabled = true;

			GearDO gear = _domain.PackContents.Gear[_gearShown];
			ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(RarityUtils.GetGearRarityFrame((Protos.Rarity)gear.Rarity), Elements.GearImage, 0, _textureHandles);
			ResourceCacheUtil.LoadTextureIntoIGUIImage(gear.Icon, Elements.GearImage, _textureHandles);

			Elements.GearImage.enabled = true;
			Elements.GearImage.opacity = 0.0f;
			Elements.GearImage.fadeTo(0, 1, 0, RUNE_FADE_IN_DURATION);

			// finish full burst at progressively larger scale for higher rarity items
			// 10% incremental increase in scale for each rarity emphasized
			// could go arbitrarily large but rarity should be low (between 0 and 5).
			float burstScale = BURST_SCALE * (1 + RARITY_BURST_SCALE_MULTIPLIER * (int)gear.Rarity);
			Elements.GearBurstImage.enabled = true;
			Elements.GearBurstImage.opacity = 0.0f;
			Elements.GearBurstImage.fadeTo(1.0f, 0.0f, BURST_DELAY, BURST_DURATION, iTweeniGUI.EaseType.easeInExpo);

			Elements.GearBurstImage.rotateTo(0.0f, BURST_ROTATE, BURST_DELAY, BURST_DURATION, iTweeniGUI.EaseType.linear);
			Elements.GearBurstImage.scaleTo(1.0f, burstScale, BURST_DELAY, BURST_HALF_DURATION, iTweeniGUI.EaseType.linear);
			Elements.GearBurstImage.scaleTo(burstScale, 1.0f, BURST_DELAY + BURST_HALF_DURATION, BURST_HALF_DURATION, iTweeniGUI.EaseType.linear);

			// When no rune is showing, the gear moves into the rune slot so there is no empty gap
			// on the left.
			if (!Elements.RuneImage.enabled)
			{
				Elements.GearContainer.setPosition(Elements.RuneContainer.positionAndSize.position);
			}

			_gearShown++;
		}
		else if (_tomeShown < _domain.PackContents.TomeCount)
		{
			Elements.SquadButtonsContainer.enabled = true;

			ResourceCacheUtil.LoadTextureIntoIGUIImage("tex.tomeofascension", Elements.TomeImage, _textureHandles);

			Elements.TomeImage.enabled = true;
			Elements.TomeImage.opacity = 0.0f;
			Elements.TomeImage.fadeTo(0, 1, 0, RUNE_FADE_IN_DURATION);

			// tomes have no rarity; finish the full burst as if of rarity 6
			float burstScale = BURST_SCALE * (1 + RARITY_BURST_SCALE_MULTIPLIER * 6);
			Elements.TomeBurstImage.enabled = true;
			Elements.TomeBurstImage.opacity = 0.0f;
			Elements.TomeBurstImage.fadeTo(1.0f, 0.0f, BURST_DELAY, BURST_DURATION, iTweeniGUI.EaseType.easeInExpo);

			Elements.TomeBurstImage.rotateTo(0.0f, BURST_ROTATE, BURST_DELAY, BURST_DURATION, iTweeniGUI.EaseType.linear);
			Elements.TomeBurstImage.scaleTo(1.0f, burstScale, BURST_DELAY, BURST_HALF_DURATION, iTweeniGUI.EaseType.linear);
			Elements.TomeBurstImage.scaleTo(burstScale, 1.0f, BURST_DELAY + BURST_HALF_DURATION, BURST_HALF_DURATION, iTweeniGUI.EaseType.linear);

			// The tome takes the first free slot. It goes to the rune slot when neither rune nor
			// gear is showing, and to the gear slot when exactly one of them is showing.
			if (!Elements.RuneImage.enabled && !Elements.GearImage.enabled)
			{
				Elements.TomeContainer.setPosition(Elements.RuneContainer.positionAndSize.position);
			}
			else if (!Elements.RuneImage.enabled || !Elements.GearImage.enabled)
			{
				Elements.TomeContainer.setPosition(Elements.GearContainer.positionAndSize.position);
			}

			_tomeShown++;
		}

		// animate next unit data
		_contentsIndex++;

		bool lastUnitInPack = _contentsIndex >= _domain.PackContents.Units.Count;

		// this resizes and enables the panels for the character class, description, and special abilities.
		Elements.UnitDetailsContainer.enabled = true;
		// The container has to start at zero so the bounce scale-up plays from nothing each time.
		// Without this it would resume from whatever scale the last presentation left behind.
		Elements.UnitDetailsContainer.setScale(0f);				// must directly set scale to 0 first
		// RARITY_BURST_SCALE_MULTIPLIER is used here as the duration of the details bounce, so
		// changing the rarity multiplier also changes this animation's length.
		Elements.UnitDetailsContainer.scaleTo(Vector2.one, RARITY_BURST_SCALE_MULTIPLIER, iTweeniGUI.EaseType.easeOutBounce);

		// this turns on the Next button - at that point, user can leave the page (or can choose buy again) and the NEXT button displays the next unit data
		Elements.nextButton.enabled = true;
		// Next and Skip are mutually exclusive. OnBackPressed and the FTUE next-button lookup rely
		// on this to choose an action.
		Elements.SkipButton.enabled = false;

		FTUEManager.Instance.HandleStateEventForFtue(FtueScriptEvents.UnitPurchaseNextButtonAppeared);

		Elements.nextButton.label.text = _localizationManager.Localize(lastUnitInPack ? "DONE" : "NEXT");

		// ONLY if this is the last Unit in a pack can you get to this point
        if (lastUnitInPack)
		{
			_ftueManager.HandleStateEventForFtue(FtueScriptEvents.UnitPurchaseFinished);

			// FTUE requires that the buy again button be hidden until after the user has stepped through the ftue ANYWAY, so check if there's an ongoing 
			// ftue before loading any values that will revert the state of the pack opening screen to its initial state
			if (!_ftueManager.IsFtueScriptInPlay() && !HasTransitionInfoItem(HIDE_BUY_ANOTHER_KEY))
			{
				// fallback value for 'use another voucher'
				// If the transition info says that the buy another button is to be shown, we check if we can use a voucher and if we can't, we'll show the button anyway.
				bool canUseVoucher = _domain.PurchasingItem.StoreItem != null && _domain.PackVoucherDefinitions.GetVoucherDefinition(_domain.PurchasingItem.StoreItem.Offer.CurrencyType) != null;
				// If this offer's currency has a voucher definition, the button appears only while
				// the player still holds that voucher. Otherwise the button depends only on
				// CanPurchaseAgain.
				Elements.BuyAnotherButton.enabled = _domain.PackContents.CanPurchaseAgain && (!canUseVoucher || CanUseAnotherVoucher);
			}
			bool hideNavigation = false;
			if (_domain.PackOpenTransitionInfo.TransitionInfo.ContainsKey(HIDE_NAVIGATION_KEY))
			{
				hideNavigation = (bool)_domain.PackOpenTransitionInfo.TransitionInfo[HIDE_NAVIGATION_KEY];
			}
			Elements.SquadButtonsContainer.enabled = !hideNavigation;
			if (!hideNavigation)
			{
				ShowRuneBadge(_domain.Runes.GetNumberOfRunesToShowOnBadgeString());
			}

            // The currency-change message appears only when no voucher is left, the item's super
            // type has a voucher definition, and the button is actually offered.
            // PreparePurchaseState sets the first two flags.
            if (PresentChangeCurrencyMessage && Elements.BuyAnotherButton.enabled)
            {
                _messageManager.ShowMessage(CURRENCY_CHANGED_TITLE_LOC_KEY, CURRENCY_CHANGED_MESSAGE_LOC_KEY);
            }
        }

		GlobalTopUiView topUI = UIC.GetView<GlobalTopUiView>(true);

		if (topUI != null)
		{
			topUI.HomeButtonActive = lastUnitInPack;
		}

		UnlockAchievements();
	}

	private StoreItemDO GetCachedStoreItem()
	{
		// The purchasing item does not really matter here since we already will
		// perform the pack. Instead we should use the cached value that will contain the
		// store id so we can repurchase the pack.
		StoreItemDO storeItem = null;
		// When the cached id is no longer in the store, TryGetValue leaves storeItem null and null
		// is returned.
		_domain.Store.StoreItems.TryGetValue(cachedPurchasingItem.ItemId, out storeItem);
		return storeItem;
	}

	/// <summary>
	/// Checks to see if the user can purchase the pack with the currency of the pack.
	/// Automatically accounts for the case where the pack is being purchased with a voucher.
	/// </summary>
	/// <returns><c>true</c>, if user purchase pack again was possibled, <c>false</c> otherwise.</returns>
	private bool CanUserPurchasePackAgain()
	{
		// Make sure all values are copied fresh in case the item changes between the purchase continue button
		// and the next one.
		StoreItemDO purchasingItem = GetCachedStoreItem();
		int currencyType = purchasingItem.Offer.CurrencyType;
		int price = purchasingItem.Offer.Price;
		// Currency type 6 always counts as affordable, whatever the balance. The domain falls back
		// to the injector when _domain is not set.
		return currencyType == 6
			|| price <= (_domain ?? Injector.Instance.Get<Domain>(null, null)).Player.CurrencyOnHand(currencyType);
	}

	#endregion

	#region input callbacks

	void OnBuyAnother(iGUI.iGUIElement element)
	{
		WorldSceneSystem.Instance.ClearEffects();

		_contentsIndex = 0;
		Elements.NextButtonsContainer.enabled 	= false;
		Elements.SquadButtonsContainer.enabled 	= false;				// turn on after burst effeect starts
		Elements.nextButton.enabled 			= false;

		// The pack id comes from the cached copy, not the live purchasing item, because the live
		// one can change after the first purchase. _contentsIndex is reset so the home button
		// stays off until the new pack finishes.
		StoreManager.GetStoreInstance().Purchase(GetCachedStoreItem().Id, PurchaseLocationEnum.PackOpeningScreenView);
	}

	void OnPurchaseSucceeded()
	{
		_succeeded = true;
	}

	void OnPurchaseFailed(string s)
	{
		_succeeded = false;

		AudioPoolSystem.Instance.PlayUIErrorSound();
	}

	void OnPurchaseCompleted()
	{
		// Only a successful purchase rebuilds the scene. After a failure, the UI stays as
		// OnBuyAnother left it.
		if (_succeeded)
		{
			CleanupScene();
			SetupScene();
		}
	}
		
	void OnPackOpenTrainingButton(iGUI.iGUIElement element = null)
	{
		StateController.Instance.EnterState<ConsumeSelectState>();
	}

	void OnPackOpenRunesButton(iGUI.iGUIElement element)
	{
		StateController.Instance.EnterState<RunesScreenState>();
	}

	void OnPackOpenSquadButton(iGUI.iGUIElement element = null)
	{
		StateController.Instance.EnterState<EditFormationScreenState>();
	}

	void OnNextButton(iGUI.iGUIElement element = null)
	{
		// this is mostly here for the UI Explorer - simulate user pressing next button
		OnDone(null);
	}

	void OnDone(iGUI.iGUIElement element)
	{
		
		// gracefully dispose of the mock pack open control
		if (_mpoc != null && _mpoc.currentUnitPrefabHandle != null)
		{
			_mpoc.currentUnitPrefabHandle.Release();
		}

		AudioPoolSystem.Instance.PlayUIButtonClick();

		WorldSceneSystem.Instance.ClearEffects();

		if (_contentsIndex < _domain.PackContents.Units.Count)		// there are more units to present
		{
			DisplayNextUnit();
		}
		else
		{
			Back();
		}
	}
		
	void OnSkip(iGUI.iGUIElement element)
	{
		if ( (_mpoc != null) && _mpoc.IsReadyForSkipToEnd() )
		{
			AudioPoolSystem.Instance.PlayUIButtonClick();
			_mpoc.SkipToEnd(false);
		}
	}

	#endregion

	#region screen change and or scene prep

	public void CleanupScene()
	{
		Elements.RuneImage.enabled = false;
		Elements.RuneBurstImage.enabled = false;
		Elements.GearImage.enabled = false;
		Elements.GearBurstImage.enabled = false;
		Elements.GearContainer.setPosition(_defaultGearPos);
		Elements.TomeImage.enabled = false;
		Elements.TomeBurstImage.enabled = false;
		Elements.TomeContainer.setPosition(_defaultTomePos);
		Elements.UnitDetailsContainer.enabled = false;
		ShowRuneBadge(string.Empty);

		if (_mpoc != null)
		{
			if (_mpoc.currentUnitPrefabHandle != null)
			{
				_mpoc.currentUnitPrefabHandle.Release();
			}
			_mpoc.Cleanup();
		}
	}

    private void Back()
    {
		Hashtable transitionInfo = _domain.PackOpenTransitionInfo.TransitionInfo;

        // Routes are checked in a fixed priority. A key that is present with the value false stops
        // the search, and nothing happens on Done. Only the final branch runs when none of the
        // keys exist.
        if (transitionInfo.ContainsKey(RETURN_TO_POST_BATTLE_FLOW))
        {
            if ((bool)transitionInfo[RETURN_TO_POST_BATTLE_FLOW])
            {
                ReturnToBattleFlow(transitionInfo);
            }
        }
		else if (transitionInfo.ContainsKey(RETURN_TO_ADD_ALLY_SCREEN))
		{
			if ((bool)transitionInfo[RETURN_TO_ADD_ALLY_SCREEN])
			{
				ReturnToAddAllyScreen(transitionInfo);
			}
		}
		else if (transitionInfo.ContainsKey(RETURN_TO_MAIN_CAMP_SCREEN))
		{
			if ((bool)transitionInfo[RETURN_TO_MAIN_CAMP_SCREEN])
			{
				ReturnToMainCampScreen(transitionInfo);
			}
		}
		else if (transitionInfo.ContainsKey(RETURN_TO_CONSUME_SCREEN))
		{
			if ((bool)transitionInfo[RETURN_TO_CONSUME_SCREEN])
			{
				ReturnToConsumeScreen(transitionInfo);
			}
		}
		else
		{
			Hashtable main = null;
			// Check for state exiting. This parameter allows us to return to other modes not to return to the Encounter Selection screen.
			if (!HasTransitionInfoItem(CLEAN_EXIT_KEY))
			{
				main = new Hashtable { 
					{ "initMainScreenPopup",
					"StoreTabsPopupView" },
					{ "IgnoreChimeKey",
					true }
				};

				// Add the tab logic but do not take into account because of the current cyclical popup
				// dependency created.
				if (transitionInfo.ContainsKey("OpenTabKey"))
				{
					main.Add("OpenTabKey", transitionInfo["OpenTabKey"]);
				}
			}
		
			_stateController.EnterState<MainScreenState>(main, BusyOverlay.BusyOverlayMode.rotatingTips);
        }
    }

	private void	ReturnToBattleFlow(Hashtable transitionInfo)
	{
		BattleMode battleMode = BattleMode.NONE;

        if (transitionInfo.ContainsKey ("battleMode"))
        {
            // A null battle mode is read as 0. Any other stored value must be a boxed int, or the
            // cast throws.
            battleMode = (BattleMode)(transitionInfo ["battleMode"] == null ? 0 : (int)transitionInfo ["battleMode"]);
        }
        else
        {
            this.LogError ("TransitionInfo didn't contain necessary key: BattleMatchmakingScreenView.BATTLE_MODE_INFO_KEY");
        }

		GameEventDO currentEventDO = null;

        if (transitionInfo.ContainsKey ("current-game-event"))
        {
			currentEventDO = transitionInfo ["current-game-event"] as GameEventDO;
        }
        else
        {
            this.LogError ("TransitionInfo didn't contain necessary key: GameEventDO.CURRENT_GAME_EVENT_KEY");
        }

		if (_domain.Leveling.PlayerLevelPre < _domain.Leveling.PlayerLevelPost)
		{
            UIC.ShowView<PlayerLevelUpPopupView>(transitionInfo);
		}
		else if (_domain.Leveling.AnyUnitsLevelingUp())
		{
            StateController.Instance.EnterState<LevelUpScreenState>(transitionInfo);
		}
        else if (battleMode == BattleMode.PVP_EVENT)
        {
			if (currentEventDO != null && _domain.BattleResult.EventBannerAchievementAwards.Count > 0)
			{
				UIC.ShowView<PVPEventRewardsPopupView>(transitionInfo);
			}
			else
			{
				UIC.ShowView<BattleResultsPopupView>(transitionInfo);
			}
        }
		else
		{
            UIC.ShowView<BattleResultsPopupView>(transitionInfo);
		}

		// The transition info is cleared after routing so that a later pack opening does not
		// inherit this return target.
		_domain.PackOpenTransitionInfo.Clear();
	}

	private void ReturnToAddAllyScreen(Hashtable transitionInfo)
	{
		Hashtable parameters = new Hashtable { {"initMainScreenPopup","AllyScreenView"} };

		// To maintain tier 2 button selection
		if (transitionInfo.ContainsKey("AllyPopupView.OpenTabWhenViewOpens"))
		{
			parameters.Add("AllyPopupView.OpenTabWhenViewOpens", transitionInfo["AllyPopupView.OpenTabWhenViewOpens"]);
		}

		StateController.Instance.EnterState<MainScreenState>(parameters, BusyOverlay.BusyOverlayMode.rotatingTips);

		_domain.PackOpenTransitionInfo.Clear();
	}

	private void ReturnToMainCampScreen(Hashtable transitionInfo)
	{
		Hashtable parameters = new Hashtable();
        if (transitionInfo.ContainsKey(SHOW_NEWSFEED))
        {
            parameters.Add("initMainScreenPopup", "NewsFeedPopupView");
        }

		StateController.Instance.EnterState<MainScreenState>(parameters, BusyOverlay.BusyOverlayMode.rotatingTips);

		_domain.PackOpenTransitionInfo.Clear();
	}

	private void ReturnToConsumeScreen(Hashtable transitionInfo)
	{
		StateController.Instance.EnterState<ConsumeSelectState>(null, BusyOverlay.BusyOverlayMode.rotatingTips);

		_domain.PackOpenTransitionInfo.Clear();
	}

	void GotToGemStore()
	{
		StoreTabsPopupView view = UIC.ShowView<StoreTabsPopupView>();
		view.SwitchToGemsPage(true);
	}

	#endregion

	#region achievement status tracking and updating

	void HandleMissionsUpdated(List<string> updatedMissionIds)
	{
		_updatedMissionIds = updatedMissionIds;
	}

	void UnlockAchievements()
	{
		if (_updatedMissionIds != null && _updatedMissionIds.Count > 0)
		{
			_missionsHelper.UnlockAchievementsForMissionIds(_updatedMissionIds);
			_updatedMissionIds = null;
		}
	}

	#endregion

	#region FTUE

	public override UnityEngine.MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType)
	{
		if (elementType == FtueHighlightedElements.PackOpenScreen_SquadButton)
		{
			return Elements.PackOpenSquadButton;
		}
		else if (elementType == FtueHighlightedElements.PackOpenScreen_ConsumeButton)
		{
			return Elements.PackOpenTrainingButton;
		}
		else if (elementType == FtueHighlightedElements.PackOpenScreen_RuneIcon)
		{
			return Elements.RuneImage;
		}
		else if (elementType == FtueHighlightedElements.PackOpenScreen_NextButton)
		{
			// While the animation is playing the Next button is hidden, so the FTUE highlights
			// Skip instead.
			return Elements.nextButton.enabled ? Elements.nextButton : Elements.SkipButton;
		}

		return null;
	}

	public override bool TriggerButtonEvent(FtueHighlightedElements elementType)
	{
		if(elementType == FtueHighlightedElements.PackOpenScreen_SquadButton)
		{
			OnPackOpenSquadButton();
		}

		else if (elementType == FtueHighlightedElements.PackOpenScreen_ConsumeButton)
		{
			OnPackOpenTrainingButton();
		}
		else if (elementType == FtueHighlightedElements.PackOpenScreen_NextButton)
		{
			if(Elements.nextButton.enabled)
			{
				OnNextButton();
			}
			else
			{
				// Skippers, be safe from stack overflow recursions.
				OnSkip(null);
				OnNextButton();
				OnSkip(null);
			}

		}
		return true;
	}

	public override void HighlightElementForFtue(FtueHighlightedElements elementType, float toOpacity, float duration)
	{
		if (elementType == FtueHighlightedElements.PackOpenScreen_RuneIcon)
		{
			Elements.PackOpeningFtueScrim.enabled = true;                // turn on the black scrim
			Elements.PackOpeningFtueScrim.fadeTo(0f, toOpacity, 0f, duration);      // fade in the black scrim to toOpacity
			// The rune is raised one layer above the scrim so it stays visible while everything
			// else is dimmed. ResetElementHighlightForFtue puts it back on layer 0.
			Elements.RuneContainer.setLayer(Elements.PackOpeningFtueScrim.layer + 1); // set the rune icon to the layer immediately in front of the black scrim
			GlobalUi.Instance.Top.FadeForFtue(true, duration, toOpacity);
			Elements.RuneFtueGlow.enabled = true; // turn on the glow around the rune
			UIUtils.PulseElement(Elements.RuneFtueGlow, 0.25f, toOpacity, 0.75f);
		}
	}

	public override void ResetElementHighlightForFtue(FtueHighlightedElements elementType)
	{
		// turn off the highlight operations from HighlightElementForFtue
		if (elementType == FtueHighlightedElements.PackOpenScreen_RuneIcon)
		{
			Elements.PackOpeningFtueScrim.enabled = false;
			GlobalUi.Instance.Top.FadeForFtue(false, 0f, 0f);
			Elements.RuneContainer.setLayer(0);
			Elements.RuneFtueGlow.enabled = false; // turn off the glow around the rune
		}
	}
	#endregion
}
