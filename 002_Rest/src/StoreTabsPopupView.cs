/*
 * Runs the in-game store popup, with a landing page of category buttons and one page per store
 * category. UIC_LoadUIResources starts three loads at once: the pack prefabs, a refresh of the
 * store items and the category icons. The shared waiter fires the load callback after
 * SmartObjectReady, AllDataInitialized and LoadLandingPageIconsSucceeded have each reported in.
 * After that, SetupStoreItems builds a tile for every displayable item in a single pass. Each page
 * switch (ChangePage, then a SwitchTo method, then FilterPage) only moves the existing tiles
 * between PackListBox and InactiveContainer. UIC_Show and UIC_Hide add and remove the busy,
 * dev-mode and player-change subscriptions as a pair. Purchase buttons carry a StoreItemButtonData
 * in userData, and the click handlers register a completion callback with StoreManager before they
 * call Purchase.
 */
using iGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoreTabsPopupView : PopupView
{
	/// <summary>
	/// Keys into the transition info passed when this view is opened. Each one is looked up below
	/// with GetTransitionInfoItem, GetTransitionInfoItemString or HasTransitionInfoItem.
	/// </summary>
	public const string STORE_IGNORE_CHIME_KEY = "IgnoreChimeKey";
	public const string OPEN_TAB_KEY = "OpenTabKey";
	/// <summary>
	/// SetupStoreItems casts the value to bool, so a value of any other type throws. When the value
	/// is true, the quest-for-gems tile is not created.
	/// </summary>
	public const string DISABLE_QUEST_BUTTON = "disable_store_button";
	/// <summary>
	/// Only the presence of a non-null value matters, whatever its type. It turns off both the top
	/// UI and the home button.
	/// </summary>
	public const string DISABLE_TAB_NAVIGATION = "disable_tab_navigation";
	/// <summary>
	/// The value must be a StoreItemDO. Anything else becomes null through "as", and UIC_Show then
	/// falls back to OPEN_TAB_KEY.
	/// </summary>
	public const string AUTOSCROLL_TO_STORE_ITEM = "AutoScroll_to_store_item";
	public const string STORE_ITEM_BUTTON_GLOW = "Store_Item_Button_Glow";
	/// <summary>
	/// When present, the value is cast to bool in FilterPage. The back button is hidden only when
	/// the value is true.
	/// </summary>
	public const string HIDE_BACK_BUTTON = "Hide_Back_Button";
	
	// New localization keys
	public const string STORE_TITLE_KEY = "STORE_TITLE";
	/// <summary>
	/// The page title keys also serve as the labels on the landing-page buttons that
	/// SetupStoreItems creates.
	/// </summary>
	public const string STORE_ITEMS_PAGE_TITLE_KEY = "STORE_CATEGORY_3_ITEMS_TEXT";
	public const string STORE_HEROES_PAGE_TITLE_KEY = "BUTTON_STORE_HERO_TAB";
	public const string STORE_GEMS_PAGE_TITLE_KEY = "BUTTON_STORE_GEMS_TAB";
	public const string STORE_SUBSCRIPTIONS_PAGE_TITLE_KEY = "BUTTON_STORE_SUBSCRIPTIONS_TAB";
	public const string STORE_SUBSCRIPTION_FOOTER_ACTIVE_KEY = "SUBSCRIPTION_FOOTER_ACTIVE";
	public const string STORE_SUBSCRIPTION_FOOTER_INACTIVE_KEY = "SUBSCRIPTION_FOOTER_INACTIVE";
	public const string STORE_FEATURED_PAGE_TITLE_KEY = "BUTTON_STORE_FEATURED_TAB";
	public const string STORE_QUEST_KEY = "STORE_QUEST_FOR_GEMS";
	public const string STORE_BEST_VALUE_KEY = "STORE_BEST_VALUE";
	public const string STORE_MOST_POPULAR_KEY = "STORE_MOST_POPULAR";
	public const string AVAILABLE_LOC_KEY = "AVAILABLE";
	public const string FREE_LOC_KEY = "FREE!";

	// Store category constants
	public const string STORE_CATEGORY_GEMS = "GEMS";
	/// <summary>
	/// These strings are compared with StoreItemDO.DisplayCategory in FilterPage and with
	/// StoreItemDO.Category in SetupStoreItems. ChangePage treats any string that is not listed
	/// here, including null, as the landing page.
	/// </summary>
	public const string STORE_CATEGORY_ITEMS = "ITEMS";
	public const string STORE_CATEGORY_UNITS = "UNITS";
	public const string STORE_CATEGORY_SUBSCRIPTIONS = "SUBSCRIPTIONS";
	public const string STORE_CATEGORY_FEATURED = "FEATURED";
	/// <summary>
	/// The landing page is left out of _storeCategories, so no icon is loaded for it.
	/// </summary>
	public const string STORE_CATEGORY_LANDING = "LandingPage";
	
	// Constants to identify packs using index values
	private const int BRONZE_PACK_INDEX = 0;
	/// <summary>
	/// Together with the bronze index above, these are positions in PackListBox.allItems rather
	/// than store item ids. The FTUE lookups read the bronze, silver and gold packs by these
	/// positions.
	/// </summary>
	private const int SILVER_PACK_INDEX = 1;
	private const int GOLD_PACK_INDEX = 2;
	
	private const float QUEST_BUTTON_DISABLED_OPACITY = 0.5f;
	/// <summary>
	/// Opacity given to the gem purchase buttons while a transaction is busy and the dev store is
	/// off.
	/// </summary>
	private const float PREMIUM_SYNERGY_UNAVAIL_OPACITY = 0.5f;

	// Smart objects
	private const string PACK_SMART = "ui.PackSmart";
	/// <summary>
	/// Resource keys for the five prefabs that UIC_LoadUIResources requests as one collection.
	/// SmartObjectReady resolves each key into one of the prefab fields.
	/// </summary>
	private const string GEM_PACK_SMART = "ui.GemPackSmart";
	private const string SUBSCRIPTION_PACK_SMART = "ui.SubscriptionPackSmart";
	private const string LANDING_PAGE_BUTTON_SMART = "ui.StoreLandingPageButtonSmart";
	private const string LANDING_PAGE_FEATURED_BUTTON_SMART = "ui.StoreLandingPageFeaturedButtonSmart";

	// Pane Constants
	private const int LANDING_PAGE_AMOUNT_PER_ROW = 2;
	/// <summary>
	/// Items per row for the grid layouts. The landing page uses 2. The gems page wraps at 4, and
	/// UIC_Update also multiplies by this value to find the gems scroll extent. Other pages use 99,
	/// a large count, so their tiles lay out as one horizontal row.
	/// </summary>
	private const int GEMS_PAGE_AMOUNT_PER_ROW = 4;
	private const int NON_GEMS_PAGE_AMOUNT_PER_ROW = 99;
	/// <summary>
	/// Horizontal distance passed to scrollTo for each press of an arrow button.
	/// </summary>
	private const int SCROLL_BUTTON_SCROLL_AMOUNT = 500;
	/// <summary>
	/// Duration in seconds of the scroll animation in AutoScrollToStoreItem.
	/// </summary>
	private const float AUTO_SCROLL_DURATION = 1.0f;

	// Landing Page Smart Constants
	private const int TIME_PACK_IS_NEW = 3600;
	/// <summary>
	/// Builds an icon key from a category, for example "tex.StoreCategoryGEMS". The
	/// TIME_PACK_IS_NEW value above is in seconds: SetupPack shows the NEW banner while
	/// server-adjusted time minus RevealedToUser is under 3600.
	/// </summary>
	private const string LANDING_PAGE_ICON_FORMAT = "tex.StoreCategory{0}";

	/// <summary>
	/// Filled by the injector. Used in UIC_Show to handle purchases left unprocessed while the
	/// store was not running.
	/// </summary>
	[Inject]
	private TransactionRecoveryHelper _transactionRecoveryHelper;

	/// <summary>
	/// The injected proxy that this view uses for catalog loading, localized prices, busy
	/// notifications, telemetry and focus changes.
	/// </summary>
	[Inject]
	private PrototypeSynergyService _synergyProxy;

	//Prefabs
	private UnityEngine.Object _packPrefab;
	/// <summary>
	/// Assigned in SmartObjectReady and null until the smart objects finish loading.
	/// SetupStoreItems instantiates from these fields, so it depends on that load having completed.
	/// </summary>
	private UnityEngine.Object _gemPackPrefab;
	private UnityEngine.Object _subscriptionPackPrefab;
	private UnityEngine.Object _landingPageButtonPrefab;
	private UnityEngine.Object _landingPageFeaturedButtonPrefab;

	//iGUI
	private bool _hasBeenToGemsTab; // will track if player has visited gems tab since last opening
	/// <summary>
	/// Both flags are reset in UIC_Initialize and read in UIC_Hide. The telemetry event is sent
	/// only when the gems tab was visited, and it carries the purchase flag.
	/// </summary>
	private bool _hasPurchasedGemsThisVisit; // will track if player has purchased gems this time store opening popup

	//List of Store Items
	private List<StoreItemDO> _storeItems;
	
	public StoreTabsPopupView () : base()
	{
	}

	/// <summary>
	/// Written only by FilterPage, so it stays null until the first page switch. UIC_Update and
	/// OnBackPressed use it to decide arrow visibility and back behaviour.
	/// </summary>
	public string CurrentStoreCategory
	{
		get;
		private set;
	}

	/// <summary>
	/// Backing delegate for OnViewHidden, invoked near the end of UIC_Hide.
	/// </summary>
	private System.Action _onViewHidden;

	/// <summary>
	/// Delegate.Combine returns the new handler when the current value is null. Delegate.Remove
	/// returns null once the last handler is gone, which is why UIC_Hide checks for null before
	/// invoking.
	/// </summary>
	public event System.Action OnViewHidden
	{
		add
		{
			_onViewHidden = System.Delegate.Combine(_onViewHidden, value) as System.Action;
		}
		remove
		{
			_onViewHidden = System.Delegate.Remove(_onViewHidden, value) as System.Action;
		}
	}

	/// <summary>
	/// Casts the base view's element holder. It is null until the prefab has loaded, which is why
	/// UIC_Hide and CheckPaymentPendingFlag test it.
	/// </summary>
	private StoreTabsPopupElements Elements
	{
		get { return (StoreTabsPopupElements)_elements; }
	}

	/// <summary>
	/// Top-bar premium currency visibility saved in UIC_Show and restored in UIC_Hide.
	/// </summary>
	private bool previousPremiumCurrencyVisible;

	/// <summary>
	/// Collects the handle of every texture this view loads. UIC_Destroy releases them, and so does
	/// the start of SetupStoreItems, so a rebuild lets go of the previous set.
	/// </summary>
	private List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
	/// <summary>
	/// The landing buttons are created only while this list is empty, so later SetupStoreItems runs
	/// reuse them. MoveLandingPageButtons reads index 0 of the featured list, so a page switch
	/// requires SetupStoreItems to have run first.
	/// </summary>
	private List<LandingPageSmartElement> _uiLandingPageButtons = new List<LandingPageSmartElement>();
	private List<LandingPageFeaturedSmartElement> _uiLandingPageFeaturedButton = new List<LandingPageFeaturedSmartElement>();
	/// <summary>
	/// Assigned both from the return value of GetResources and again in its success callback.
	/// SmartObjectReady reads it after the callback.
	/// </summary>
	private ResourceCollection _smartObjects;
	
	public BusyOverlay _onPremiumPurchaseBO = new BusyOverlay();
	
	// Lock the store while a transaction is active.
	private bool _LastMTXBusyState = false;
	/// <summary>
	/// The five categories that get a landing-page icon. LoadLandingPageIcons and
	/// LandingPageIconsLoaded build their keys from this same array, so the two stay in step.
	/// </summary>
	private readonly string[] _storeCategories = { STORE_CATEGORY_UNITS, STORE_CATEGORY_GEMS, STORE_CATEGORY_ITEMS, STORE_CATEGORY_SUBSCRIPTIONS, STORE_CATEGORY_FEATURED };
	/// <summary>
	/// Keyed by the formatted resource key, such as "tex.StoreCategoryUNITS", not by the bare
	/// category name.
	/// </summary>
	private Dictionary<string, Texture2D> _storeCategoryIcons = new Dictionary<string, Texture2D>();
	/// <summary>
	/// Subscription packs that have a countdown coroutine running. HashSet.Add returns false for a
	/// pack already present, which stops a second chain from starting. Removing a pack, or clearing
	/// the set in UIC_Hide, ends its chain at the next tick.
	/// </summary>
	private HashSet<SubscriptionPackSmartElements> _activeSubscriptionTimers = new HashSet<SubscriptionPackSmartElements>();

	/// <summary>
	/// Tracks the three asynchronous steps started in UIC_LoadUIResources. Each step reports in by
	/// passing its own method to Called.
	/// </summary>
	private readonly Waiter _loadUIResourcesWaiter = new Waiter();

	/// <summary>
	/// Any non-null DISABLE_TAB_NAVIGATION value disables the home button, whatever the value is.
	/// </summary>
	public override bool GU_TopUIHomeButtonEnabled ()
	{
		object item = GetTransitionInfoItem (DISABLE_TAB_NAVIGATION);
		if (item != null)
			return false;

		return true;
	}

	/// <summary>
	/// Uses the same rule as GU_TopUIHomeButtonEnabled for the whole top UI.
	/// </summary>
	public override bool GU_TopUIEnabled ()
	{
		object item = GetTransitionInfoItem (DISABLE_TAB_NAVIGATION);
		if (item != null)
			return false;

		return true;
	}

	// Every UIC_ function must return true or false so that we can use coroutines later

	public override bool UIC_Initialize (UIC_Callback callback)
	{
		// Resets the per-visit flags and the stored busy state before the base initialisation. The
		// pending-payment handler is attached here, and it tolerates a null Elements because
		// player changes can arrive before the prefab exists.
		SetPrefab ("StoreTabsPopupV");
		_LastMTXBusyState = false;
		_hasBeenToGemsTab = false;
		_hasPurchasedGemsThisVisit = false;

		// The localization manager is fetched from the injector here rather than through an
		// [Inject] field. UIC_OnReadyToShow and the page switches depend on it.
		_localizationManager = Injector.Instance.Get<LocalizationManager>(null, null);
		_domain.Player.OnChange += CheckPaymentPendingFlag;
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		// Releases every texture handle gathered by SetupStoreItems and the bullet-point loads
		// before the base teardown.
		ResourceCacheUtil.ReleaseAndClearResourceHandles (_textureHandles);

		return base.UIC_Destroy (callback);
	}

	public override bool UIC_LoadState (UIC_Callback callback)
	{
		return base.UIC_LoadState (callback);
	}

	public override bool UIC_LoadUIResources (UIC_Callback callback = null)
	{
		// If the base load fails, none of the three loads below is started and the callback is not
		// called.
		if (!base.UIC_LoadUIResources (null))
		{
			return false;
		}

		// The OnFinished action runs once all three registered steps have called Called, in any
		// order. If the smart-object load fails, only an error is logged, so this callback does
		// not fire.
		_loadUIResourcesWaiter
			.Wait (SmartObjectReady)
			.Wait (AllDataInitialized)
			.Wait (LoadLandingPageIconsSucceeded)
			.OnFinished (() => 
		{
			callback (this, true);
		});

		List<string> resources = new List<string>(new string[] 
	    { 
			PACK_SMART,
			LANDING_PAGE_BUTTON_SMART,
			LANDING_PAGE_FEATURED_BUTTON_SMART,
			GEM_PACK_SMART,
			SUBSCRIPTION_PACK_SMART
		}); 

		// smart objects
		_smartObjects = ResourceCache.Instance.GetResources (resources, 
		                                            delegate (ResourceCollection resCollection, List<object> payload) 
			{
				// Replaces the collection returned by GetResources with the one passed to the
				// callback before the prefabs are read from it.
				_smartObjects = resCollection;
				SmartObjectReady ();
			}, 
		                                            null /* dependency notification callback */, 
		                                            delegate (ResourceError resError, List<object> payload) 
			{
				this.LogError ("Could not load smart objects for StoreTabsPopupView!");
			});

		// Refreshes the store items on the domain. AllDataInitialized is the completion callback,
		// which in turn reports to the waiter.
		_domain.Store.RefreshStoreItems (AllDataInitialized);
		// The third waiter step. Its completion path is LandingPageIconsLoaded, then
		// LoadLandingPageIconsSucceeded.
		LoadLandingPageIcons ();

		return true;
	}

	private void SmartObjectReady () 
	{
		// Takes the first resource under each key. Called is reached only after all five prefab
		// fields are set, so anything run from OnFinished sees them filled.
		_packPrefab = _smartObjects.GetFirst (PACK_SMART).Get ();
		_gemPackPrefab = _smartObjects.GetFirst (GEM_PACK_SMART).Get ();
		_subscriptionPackPrefab = _smartObjects.GetFirst (SUBSCRIPTION_PACK_SMART).Get ();
		_landingPageButtonPrefab = _smartObjects.GetFirst (LANDING_PAGE_BUTTON_SMART).Get ();
		_landingPageFeaturedButtonPrefab = _smartObjects.GetFirst (LANDING_PAGE_FEATURED_BUTTON_SMART).Get ();

		_loadUIResourcesWaiter.Called (SmartObjectReady);
	}

	private void AllDataInitialized ()
	{
		// Adds the FTUE store items after the refresh and before this step reports in, so they are
		// in place by the time loading is reported finished.
		FTUEManager.Instance.AddAdditionalStoreItems ();
		_loadUIResourcesWaiter.Called (AllDataInitialized);
	}

	private void LoadLandingPageIcons ()
	{
		// Requests one texture per entry in _storeCategories, for example
		// "tex.StoreCategoryITEMS".
		List<string> resources = new List<string>();

		foreach (string category in _storeCategories)
		{
			string resourceKey = string.Format (LANDING_PAGE_ICON_FORMAT, category);
			resources.Add (resourceKey);
		}

		ResourceCache.Instance.GetResources (resources, LandingPageIconsLoaded);
	}

	private void LandingPageIconsLoaded (ResourceCollection rc, List<object> payload)
	{
		foreach (string category in _storeCategories)
		{
			string resourceKey = string.Format (LANDING_PAGE_ICON_FORMAT, category);
			// Reads the first resource under each key and keeps it under that same key, which
			// InstantiateLandingPageButton looks up later.
			Texture2D icon = rc.Get(resourceKey)[0].Get() as Texture2D;
			_storeCategoryIcons[resourceKey] = icon;
		}

		LoadLandingPageIconsSucceeded ();
	}

	private void LoadLandingPageIconsSucceeded ()
	{
		_loadUIResourcesWaiter.Called (LoadLandingPageIconsSucceeded);
	}

	void CheckPaymentPendingFlag()
	{
		// Player changes can arrive before the view has elements, or after they are gone, so both
		// references are checked first.
		if (Elements != null && Elements.ProcessingPaymentImage != null)
		{
			Elements.ProcessingPaymentImage.enabled = _domain.Player.ShowPendingPaymentIcon;
		}
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		// set up generic for all

		Elements.CloseButton.clickUpCallback = BlockInput(OnClose, BusyOverlay.BusyOverlayMode.disabled);
		// Close and back are wrapped in BlockInput. The scroll arrows are not, so they respond at
		// once.
		Elements.BackButton.clickUpCallback = BlockInput(OnToLandingPageButtonHit, BusyOverlay.BusyOverlayMode.disabled);

		Elements.LeftScrollButton.clickUpCallback = OnLeftScrollButtonUp;
		Elements.RightScrollButton.clickUpCallback = OnRightScrollButtonUp;
		
		// Together with the white reset in OnLeftScrollButtonUp, these actions clear the arrows'
		// hover tint on mouse-out and whenever they are enabled again.
		Elements.LeftScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onMouseOut");
		Elements.RightScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onMouseOut");

		Elements.LeftScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onEnable");
		Elements.RightScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onEnable");

		Elements.StoreTitleLabel.label.text = _localizationManager.Localize(STORE_TITLE_KEY);

		// set flag that notifies player that they have a pending store purchase
		CheckPaymentPendingFlag();

		// set up store items for store tabs
		SetupStoreItems();
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		// The catalog is requested only if it is not loaded yet. OnSynergyCatalogLoaded then
		// replaces the fallback prices with localized ones.
		if (!_synergyProxy.IsMTXCatalogLoaded())
		{
			_synergyProxy.LoadMTXCatalog(OnSynergyCatalogLoaded);
		}

		// Applies the current transaction state before subscribing, so the gem buttons are correct
		// even if no notification arrives.
		UpdateMTXBusyDependencies(_synergyProxy.IsTransactionInProgress());
		_synergyProxy.AddMTXBusyNotification(OnMTXBusyNotification);
		DebugOptionsScreenView.AddDevModeChangeNotification(OnDevModeChanged);
		
		// A requested auto-scroll item takes priority over OPEN_TAB_KEY. With neither present,
		// ChangePage receives null and falls to the landing page.
		StoreItemDO autoScrollToStoreItem = GetTransitionInfoItem (AUTOSCROLL_TO_STORE_ITEM) as StoreItemDO;
		
		if (autoScrollToStoreItem != null)
		{
			AutoScrollToStoreItem (autoScrollToStoreItem, AUTO_SCROLL_DURATION);
		}
		else 
		{
			// if we want to open the store to a specific tab, do it
			ChangePage (GetTransitionInfoItemString (OPEN_TAB_KEY), true);
		}

		// Disable input when FTUE is overriding input.
		Elements.PackListBox.isLocked = FTUEManager.Instance.IsFtueOverridingInput();
		// The FTUE scrim starts hidden; HighlightElementForFtue raises the pack list above the
		// scrim's layer when a highlight is needed.
		Elements.StoreFtueScrim.enabled = false;

		// The opening chime plays unless the opener asked to skip it. Only the presence of the key
		// counts, not its value.
		if (!HasTransitionInfoItem(STORE_IGNORE_CHIME_KEY))
		{
			AudioPoolSystem.Instance.PlayStoreOpenClip();
		}

		// Paired with the removal in UIC_Hide, so the handler is attached only while the view is
		// shown.
		_domain.Player.OnChange += OnPlayerDOChanged;

		// recover un-processed transactions that happened when store was not in this running state
		_transactionRecoveryHelper.HandleUnprocessedTransactions ();

		//Make sure we're showing the soft currency and not the premium
		previousPremiumCurrencyVisible = GlobalUi.Instance.Top.PremiumCurrencyVisible;
		// The value saved on the line above is put back in UIC_Hide.
		GlobalUi.Instance.Top.PremiumCurrencyVisible = true; 

		// allow parent calls
		return base.UIC_Show(callback);
	}

	public override bool UIC_Hide(UIC_Callback callback)
	{
		// Undoes the subscriptions made in UIC_Show, in the same spirit, before the elements are
		// torn down.
		_synergyProxy.RemoveMTXBusyNotification(OnMTXBusyNotification);
		DebugOptionsScreenView.RemoveDevModeChangeNotification(OnDevModeChanged);

		GlobalUi.Instance.Top.SetPremiumCurrencySelected(false);
		GlobalUi.Instance.Top.SetSoftCurrencySelected(false);

		// clean up ListBoxes, so no list elements are leaked
		// Elements may be null if the view never finished loading.
		if (Elements != null)
		{
			Elements.PackListBox.removeAll();
			Elements.LandingPageListBox.removeAll();
			Elements.LandingPageFeatured.removeAll();
			Elements.InactiveContainer.removeAll();
		}
		
		// Telemetry is sent only if the gems tab was opened during this visit. The value is "1"
		// when a gem purchase button was pressed and "0" otherwise.
		if(_hasBeenToGemsTab)
		{
			// record if the player has made a purchase in this store visit
			_synergyProxy.SendGameTelemetryEvent((int)TrackingDataSource.BITE_STORE, SynergyTrackingEventKey.SYNERGY_KEY_PLAYER_PURCHASED, _hasPurchasedGemsThisVisit ? "1" : "0", 
			                                  SynergyTrackingEventKey.SYNERGY_KEY_UNKNOWN, string.Empty, SynergyTrackingEventKey.SYNERGY_KEY_UNKNOWN, string.Empty);
		}
		
		_domain.Player.OnChange -= OnPlayerDOChanged;
		// Clearing the set makes every running subscription countdown stop at its next one-second
		// tick, because DecrementPackTimer checks membership first.
		_activeSubscriptionTimers.Clear();
		
		//Return to soft currency upon close
		GlobalUi.Instance.Top.PremiumCurrencyVisible = previousPremiumCurrencyVisible;

		// callback umbrella
		if (_onViewHidden != null)
		{
			_onViewHidden();
		}

		return base.UIC_Hide(callback);
	}
	
	/// <summary>
	/// A click on the scrim behaves exactly like the close button.
	/// </summary>
	public override void UIC_OnScrimClicked ()
	{
		OnClose ();
	}

	public override void UIC_Update()
	{
		// Arrow visibility and pack timers are updated only while the pack list is enabled. The
		// landing page always hides both arrows.
		if (Elements.PackListBox.enabled)
		{
			// update left & right arrow visibility
			if (CurrentStoreCategory == StoreTabsPopupView.STORE_CATEGORY_LANDING)
			{
				Elements.LeftScrollButton.enabled = false;
				Elements.RightScrollButton.enabled = false;
			}
			else
			{
				// Computes how far the list can scroll, using the first child's width for every
				// tile. On gems, width 200 and 4 per row give 800. On other pages, 6 children of
				// width 200 give 1200. Either total minus a list width of 600 leaves 200 or 600 as
				// the right limit. With no children, max becomes negative and the right arrow
				// stays hidden.
				float max = 0;
				var pl = Elements.PackListBox;
				if (pl.transform.childCount > 0)
				{
					var child = pl.transform.GetChild (0).GetComponent<iGUIElement>();
					if (CurrentStoreCategory == StoreTabsPopupView.STORE_CATEGORY_GEMS)
					{
						// the scroll area is equal to the width of the content container, only for gems
						max = Elements.ScrollGridLayout.amountPerRow * child.getAbsoluteRect().width;
					}
					else
					{
						max = pl.transform.childCount * child.getAbsoluteRect().width;
					}
				}
				max -= pl.getAbsoluteRect().width; 
				Elements.LeftScrollButton.enabled = pl.getHorizontalScrollPosition() > 0;
				Elements.RightScrollButton.enabled = pl.getHorizontalScrollPosition() < max;

				// Refreshes the countdown banner of each regular pack every frame. Gem and
				// subscription tiles have no PackSmartElements and are skipped.
				for (int ii = 0; ii < pl.itemCount; ++ii)
				{
					PackSmartElements packElements = pl.allItems[ii].GetComponent<PackSmartElements>();
					if (packElements == null)
						continue;

					UpdatePackTimer (packElements);
				}
			}
		}

		// base call
		base.UIC_Update ();
	}

	private void UpdatePackTimer (PackSmartElements packElements)
	{
		// The id was stored on the banner label by SetupPack, because the tile has no other direct
		// link back to its StoreItemDO.
		string id = (string)packElements.TopBannerLabel.userData;

		if (string.IsNullOrEmpty(id) || !_domain.Store.StoreItems.ContainsKey(id))
		{
			this.LogError ("Pack has invalid ID: " + (id ?? "<null>"));
			return;
		}

		StoreItemDO packData = _domain.Store.StoreItems[id];

		// An EndTime of 0 means the pack has no time limit, and the banner is left as it is.
		if (packData.EndTime != 0)
		{
			// Negative results are clamped to 0. For example, an EndTime of 1000 with a current
			// time of 400 shows 600 seconds through TimeUtil.ShortTimeString. Once the count
			// reaches 0, the tile is removed from the list.
			long timeRemaining = packData.EndTime - _domain.DeviceInfo.ServerAdjustedCurrentTime;
			timeRemaining = Mathf.Max((int)timeRemaining, 0);

			if (timeRemaining == 0)
			{
				//this element should no longer be visible, it's expired
				Elements.PackListBox.removeElement(packElements.gameObject.GetComponent<iGUIElement>());
			}
			else
			{
				//text should always show now, even if time remaining is maxed out
				packElements.TopBannerContainer.enabled = true;
				packElements.TopBannerSizingContainer.enabled = true;
				packElements.TopBannerFullLabel.enabled = false;
				packElements.TopBannerLabel.label.text = TimeUtil.ShortTimeString (timeRemaining);
				UnityEngine.Rect containerBounds = packElements.TopBannerSizingContainer.GetContentBounds();
				float width = containerBounds.width;
				packElements.TopBannerSizingContainer.setWidth (width);
			}
		}
	}

	public override bool OnBackPressed()
	{
		//this will just go back to landingpage if we're not currently there.
		if (CurrentStoreCategory != STORE_CATEGORY_LANDING && Elements.BackButton.enabled)
		{
			SwitchToLandingPage(true);
		}
		else
		{
			OnClose(null);
		}
		return true;
	}

	private void HandleQuestModeButtonClick(iGUIElement element)
	{
		// Do not process quest button events if FTUE is overriding input.
		if (FTUEManager.Instance.IsFtueOverridingInput())
		{
			return;
		}

		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		_stateController.EnterState<BattleMapScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips);
	}
	
	/// <summary>
	/// Landing-page button callbacks. Each opens one category with the tab sound and ignores its
	/// caller.
	/// </summary>
	private void OnBuyGemsTabHit(iGUIElement caller = null)
	{
		ChangePage (STORE_CATEGORY_GEMS, true);
	}

	private void OnBuyCardsTabHit(iGUIElement caller = null)
	{
		ChangePage (STORE_CATEGORY_UNITS, true);
	}

	private void OnItemsCategoryButtonClicked(iGUIElement caller = null)
	{
		ChangePage(STORE_CATEGORY_ITEMS, true);
	}

	private void OnSubscriptionsCategoryButtonClicked(iGUIElement caller = null)
	{
		ChangePage(STORE_CATEGORY_SUBSCRIPTIONS, true);
	}

	private void OnFeaturedCategoryButtonClicked(iGUIElement caller = null)
	{
		ChangePage(STORE_CATEGORY_FEATURED, true);
	}

	private void OnToLandingPageButtonHit(iGUIElement caller = null)
	{
		ChangePage(STORE_CATEGORY_LANDING, true);
	}

	private void InstantiateLandingPageButton(string store_category, iGUIEventCallback onClickCallback, string localizationKey)
	{
		// Adds a landing button for one category. If no icon was loaded under that category's key,
		// the prefab's own image stays.
		LandingPageSmartElement element = SmartObjectUtil.PushListItemSilent<LandingPageSmartElement>(Elements.LandingPageListBox, _landingPageButtonPrefab, null);

		string resourceKey = string.Format (LANDING_PAGE_ICON_FORMAT, store_category);
		if (_storeCategoryIcons.ContainsKey (resourceKey))
		{
			element.CategoryImage.image = _storeCategoryIcons[resourceKey];
		}

		element.CategoryLabel.label.text = _localizationManager.Localize (localizationKey);
		element.CategoryButton.clickUpCallback = onClickCallback;

		_uiLandingPageButtons.Add(element);
	}

	private void InstantiateLandingPageFeaturedButton(string featuredImage, iGUIEventCallback onClickCallback, string localizationKey)
	{
		LandingPageFeaturedSmartElement element = SmartObjectUtil.PushListItemSilent<LandingPageFeaturedSmartElement>(Elements.LandingPageFeatured, _landingPageFeaturedButtonPrefab, null);

		// load in the featured image if it exists from the store item, else where clear image
		if (featuredImage.Length > 0)
		{
			ResourceCacheUtil.LoadTextureIntoIGUIImage(featuredImage, element.CategoryImage, _textureHandles);
		}

		element.CategoryLabel.label.text = _localizationManager.Localize (localizationKey);
		element.CategoryButton.clickUpCallback = onClickCallback;

		_uiLandingPageFeaturedButton.Add(element);
	}

	public void SwitchToLandingPage(bool playUISound = false)
	{
		// The grid layout is set before FilterPage because FilterPage repositions with it.
		ChangeGridLayout(LANDING_PAGE_AMOUNT_PER_ROW, STORE_CATEGORY_LANDING);
		Elements.PackListBox.direction = iGUIListDirection.None;
		FilterPage(STORE_CATEGORY_LANDING, playUISound);

		Elements.StoreTitleLabel.label.text = _localizationManager.Localize(STORE_TITLE_KEY);
		
		// only on gems page
		Elements.SubtextLabel.setEnabled(false);
		Elements.SubtextLabel2.setEnabled(false);
		// This line must follow FilterPage, which re-enables the back button from
		// HIDE_BACK_BUTTON.
		Elements.BackButton.setEnabled(false);
	}

	public void SwitchToItemsPage(bool playUISound = false)
	{
		// Items, units and featured share one single-row layout and turn off the gems subtext.
		// Items and units scroll left to right; featured uses no list direction.
		ChangeGridLayout(NON_GEMS_PAGE_AMOUNT_PER_ROW, STORE_CATEGORY_ITEMS);
		Elements.PackListBox.direction = iGUIListDirection.LeftToRight;
		FilterPage(STORE_CATEGORY_ITEMS, playUISound);

		// only on gems page
		Elements.SubtextLabel.setEnabled(false);
		Elements.SubtextLabel2.setEnabled(false);
		
		Elements.StoreTitleLabel.label.text = _localizationManager.Localize(STORE_ITEMS_PAGE_TITLE_KEY);
	}

	public void SwitchToUnitsPage(bool playUISound = false)
	{
		ChangeGridLayout(NON_GEMS_PAGE_AMOUNT_PER_ROW, STORE_CATEGORY_UNITS);
		Elements.PackListBox.direction = iGUIListDirection.LeftToRight;
		FilterPage(STORE_CATEGORY_UNITS, playUISound);

		// only on gems page
		Elements.SubtextLabel.setEnabled(false);
		Elements.SubtextLabel2.setEnabled(false);
		
		// Setup rest of store page
		Elements.StoreTitleLabel.label.text = _localizationManager.Localize(STORE_HEROES_PAGE_TITLE_KEY);
	}

	public void SwitchToGemsPage(bool playUISound = false)
	{
		// Only the gems page passes isPremium, which selects premium currency in the top bar. It
		// also uses the 4-per-row wrapping layout.
		ChangeGridLayout(GEMS_PAGE_AMOUNT_PER_ROW, STORE_CATEGORY_GEMS);
		Elements.PackListBox.direction = iGUIListDirection.None;
		FilterPage(STORE_CATEGORY_GEMS, playUISound, true);

		//make the text region visible
		Elements.SubtextLabel.setEnabled(true);
		Elements.SubtextLabel.label.text = _localizationManager.Localize ("STORE_SUBTEXT_GEMS");
		Elements.SubtextLabel2.setEnabled(true);
		Elements.SubtextLabel2.label.text = _localizationManager.Localize ("GEM_STORE_STAMINA_REFRESH_DESC");
		
		//store title label is a button on hero tab, but not on gems tab
		Elements.StoreTitleLabel.label.text = _localizationManager.Localize (STORE_GEMS_PAGE_TITLE_KEY);
		
		// Recorded so that UIC_Hide sends the purchase telemetry for this visit.
		_hasBeenToGemsTab = true;
	}

	public void SwitchToSubscriptionsPage(bool playUISound = false)
	{
		ChangeGridLayout(NON_GEMS_PAGE_AMOUNT_PER_ROW, STORE_CATEGORY_SUBSCRIPTIONS);
		Elements.PackListBox.direction = iGUIListDirection.LeftToRight;
		//make the text region visible
		Elements.SubtextLabel.setEnabled(true);
		Elements.SubtextLabel.label.text = _localizationManager.Localize ("STORE_SUBTEXT_SUBSCRIPTIONS");
		Elements.SubtextLabel2.setEnabled(true);
		Elements.SubtextLabel2.label.text = _localizationManager.Localize ("STORE_SUBTEXT2_SUBSCRIPTIONS");

		FilterPage(STORE_CATEGORY_SUBSCRIPTIONS, playUISound);
		
		// Setup rest of store page
		Elements.StoreTitleLabel.label.text = _localizationManager.Localize (STORE_SUBSCRIPTIONS_PAGE_TITLE_KEY);
	}

	public void SwitchToFeaturedPage(bool playUISound = false)
	{
		ChangeGridLayout(NON_GEMS_PAGE_AMOUNT_PER_ROW, STORE_CATEGORY_FEATURED);
		Elements.PackListBox.direction = iGUIListDirection.None;
		FilterPage(STORE_CATEGORY_FEATURED, playUISound);

		// only on gems page
		Elements.SubtextLabel.setEnabled(false);
		Elements.SubtextLabel2.setEnabled(false);
		
		Elements.StoreTitleLabel.label.text = _localizationManager.Localize(STORE_FEATURED_PAGE_TITLE_KEY);
	}

	private void FilterPage(string storeCategory, bool playUITabSound = false, bool isPremium = false)
	{
		// Every page switch ends up here. It records the category, sets the back button and the
		// currency highlight, moves each tile to the list or to storage, and then shows the
		// coming-soon label if the page is empty.
		CurrentStoreCategory = storeCategory;

		// set back button
		Elements.BackButton.setEnabled (!HasTransitionInfoItem (HIDE_BACK_BUTTON) || (bool)GetTransitionInfoItem (HIDE_BACK_BUTTON) == false);

		GlobalUi.Instance.Top.SetPremiumCurrencySelected(isPremium);
		GlobalUi.Instance.Top.SetSoftCurrencySelected(!isPremium);

		if (playUITabSound)
		{
			AudioPoolSystem.Instance.PlayUITabSound();
		}
		
		int featuredCount = 0;
		int subscriptionCount = 0;

		// includeInactive is true, and the search covers everything under Elements, so tiles
		// parked in InactiveContainer are found again and can move back.
		var packs = Elements.gameObject.GetComponentsInChildren<PackSmartElements>(true);
		for (int i = 0; i < packs.Length; ++i)
		{
			if (packs[i].ItemData.DisplayCategory == storeCategory )
			{
				packs[i].transform.parent = Elements.PackListBox.transform;
			}
			else
			{
				packs[i].transform.parent = Elements.InactiveContainer.transform;
			}
			
			// Counts featured packs wherever they sit, so the coming-soon check on the featured
			// page sees all of them.
			if (packs[i].ItemData.DisplayCategory == STORE_CATEGORY_FEATURED)
			{
				++featuredCount;
			}
		}

		// gems pages
		var gemPacks = Elements.gameObject.GetComponentsInChildren<GemPackSmartElements>(true);
		// Gem tiles, including the quest tile, show only on the gems page, whatever their
		// DisplayCategory.
		for (int i = 0; i < gemPacks.Length; ++i)
		{
			if (storeCategory == STORE_CATEGORY_GEMS)
			{
				gemPacks[i].transform.parent = Elements.PackListBox.transform;
			}
			else
			{
				gemPacks[i].transform.parent = Elements.InactiveContainer.transform;
			}
		}

		// subscription pages
		var subscriptionPacks = Elements.gameObject.GetComponentsInChildren<SubscriptionPackSmartElements>(true);
		for (int i = 0; i < subscriptionPacks.Length; ++i)
		{
			if (storeCategory == STORE_CATEGORY_SUBSCRIPTIONS)
			{
				subscriptionPacks[i].transform.parent = Elements.PackListBox.transform;
			}
			else
			{
				subscriptionPacks[i].transform.parent = Elements.InactiveContainer.transform;
			}

			// Counts every subscription tile found. The subscriptions page therefore shows coming
			// soon only when no subscription tile exists at all.
			++subscriptionCount;
		}

		// landing page buttons
		if (storeCategory != STORE_CATEGORY_LANDING)
		{
			// On any other page, both landing lists are parked in the inactive container.
			MoveLandingPageButtons(Elements.InactiveContainer.transform, Elements.InactiveContainer.transform);
		}
		else
		{
			MoveLandingPageButtons(Elements.LandingPageListBox.transform, Elements.LandingPageFeatured.transform);
		}

		// finalize pane
		Elements.PackListBox.refreshRect();
		Elements.LandingPageListBox.refreshRect();
		Elements.LandingPageFeatured.refreshRect();

		// Notifies the FTUE with this view's name after each page switch, unless the FTUE is off
		// or a reset is in progress.
		if (_ftueManager.FtueState != FTUEState.Off && !_lifecycleController.ResetInProgress)
		{
			_ftueManager.OnFTUESignal(Name);
		}

		// Only landing, featured and gems are repositioned here. Items, units and subscriptions
		// rely on the LeftToRight list direction set by their SwitchTo method.
		if (storeCategory == STORE_CATEGORY_LANDING)
		{
			Elements.LandingGridLayout.Reposition("TopToBottom");
		}
		else if (storeCategory == STORE_CATEGORY_FEATURED)
		{
			Elements.ScrollGridLayout.Reposition("LeftToRight");
		}
		else if (storeCategory == STORE_CATEGORY_GEMS)
		{
			Elements.ScrollGridLayout.Reposition("LeftToRightAndWrap");
		}

		// if there are no featured packs and we are in the featured store category, show the "coming soon" message
		if (storeCategory == STORE_CATEGORY_FEATURED && featuredCount == 0)
		{
			Elements.ComingSoonLabel.label.text = _localizationManager.Localize("STORE_COMING_SOON_LABEL");
			Elements.ComingSoonLabel.setEnabled(true);
		}
		else if (storeCategory == STORE_CATEGORY_SUBSCRIPTIONS && subscriptionCount == 0)
		{
			Elements.ComingSoonLabel.label.text = _localizationManager.Localize("STORE_COMING_SOON_LABEL");
			Elements.ComingSoonLabel.setEnabled(true);
			Elements.SubtextLabel.setEnabled(false);
			Elements.SubtextLabel2.setEnabled(false);
		}
		else
		{
			Elements.ComingSoonLabel.enabled = false;
		}
	}

	private void MoveLandingPageButtons(Transform moveToMain, Transform moveToFeatured)
	{
		for (int i = 0; i < _uiLandingPageButtons.Count; i++)
		{
			// Moves every landing button but only the first featured button. This throws if no
			// featured button was created.
			_uiLandingPageButtons[i].transform.parent = moveToMain;
			_uiLandingPageButtons[i].gameObject.SetActive(true);
		}
		_uiLandingPageFeaturedButton[0].transform.parent = moveToFeatured;
		_uiLandingPageFeaturedButton[0].gameObject.SetActive(true);
	}

	private void OnClose(iGUIElement caller = null)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		
		// Clears the shared pack-open transition info and resets the scroll position before the
		// view is destroyed.
		_domain.PackOpenTransitionInfo.Clear();
		
		Elements.PackListBox.setScrollPosition(Vector2.zero);

		Destroy();
	}

	private void OnLeftScrollButtonUp(iGUIElement caller = null)
	{
		// on mouse up, set hover color to white
		iGUIButton button = (iGUIButton)caller;      
		button.backgroundColor = Color.white;

		var pl = Elements.PackListBox; 
		// Shifts the horizontal position by 500 and keeps the vertical one, for example from 700
		// to 200.
		pl.scrollTo (new Vector2 (pl.getHorizontalScrollPosition () - SCROLL_BUTTON_SCROLL_AMOUNT, pl.getVerticalScrollPosition ()));
	}

	private void OnRightScrollButtonUp(iGUIElement caller = null)
	{
		var pl = Elements.PackListBox; 
		pl.scrollTo (new Vector2 (pl.getHorizontalScrollPosition () + SCROLL_BUTTON_SCROLL_AMOUNT, pl.getVerticalScrollPosition ()));
	}

	private void AutoScrollToStoreItem(StoreItemDO storeItem, float scrollDuration)
	{
		// change store gui pages
		ChangePage (storeItem.DisplayCategory, true);

		// scroll to store item in sub menu
		List<PackSmartElements> storeItems = new List<PackSmartElements>(Elements.PackListBox.GetComponentsInChildren<PackSmartElements>(true));

		// Matches on store item id. Gem and subscription tiles have no PackSmartElements, so only
		// regular packs can be scrolled to.
		PackSmartElements packElements = storeItems.Find (x => x.ItemData.Id == storeItem.Id);

		if (packElements == null)
		{
			return;
		}

		iGUIContainer container = packElements.GetComponent<iGUIContainer>();

		if (container == null) 
		{
			// Scroll animation doesn't work if the pack element isn't an iGUIContainer.
			// If you get this error, take a peek at the prefab and please make sure everything is setup correctly.
			this.LogError (string.Format("Attempted to autoscroll in store. Could not find iGUIContainer on smart object {0}. The pack is probably not setup correctly, please check prefab", packElements.gameObject.name));
			return;
		}

		// center the carousel on the pack, assuming the pack is in the center
		var bounds = container.getAbsoluteRect();
		// Subtracts half the tile width and then a full width from the tile's center. For example,
		// center 1100 and width 200 give 800, which leaves one tile of space to the left. The
		// result is clamped between 0 and the scroll area width.
		var scrollHorizontal = Mathf.Clamp (container.center.x - (0.5f * bounds.width) - bounds.width, 0, Elements.PackListBox.GetScrollArea().width);
		Elements.PackListBox.scrollTo(new Vector2(scrollHorizontal, bounds.y), scrollDuration);
	}

	private void ChangePage (string store_category, bool playUISound)
	{
		// A string switch sends null and every unlisted category to the default branch, which is
		// the landing page.
		switch (store_category) {
		case STORE_CATEGORY_GEMS:
			SwitchToGemsPage(playUISound);
			break;
		case STORE_CATEGORY_ITEMS:
			SwitchToItemsPage(playUISound);
			break;
		case STORE_CATEGORY_UNITS:
			SwitchToUnitsPage(playUISound);
			break;
		case STORE_CATEGORY_SUBSCRIPTIONS:
			SwitchToSubscriptionsPage(playUISound);
			break;
		case STORE_CATEGORY_FEATURED:
			SwitchToFeaturedPage(playUISound);
			break;
		default:
			SwitchToLandingPage(playUISound);
			break;
		}
	}

	private void ChangeGridLayout (int amountPerRow, string storeCategory)
	{
		// The landing page has its own grid. All other pages share ScrollGridLayout.
		if (storeCategory == STORE_CATEGORY_LANDING)
		{
			var pl = Elements.LandingGridLayout;
			pl.amountPerRow = amountPerRow;
		}
		else
		{
			var pl = Elements.ScrollGridLayout;
			pl.amountPerRow = amountPerRow;
		}
	}

	public void SetupStoreItems()
	{
		// Starts by releasing the textures of any earlier build, because every tile below loads
		// its images again.
		ResourceCacheUtil.ReleaseAndClearResourceHandles (_textureHandles);

		// The items are copied into a new list, so the sort by Order leaves the domain's
		// collection untouched. Items with equal Order may come out in either order.
		_storeItems = new List<StoreItemDO> (_domain.Store.ItemsToDisplay ());
		// we need the gem pack and store items sorted to make it easier to set up the store panes
		_storeItems.Sort (SortPacks);

		Elements.InactiveContainer.removeAll();

		object disableQuestButton = GetTransitionInfoItem(DISABLE_QUEST_BUTTON);
		// The quest tile is created when the key is absent or false. It is a gem tile with no
		// StoreItemDO.
		if (disableQuestButton == null || !(bool)disableQuestButton)
		{
			// Instantiate Gem panel (should ALWAYS be there)
			GemPackSmartElements gemPackElements = SmartObjectUtil.PushListItemSilent<GemPackSmartElements>(Elements.PackListBox, _gemPackPrefab, null);

			SetupGemPack (gemPackElements, null);
		}

		string store_feat_img = string.Empty;

		// Instantiate packs, if player meets requirements to display (aka _storeItems)
		foreach (StoreItemDO storeItem in _storeItems)
		{
			if (storeItem == null)
			{
				this.LogError("StoreTabsPopupView : Received a null storeItem value!");
				continue;
			}

			// Premium currency items become gem tiles. Items whose Category is SUBSCRIPTIONS
			// become subscription tiles. Everything else becomes a regular pack tile.
			if (storeItem.ItemType == (int)StoreItemDO.ItemTypes.PremiumCurrency)
			{
				GemPackSmartElements gemPackObject = SmartObjectUtil.PushListItemSilent<GemPackSmartElements>(Elements.PackListBox, _gemPackPrefab, null);
				SetupGemPack(gemPackObject, storeItem);
			}
			// show subscriptions in a separate page than packs
			else if (storeItem.Category == STORE_CATEGORY_SUBSCRIPTIONS)
			{
				SubscriptionPackSmartElements subscriptionPackObject = SmartObjectUtil.PushListItemSilent<SubscriptionPackSmartElements>(Elements.PackListBox, _subscriptionPackPrefab, null);
				SetupSubscriptionPack(subscriptionPackObject, storeItem);
			}
			else
			{
				PackSmartElements packObject = SmartObjectUtil.PushListItemSilent<PackSmartElements>(Elements.PackListBox, _packPrefab, null);
				SetupPack(packObject, storeItem);
			}

			// Because the loop follows the sort, the last featured item with an image, which has
			// the highest Order, supplies the landing page's featured image.
			if (storeItem.Category == STORE_CATEGORY_FEATURED
			    && storeItem.FeaturedImage.Length > 0)
			{
				store_feat_img = storeItem.FeaturedImage;
			}
		}

		// if no landing page buttons, instantiate them
		if (_uiLandingPageButtons.Count == 0)
		{
			InstantiateLandingPageButton(STORE_CATEGORY_UNITS, OnBuyCardsTabHit, STORE_HEROES_PAGE_TITLE_KEY);
			InstantiateLandingPageButton(STORE_CATEGORY_GEMS, OnBuyGemsTabHit, STORE_GEMS_PAGE_TITLE_KEY);
			InstantiateLandingPageButton(STORE_CATEGORY_ITEMS, OnItemsCategoryButtonClicked, STORE_ITEMS_PAGE_TITLE_KEY);
			InstantiateLandingPageButton(STORE_CATEGORY_SUBSCRIPTIONS, OnSubscriptionsCategoryButtonClicked, STORE_SUBSCRIPTIONS_PAGE_TITLE_KEY);
			//featured category
			InstantiateLandingPageFeaturedButton (store_feat_img, OnFeaturedCategoryButtonClicked, STORE_FEATURED_PAGE_TITLE_KEY);
		}

		// update prices
		UpdateStoreItemPrices ();

		// finalize pane
		Elements.PackListBox.refreshRect();
		Elements.LandingPageListBox.refreshRect();
		Elements.LandingPageFeatured.refreshRect();
	}

	private void UpdatePurchaseLimits(string packId)
	{
		//get the pack by its id

		for (int ii = 0; ii < Elements.PackListBox.itemCount; ++ii)
		{
			PackSmartElements packElements = Elements.PackListBox.allItems[ii].GetComponent<PackSmartElements>();
			
			if (packElements != null)
			{
				StoreItemButtonData userData = packElements.PackButton.userData as StoreItemButtonData;

				// Every pack built by SetupPack carries a StoreItemButtonData. A missing or
				// unknown id is logged and that tile is skipped.
				if (string.IsNullOrEmpty(userData.itemID) || !_domain.Store.StoreItems.ContainsKey(userData.itemID))
				{
					this.LogError("Pack has invalid ID: " + (userData.itemID ?? "<null>"));
					continue;
				}
				
				if (userData.itemID == packId)
				{
					StoreItemDO storeItem = _domain.Store.StoreItems[packId];

					if (storeItem.PurchaseLimit > 0)
					{
						//it's possible the downloaded manifest hasn't updated the purchase count yet,
						//so we have to test it now. If the new count is still under the max we need to
						//update the packs's text, otherwise we should remove the pack from the display entirely
						int purchaseCount = _domain.Player.GetPurchaseCount(packId);
						
						if (purchaseCount < storeItem.PurchaseLimit)
						{
							SetupPackBulletPoints(packElements, storeItem);
						}
						else
						{
							Elements.PackListBox.removeElement(packElements.gameObject.GetComponent<iGUIElement>());
						}
					}
					
					//no need to keep iterating since we found the pack with the passed in id
					break;
				}
			}
		}
		
		//make sure our data is completely up to date after the purchase has been completed
		_domain.Store.RefreshStoreItems (UpdateStoreCounters);
	}

	private void UpdateStoreCounters()
	{
		//get the pack by its id
		for (int ii = 0; ii < Elements.PackListBox.itemCount; ++ii)
		{
			PackSmartElements packElements = Elements.PackListBox.allItems[ii].GetComponent<PackSmartElements>();
			
			if (packElements != null)
			{
				StoreItemDO storeItem;
				
				// Tiles whose id is no longer in the refreshed store items are left unchanged.
				if (_domain.Store.StoreItems.TryGetValue(packElements.PackId, out storeItem))
				{
					SetPackDetails(packElements, storeItem);
				}
			}

			var subscriptionElements = Elements.PackListBox.allItems[ii].GetComponent<SubscriptionPackSmartElements>();

			if(subscriptionElements != null)
			{
				StoreItemDO storeItem;

				if(_domain.Store.StoreItems.TryGetValue(subscriptionElements.PackId, out storeItem))
				{
					// Restarts a timer only when the pack is not already in
					// _activeSubscriptionTimers, because UpdateSubscriptionTimer checks the set
					// before starting one.
					UpdateSubscriptionTimer(subscriptionElements, storeItem);
				}
			}
		}
	}

	public void RunePackPurchaseCompletedCallback(string packId)
	{
		// The helper callback is cleared first, so it fires only for this purchase. After that,
		// the limits are updated and the reveal popup is shown.
		StoreManager.GetStoreInstance ().ClearHelperCallback ();

		UpdatePurchaseLimits (packId);
		
		RuneRevealPopupView.Show ();
	}

	public void GearPackPurchaseCompletedCallback(string packId, bool hideBuyAnotherButton = false)
	{
		StoreManager.GetStoreInstance ().ClearHelperCallback ();
		
		UpdatePurchaseLimits (packId);
		
		GearRevealPopupView.Show (hideBuyAnotherButton);
	}

	private void TextureLoadSuccessCallback (ResourceHandle handle, List<object> payload)
	{
		// The payload holds the BulletPoint that SetupPackBulletPoints passed in. The icon arrives
		// after the bullet is already in the pack's list.
		PackSmartElements.BulletPoint bullet = (PackSmartElements.BulletPoint) payload[0];
		bullet.iconTexture = (Texture)handle.Get();
	}

	private void TextureLoadFailureCallback (ResourceError error, List<object> payload)
	{
		this.LogError ("Texture load failed for: " + error.ErrorMessage);
	}

	private void SetPackDetails (PackSmartElements pack, StoreItemDO storeItem)
	{
		// The key is built from the localized id, for example "starter" gives "starter_PACK_INFO".
		// Counter values fill {0}, {1} and so on in the collection's enumeration order.
		string locSafeId = storeItem.GetLocalizedId();

		// update localized text in data
		object[] args = new object[storeItem.PackCounters.Count];
		int i = 0;
		foreach (var counters in storeItem.PackCounters)
		{
			args[i++] = counters.Value.ToString();
		}
		pack.DetailsLabel.label.text = _localizationManager.LocalizeAndFormat("#_PACK_INFO".Replace("#", locSafeId), args);
	}

	private void SetupPack(PackSmartElements pack, StoreItemDO storeItem)
	{
		string id = storeItem.Id;
		string locSafeId = storeItem.GetLocalizedId ();

		// set up each pack
		pack.gameObject.SetActive(true);

		// data
		pack.PackId = id;
		pack.Init();
		pack.ItemData = storeItem;
		
		// localized name
		pack.TitleLabel.label.text = _localizationManager.Localize("#_PACK_NAME".Replace("#", locSafeId));

		//pack longer description and desc
		SetPackDetails(pack, storeItem);
		
		//bullet points
		SetupPackBulletPoints(pack, storeItem);

		// pack headers
		ResourceCacheUtil.LoadTextureIntoIGUIImage (storeItem.UiHeaderBg, pack.TopBarImage, _textureHandles);
		// The main background is optional. The header and icon textures are always requested.
		if (!string.IsNullOrEmpty(storeItem.UiMainBg))
		{
			ResourceCacheUtil.LoadTextureIntoIGUIImage (storeItem.UiMainBg, pack.MainBackgroundImage, _textureHandles);
		}

		// load pack icon
		ResourceCacheUtil.LoadTextureIntoIGUIImage (storeItem.UiIcon, pack.PackIcon, _textureHandles);

		// 'NEW' banner
		long currentTime = _domain.DeviceInfo.ServerAdjustedCurrentTime;
		// With RevealedToUser at 10000 and a current time of 12000, 2000 is under 3600 and NEW is
		// shown. A RevealedToUser of 0 never counts as new.
		long timeRevealed = currentTime - storeItem.RevealedToUser;
		if (storeItem.RevealedToUser != 0 && timeRevealed < TIME_PACK_IS_NEW) 
		{
			pack.TopBannerContainer.enabled = true;
			pack.TopBannerSizingContainer.enabled = false;
			pack.TopBannerFullLabel.enabled = true;
			pack.TopBannerFullLabel.label.text = _localizationManager.Localize("GALLERY_NEW");
		} 
		else 
		{
			pack.TopBannerContainer.enabled = false;
		}

		//time remaining
		//store the id on the banner element since we'll need it in UpdateTimer later on
		pack.TopBannerLabel.userData = storeItem.Id;
		UpdatePackTimer(pack);

		// Set up button (real money, what button credentials to display, etc)
		string iconTexturePath;
		UIUtils.SetupStoreButton (pack.PriceLabel, pack.FullPriceLabel, pack.CurrencyIcon, storeItem, out iconTexturePath);

		// set up icon
		if (!string.IsNullOrEmpty(iconTexturePath))
		{
			ResourceCacheUtil.LoadTextureIntoIGUIImage (iconTexturePath, pack.CurrencyIcon, _textureHandles);
		}

		// Real-money packs first get the generic real-money callback. Packs displayed under ITEMS
		// then have it replaced with the rune flow that shows the reveal popup.
		if (storeItem.Offer.CurrencyType == (int)StoreManager.RealMoney)
		{
			SetupRealMoneyPurchaseButton (storeItem, pack.PackButton, pack.FullPriceLabel);
			
			//Make sure rune packs open the correct UI...
			if (storeItem.DisplayCategory == STORE_CATEGORY_ITEMS)
			{
				pack.PackButton.clickUpCallback = AsyncBlockInput (OnRuneRealMoneyStoreCategory, BusyOverlay.BusyOverlayMode.disabled);
			}
		}
		else
		{
			// Other currencies build the button data here. The callback starts as the regular
			// purchase and is swapped for the rune or gear flow according to Category.
			StoreItemButtonData storeItemBtnData = new StoreItemButtonData();
			storeItemBtnData.itemID = storeItem.Id;
			storeItemBtnData.paymentCurrency = storeItem.Offer.CurrencyType;
			storeItemBtnData.minRosterSpace = storeItem.MinRosterSpace;
			storeItemBtnData.minGearSpace = storeItem.MinGearSpace;
			storeItemBtnData.storeCategory = storeItem.Category;
			pack.PackButton.userData = storeItemBtnData;
			pack.PackButton.clickUpCallback = AsyncBlockInput (OnRegularStoreCategory, BusyOverlay.BusyOverlayMode.disabled);
			
			if (storeItem.Category == "RUNES")
			{
				pack.PackButton.clickUpCallback = AsyncBlockInput (OnRuneStoreCategory, BusyOverlay.BusyOverlayMode.disabled);
			}
			else if (storeItem.Category == "GEAR")
			{
				pack.PackButton.clickUpCallback = AsyncBlockInput (OnGearStoreCategory, BusyOverlay.BusyOverlayMode.disabled);
			}
		}
		
		//check the item data for a button_glow
		StoreItemDO glowItem = GetTransitionInfoItem (STORE_ITEM_BUTTON_GLOW) as StoreItemDO;
		
		// turn on or off the button glow depending on this pack's relation to the server data
		pack.PackButtonGlow.setEnabled (glowItem != null && glowItem.Id == storeItem.Id);

		// span input
		pack.StartBulletPointCycling();
	}

	private long getTimeRemaining(int itemType) {
		// Returns the seconds left on the matching VIP tier. This is negative once the tier has
		// expired, and 0 for any item type that is not a subscription.
		switch (itemType) {
			case (int)StoreItemDO.ItemTypes.SubscriptionBronze:
				return _domain.Player.VIPBronzeEndTime - _domain.DeviceInfo.ServerAdjustedCurrentTime;
			case (int)StoreItemDO.ItemTypes.SubscriptionSilver:
				return _domain.Player.VIPSilverEndTime - _domain.DeviceInfo.ServerAdjustedCurrentTime;
			case (int)StoreItemDO.ItemTypes.SubscriptionGold:
				return _domain.Player.VIPGoldEndTime - _domain.DeviceInfo.ServerAdjustedCurrentTime;
		}
		return 0;
	}

	private IEnumerator DecrementPackTimer(SubscriptionPackSmartElements pack, int itemType) {
		// Reschedules itself once a second while the subscription is active; once time runs out it
		// refreshes the pack to its inactive look and stops. Only one chain runs per pack at a
		// time.
		yield return new WaitForSeconds(1);

		if (!_activeSubscriptionTimers.Contains(pack))
		{
			yield break;
		}

		// reset the subscription pack timer
		if (getTimeRemaining(itemType) > 0) {
			_coroutineCreator.StartCoroutine(DecrementPackTimer(pack, itemType));
		} else {
			StoreItemDO storeItem;
			_activeSubscriptionTimers.Remove(pack);

			if(_domain.Store.StoreItems.TryGetValue(pack.PackId, out storeItem))
			{
				UpdateSubscriptionTimer(pack, storeItem);
			}
		}

		UpdatePackTimer(pack, itemType);
	}

	private void UpdatePackTimer(SubscriptionPackSmartElements pack, int itemType)
	{
		long timeRemaining = getTimeRemaining(itemType);

		// calculate days, hours, minutes, and seconds using TimeSpan from timeRemaining
		TimeSpan timeSpan = TimeSpan.FromSeconds(timeRemaining);

		// update text
		if (timeSpan.Days <= 0) {
			pack.SubPack_TimerLabel.label.text = ((timeSpan.Hours >= 10) ? "" : "0") + timeSpan.Hours + ":"
										+ ((timeSpan.Minutes >= 10) ? "" : "0") + timeSpan.Minutes + ":"
										+ ((timeSpan.Seconds >= 10) ? "" : "0") + timeSpan.Seconds;
		} else {
			pack.SubPack_TimerLabel.label.text = timeSpan.Days + "d " + ((timeSpan.Hours >= 10) ? "" : "0") + timeSpan.Hours + ":"
										+ ((timeSpan.Minutes >= 10) ? "" : "0") + timeSpan.Minutes;
		}
	}

	private void UpdateSubscriptionTimer(SubscriptionPackSmartElements pack, StoreItemDO storeItem)
	{
		long timeRemaining = getTimeRemaining(storeItem.ItemType);

		// An active tier shows the countdown and a checkmark. Its buy button is made passive and
		// dimmed, and its price labels fade to 0.35 alpha.
		if (timeRemaining > 0)
		{
			// will be active state
			pack.SubPack_TimerContainer.enabled = true;

			// The placeholder is overwritten at once by UpdatePackTimer on the next line.
			pack.SubPack_TimerLabel.label.text = "00:00:00:00";

			UpdatePackTimer(pack, storeItem.ItemType);

			// Add succeeds only for a pack that is not already counting down, so only one
			// coroutine chain runs per pack.
			if (_activeSubscriptionTimers.Add(pack))
			{
				_coroutineCreator.StartCoroutine(DecrementPackTimer(pack, storeItem.ItemType));
			}

			pack.SubPack_CheckmarkIcon.enabled = true;
			pack.SubPack_FooterLabel.label.text = _localizationManager.Localize(STORE_SUBSCRIPTION_FOOTER_ACTIVE_KEY);
			pack.SubPack_PackButton.backgroundColor = new Color(1,1,1,0.43f);
			pack.SubPack_PackButton.passive = true;
			pack.SubPack_FullPriceLabel.labelColor = new Color (1, 1, 1, 0.35f);
			pack.SubPack_PriceLabel.labelColor = new Color (1, 1, 1, 0.35f);
			pack.SubPack_CurrencyIcon.opacity = 0.35f;
		} 
		else
		{
			pack.SubPack_TimerContainer.enabled = false;
			pack.SubPack_CheckmarkIcon.enabled = false;
			pack.SubPack_FooterLabel.label.text = _localizationManager.Localize(STORE_SUBSCRIPTION_FOOTER_INACTIVE_KEY);
			pack.SubPack_PackButton.backgroundColor = new Color(1,1,1,1);
			pack.SubPack_PackButton.passive = false;
			pack.SubPack_FullPriceLabel.labelColor = new Color (1, 1, 1, 1);
			pack.SubPack_PriceLabel.labelColor = new Color (1, 1, 1, 1);
			pack.SubPack_CurrencyIcon.opacity = 2;
		}
	}

	private void SetupSubscriptionPack(SubscriptionPackSmartElements pack, StoreItemDO storeItem)
	{
		string id = storeItem.Id;
		string locSafeId = storeItem.GetLocalizedId ();

		// set up each pack
		pack.gameObject.SetActive(true);

		pack.Initialize(delegate
		                {
		});
		
		// data
		pack.PackId = id;
		pack.Init();
		pack.ItemData = storeItem;
		
		// localized name
		pack.SubPack_TitleLabel.label.text = _localizationManager.Localize("#_PACK_NAME".Replace("#", locSafeId));
		
		//pack longer description and desc
		pack.SubPack_DetailsLabel.label.text = _localizationManager.LocalizeAndFormat("#_PACK_INFO".Replace("#", locSafeId));

		// pack headers
		ResourceCacheUtil.LoadTextureIntoIGUIImage (storeItem.UiHeaderBg, pack.SubPack_TopBarImage, _textureHandles);
		ResourceCacheUtil.LoadTextureIntoIGUIImage (storeItem.UiMainBg, pack.SubPack_MainBackgroundImage, _textureHandles);
		
		// load pack icon
		ResourceCacheUtil.LoadTextureIntoIGUIImage (storeItem.UiIcon, pack.SubPack_PackIcon, _textureHandles);

		// timer
		UpdateSubscriptionTimer(pack, storeItem);
		
		// Set up button (real money, what button credentials to display, etc)
		string iconTexturePath;
		UIUtils.SetupStoreButton (pack.SubPack_PriceLabel, pack.SubPack_FullPriceLabel, pack.SubPack_CurrencyIcon, storeItem, out iconTexturePath);
		
		// set up icon
		if (!string.IsNullOrEmpty(iconTexturePath))
		{
			ResourceCacheUtil.LoadTextureIntoIGUIImage (iconTexturePath, pack.SubPack_CurrencyIcon, _textureHandles);
		}
		
		if (storeItem.Offer.CurrencyType == (int)StoreManager.RealMoney)
		{
			// For real money, the plain price label is hidden and only the full price label shows.
			// The callback set by SetupRealMoneyPurchaseButton is then replaced by the gear flow
			// that hides "buy another".
			pack.SubPack_PriceLabel.enabled = false;
			SetupRealMoneyPurchaseButton (storeItem, pack.SubPack_PackButton, pack.SubPack_FullPriceLabel);
			pack.SubPack_PackButton.clickUpCallback = AsyncBlockInput (OnGearRealMoneyStoreCategoryHideBuyAnother, BusyOverlay.BusyOverlayMode.disabled);
		}
		else
		{
			pack.SubPack_PriceLabel.enabled = true;

			StoreItemButtonData storeItemBtnData = new StoreItemButtonData();
			storeItemBtnData.itemID = storeItem.Id;
			storeItemBtnData.paymentCurrency = storeItem.Offer.CurrencyType;
			storeItemBtnData.minRosterSpace = storeItem.MinRosterSpace;
			storeItemBtnData.minGearSpace = storeItem.MinGearSpace;
			storeItemBtnData.storeCategory = storeItem.Category;
			pack.SubPack_PackButton.userData = storeItemBtnData;
			pack.SubPack_PackButton.clickUpCallback = AsyncBlockInput (OnGearStoreCategoryHideBuyAnother, BusyOverlay.BusyOverlayMode.disabled);
		}
	}

	private void SetupPackBulletPoints(PackSmartElements packElements, 
	                                   StoreItemDO storeItem)
	{
		// if were using an outside premium currency, show the available count
		packElements.BulletPoints.Clear ();

		PackVoucherDefinitionDO voucherDefinition = _domain.PackVoucherDefinitions.GetVoucherDefinition(storeItem.Offer.CurrencyType);
		if (voucherDefinition != null)
		{
			int voucherCount = 0;
			// TryGetValue leaves the count at 0 when the wallet has no entry for this voucher.
			_domain.Player.Wallet.TryGetValue(voucherDefinition.InventoryId, out voucherCount);
			// if there's more than 0 vouchers or there is only one offer(a voucher with nothing to buy), add the bullet point
			if (voucherCount > 0 || storeItem.Offers.Count == 1)
			{
				packElements.BulletPoints.Add (new PackSmartElements.BulletPoint(null, 
				                                                                 string.Format("{0} {1}", voucherCount, _localizationManager.Localize(AVAILABLE_LOC_KEY))));
				packElements.BulletPoints.Add (new PackSmartElements.BulletPoint(null, _localizationManager.Localize(FREE_LOC_KEY)));
			}
		}
		
		//Show bullet points
		foreach (StoreItemDO.BulletPoint bullet in storeItem.BulletPoints)
		{
			PackSmartElements.BulletPoint item = new PackSmartElements.BulletPoint(null, _localizationManager.Localize(bullet.textKey));
			if (!string.IsNullOrEmpty(bullet.uiIcon))
			{
				// texture might be in ResourceCollection, or in texture cache
				_textureHandles.Add (ResourceCache.Instance.GetResource (bullet.uiIcon, TextureLoadSuccessCallback, null /* progress callback */, TextureLoadFailureCallback, new List<object>() { item }));
			}
			
			packElements.BulletPoints.Add(item);
		}
		
		//if there is a purchase limit, show it as well
		//via bullet point
		if (storeItem.PurchaseLimit > 0)
		{
			// With a limit of 5, two purchases leave 3 and use the multi-pack string with that
			// number. Four purchases leave 1 and use the single-pack string.
			int remainingPurchases = storeItem.PurchaseLimit - _domain.Player.GetPurchaseCount(storeItem.Id);
			packElements.BulletPoints.Add(new PackSmartElements.BulletPoint(null, remainingPurchases != 1 ? _localizationManager.LocalizeAndFormat("LIMITED_MULTI_PACK_AVAILABILTY", remainingPurchases) : _localizationManager.Localize("LIMITED_SINGLE_PACK_AVAILABILTY")));
		}
		
		// The test is on the item's own bullet points, so the description is added even when
		// voucher or limit bullets were added above.
		if (storeItem.BulletPoints.Count == 0)
		{
			packElements.BulletPoints.Add(new PackSmartElements.BulletPoint(null, _localizationManager.Localize("#_PACK_DESCRIPTION".Replace("#", storeItem.GetLocalizedId()))));
		}
	}

	private void OnRuneRealMoneyStoreCategory(iGUIElement caller)
	{
		StoreItemButtonData userData = caller.userData as StoreItemButtonData;
		
		// The id is captured before the purchase starts, so the rune completion callback updates
		// the right tile when StoreManager fires it.
		StoreManager.GetStoreInstance ().SetHelperCallback (delegate
		                                                    { RunePackPurchaseCompletedCallback (userData.itemID); });
		OnRealMoneyCurrencyButtonClicked(caller);
	}
	
	private void OnRuneStoreCategory(iGUIElement caller)
	{
		StoreItemButtonData userData = caller.userData as StoreItemButtonData;
		
		StoreManager.GetStoreInstance().SetHelperCallback(delegate
		                                                  { RunePackPurchaseCompletedCallback(userData.itemID); });
		OnPackButtonClicked(caller);
	}

	private void OnGearRealMoneyStoreCategoryHideBuyAnother(iGUIElement caller)
	{
		// This and the overloads below only choose whether the gear reveal popup hides its "buy
		// another" button.
		OnGearRealMoneyStoreCategory (caller, true);
	}

	private void OnGearRealMoneyStoreCategory(iGUIElement caller) 
	{
		OnGearRealMoneyStoreCategory (caller, false);
	}

	private void OnGearRealMoneyStoreCategory(iGUIElement caller, bool hideBuyAnotherButton) 
	{
		StoreItemButtonData userData = caller.userData as StoreItemButtonData;

		// Registers the gear completion callback, then starts a real-money purchase.
		// OnGearStoreCategory below does the same for other currencies.
		StoreManager.GetStoreInstance().SetHelperCallback(delegate
		                                                  { GearPackPurchaseCompletedCallback(userData.itemID, hideBuyAnotherButton); });
		OnRealMoneyCurrencyButtonClicked(caller);
	}

	private void OnGearStoreCategoryHideBuyAnother(iGUIElement caller)
	{
		OnGearStoreCategory (caller, true);
	}

	private void OnGearStoreCategory(iGUIElement caller = null)
	{
		OnGearStoreCategory (caller, false);
	}

	private void OnGearStoreCategory(iGUIElement caller, bool hideBuyAnotherButton)
	{
		StoreItemButtonData userData = caller.userData as StoreItemButtonData;

		StoreManager.GetStoreInstance().SetHelperCallback(delegate
		                                                  { GearPackPurchaseCompletedCallback(userData.itemID, hideBuyAnotherButton); });
		OnPackButtonClicked(caller);
	}

	private void OnRegularRealMoneyStoreCategory(iGUIElement caller)
	{
		// Clears any rune or gear callback left by an earlier purchase, so that no reveal popup
		// fires for a regular item.
		StoreManager.GetStoreInstance().ClearHelperCallback();
		OnRealMoneyCurrencyButtonClicked(caller);
	}
	
	private void OnRegularStoreCategory(iGUIElement caller)
	{
		StoreManager.GetStoreInstance().ClearHelperCallback();
		OnPackButtonClicked(caller);
	}

	// NOTE: storeItem is optional (will be null) for the Quest For Gems button
	private void SetupGemPack(GemPackSmartElements gemPackObject, StoreItemDO storeItem)
	{
		if (storeItem == null)
		{ 
			// QUEST BUTTON
			gemPackObject.gameObject.name = "00-" + gemPackObject.gameObject.name; // always want this to come up first before the other gem packs
			
			// The quest tile hides the pack container and shows the tip container holding the
			// quest button.
			gemPackObject.PackContainer.setEnabled(false);
			gemPackObject.TipButtonContainer.setEnabled(true);

			// set up quest event
			gemPackObject.QuestButton.clickUpCallback = HandleQuestModeButtonClick;

			// localize text
			gemPackObject.QuestLabel.label.text = _localizationManager.Localize(STORE_QUEST_KEY);
		}
		else
		{
			gemPackObject.PackContainer.setEnabled(true);
			gemPackObject.TipButtonContainer.setEnabled(false);
			
			gemPackObject.gameObject.name = string.Format("{0}-{1}", storeItem.Offer.Price, gemPackObject.gameObject.name); 
			
			gemPackObject.GemQuantityLabel.label.text = storeItem.Quantity.ToString();

			// Gem Pack Image
			ResourceCacheUtil.LoadTextureIntoIGUIImage (storeItem.UiIcon, gemPackObject.PackIcon, _textureHandles);

			// data & banner
			gemPackObject.ItemData = storeItem;
			gemPackObject.BannerContainer.setEnabled (storeItem.ShowBanner);
			if (storeItem.ShowBanner)
			{
				gemPackObject.BannerLabel.label.text = LocalizationManager.Instance.Localize (storeItem.BannerLocKey);
			}

			// set up button
			SetupRealMoneyPurchaseButton (storeItem, gemPackObject.PurchaseButton, gemPackObject.PriceLabel);
			SetupRealMoneyPurchaseButton (storeItem, gemPackObject.PackImagePurchaseButton, gemPackObject.PriceLabel);
		}
	}

	private void SetupRealMoneyPurchaseButton (StoreItemDO storeItem, iGUIButton purchaseButton, iGUILabel priceLabel)
	{
		// The full set of purchase data travels in userData. The click handlers and FTUE lookups
		// read it back from there.
		StoreItemButtonData storeItemBtnData = new StoreItemButtonData();
		storeItemBtnData.itemID = storeItem.Id;
		storeItemBtnData.minRosterSpace = storeItem.MinRosterSpace;
		storeItemBtnData.minGearSpace = storeItem.MinGearSpace;
		storeItemBtnData.paymentCurrency = storeItem.Offer.CurrencyType;
		storeItemBtnData.storeCategory = storeItem.Category;
		storeItemBtnData.itemType = storeItem.ItemType;
		storeItemBtnData.productID = storeItem.Offer.ProductId.ToString();
		storeItemBtnData.paymentAmountInCents = storeItem.Offer.Price;

		// Falls back to a key built from the id: "gem-pack-1" gives "gem_pack_1_cost". This is
		// replaced later if the proxy returns a localized price.
		priceLabel.label.text = _localizationManager.Localize (storeItem.Offer.CostKey != null ? storeItem.Offer.CostKey : storeItem.Id.Replace ("-", "_") + "_cost");

		// A generic real-money callback that clears any helper callback. Callers may overwrite it
		// right after this call.
		purchaseButton.clickUpCallback = AsyncBlockInput (OnRegularRealMoneyStoreCategory, BusyOverlay.BusyOverlayMode.disabled);
		purchaseButton.userData = storeItemBtnData;
	}

	private void UpdateStoreItemPrices ()
	{
		if (_storeItems == null || _storeItems.Count <= 0)
		{
			return;
		}
		if (Elements == null)
		{
			this.Log ("UpdateStoreItemPrices() view unavailable, aborting");
			return;
		}
		// Gem and subscription tiles are gathered including inactive ones; regular packs only
		// while active. All three searches look only under PackListBox.
		List<GemPackSmartElements> gemPackList = new List<GemPackSmartElements>(Elements.PackListBox.GetComponentsInChildren<GemPackSmartElements>(true));
		List<SubscriptionPackSmartElements> subscriptionPackList = new List<SubscriptionPackSmartElements>(Elements.PackListBox.GetComponentsInChildren<SubscriptionPackSmartElements>(true));
		List<PackSmartElements> packList = new List<PackSmartElements>(Elements.PackListBox.GetComponentsInChildren<PackSmartElements> ());

		foreach (StoreItemDO storeItem in _storeItems)
		{
			if (storeItem.ItemType == (int)StoreItemDO.ItemTypes.PremiumCurrency)
			{
				// The quest tile has no ItemData, so it is excluded by the null check.
				GemPackSmartElements gemPackElement = gemPackList.Find (x => x.ItemData != null && x.ItemData.Id == storeItem.Id );
				if (gemPackElement != null)
				{
					SetRealMoneyPurchaseButtonPrice (storeItem, gemPackElement.PriceLabel);
				}
			}
			else if (storeItem.Offer.CurrencyType == (int)StoreManager.RealMoney)
			{
				// A real-money item is looked up first among regular packs, then among
				// subscription tiles.
				PackSmartElements packElement = packList.Find (x => x.ItemData.Id == storeItem.Id );
				SubscriptionPackSmartElements subscriptionPacksElement = subscriptionPackList.Find (x => x.ItemData.Id == storeItem.Id );

				if (packElement != null)
				{
					SetRealMoneyPurchaseButtonPrice (storeItem, packElement.FullPriceLabel);
				}
				else if (subscriptionPacksElement != null)
				{
					SetRealMoneyPurchaseButtonPrice (storeItem, subscriptionPacksElement.SubPack_FullPriceLabel);
				}
			}
		}
	}

	private bool SetRealMoneyPurchaseButtonPrice (StoreItemDO storeItem, iGUILabel priceLabel)
	{
		// use default usd price on dev store
		if (Client.Instance.GetDevStoreEnabled())
		{
			priceLabel.label.text = _localizationManager.Localize (storeItem.Offer.CostKey != null ? storeItem.Offer.CostKey : storeItem.Id.Replace("-", "_") + "_cost");
		}
		else 
		{
			// price from synergy proxy
			string itemPrice = _synergyProxy.GetFormattedItemPrice (storeItem.Offer.ProductId.ToString());
			if (!string.IsNullOrEmpty (itemPrice))
			{
				this.Log (string.Format ("Not an error: Incoming store price from synergyProxy.GetFormattedItemPrice() for item: {0} is: {1}"
				          , storeItem.Offer.ProductId
				          ,itemPrice));
				priceLabel.label.text = itemPrice;
				return true;
			}
		}
		return false;
	}

	private void OnSynergyCatalogLoaded ()
	{
		this.Log ("OnSynergyCatalogLoaded(). Updating default USD prices from localized Synergy catalog.");
		// Called once the catalog finishes loading, so the prices shown change from the cost-key
		// text to localized ones.
		UpdateStoreItemPrices ();
	}

	public void OnMTXBusyNotification(bool busy)
	{
		UpdateMTXBusyDependencies(busy);
	}

	private void UpdateMTXBusyDependencies()
	{
		// Reapplies the last stored busy state, for example after dev mode changes the dev-store
		// setting.
		UpdateMTXBusyDependencies (_LastMTXBusyState);
	}

	// Update UI dependent on MTX transaction state
	private void UpdateMTXBusyDependencies(bool busy)
	{
		// Before initialisation, the state is not stored either. A notification that arrives then
		// is lost until the next one.
		if (!Initialized)
		{
			return;
		}

		_LastMTXBusyState = busy;
		
		GemPackSmartElements[] gemPackElements = Elements.PackListBox.gameObject.GetComponentsInChildren<GemPackSmartElements>();
		
		// Only active gem tiles' main purchase buttons are toggled. The dev store keeps them
		// usable even while a transaction is busy. When re-enabled, they call
		// OnRealMoneyCurrencyButtonClicked directly, without clearing any helper callback.
		foreach (var gemPackElement in gemPackElements)
		{
			if (Client.Instance.GetDevStoreEnabled() || !busy)
			{
				gemPackElement.PurchaseButton.clickUpCallback = AsyncBlockInput(OnRealMoneyCurrencyButtonClicked, BusyOverlay.BusyOverlayMode.disabled);
				gemPackElement.PurchaseButton.opacity = 1;
			}
			else
			{
				gemPackElement.PurchaseButton.clickUpCallback = null;
				gemPackElement.PurchaseButton.opacity = PREMIUM_SYNERGY_UNAVAIL_OPACITY;
			}
		}
	}

	// Check the dev mode state notification, used to flip the quest button on and off
	public void OnDevModeChanged()
	{
		this.Log ("Dev mode change notification received");
		UpdateMTXBusyDependencies ();
	}

	private int SortPacks(StoreItemDO a, StoreItemDO b)
	{
		// Ascending by Order: an item with Order 1 is placed before one with Order 2.
		return a.Order.CompareTo(b.Order);
	}
	
	private void DoFTUEBronzePurchase()
	{
		// FTUE purchases go through StoreManager by pack type, not by store item id.
		StoreManager.GetStoreInstance().Purchase(StoreManager.FtuePackType.Bronze);
	}

	private void DoFTUESilverPurchase()
	{
		StoreManager.GetStoreInstance().Purchase(StoreManager.FtuePackType.Silver);
	}
	
	private void DoFTUEGoldPurchase()
	{
		StoreManager.GetStoreInstance().Purchase(StoreManager.FtuePackType.Gold);
	}

	private void OnRealMoneyCurrencyButtonClicked (iGUIElement caller = null)
	{
		//get the data for the purchase button
		StoreItemButtonData data = caller.userData as StoreItemButtonData;
		// The flag is set when a gem purchase is started, before its outcome is known.
		if (data.itemType == (int)StoreItemDO.ItemTypes.PremiumCurrency)
		{
			_hasPurchasedGemsThisVisit = true;
		}
		
		//allow the equip to show count to update
		ItemEquipPopupView equip = UIC.GetView<ItemEquipPopupView>(true, false);
		if (equip != null)
		{
			equip.UpdateNumberOfRunesSeenAndDisableToUpdateOnExit();
		}
		
		// Real-money purchases have no FTUE input check, unlike OnPackButtonClicked.
		StoreManager.GetStoreInstance().Purchase(data.itemID, PurchaseLocationEnum.StoreTabsPopupView); 
	}

	private void OnPackButtonClicked (iGUIElement caller)
	{
		// Do not process pack button events if FTUE is overriding input.
		if (FTUEManager.Instance.IsFtueOverridingInput())
		{
			return;
		}

		//allow the equip to show count to update
		ItemEquipPopupView equip = UIC.GetView<ItemEquipPopupView>(true, false);
		if (equip != null)
		{
			equip.UpdateNumberOfRunesSeenAndDisableToUpdateOnExit();
		}

		//get the data for the purchase button
		StoreItemButtonData data = caller.userData as StoreItemButtonData;
		StoreManager.GetStoreInstance().Purchase(data.itemID, PurchaseLocationEnum.StoreTabsPopupView); 
	}

	public override void UIC_OnApplicationFocus (bool focus)
	{
		// Focus changes are forwarded to the proxy while this view is active.
		_synergyProxy.OnApplicationFocus (focus);
	}
	
	//////////////////////////////
	// FTUE support methods
	//////////////////////////////
	public override MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType)
	{
		if (! Initialized)
		{
			this.LogWarning("GetElementForFtue requested an element before initialized");
			return null;
		}

		// Returns null when the view or its list is not ready. Bronze, silver and gold are fetched
		// by their fixed position in allItems. The consume pack is found by its configured id.
		if (Elements.PackListBox == null
		    || Elements.PackListBox.allItems == null)
		{
			this.LogWarning("Elements.PackListBox == null || Elements.PackListBox.allItems == null");
			return null;
		}
		else if (Elements.PackListBox.allItems.Length <= 0)
		{
			this.LogWarning("Elements.PackListBox.allItems.Length <= 0");
			return null;
		}
		
		if (elementType == FtueHighlightedElements.StoreTabsPopup_BronzePack)
		{
			return Elements.PackListBox.allItems[BRONZE_PACK_INDEX];
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_SilverPack)
		{
			return Elements.PackListBox.allItems[SILVER_PACK_INDEX];
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_GoldPack)
		{
			return Elements.PackListBox.allItems[GOLD_PACK_INDEX];
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_ConsumePack)
		{
			PackSmartElements ftuePack = GetPackElementForFtue (elementType);
			if (ftuePack != null)
			{
				return ftuePack.gameObject.GetComponent<iGUIElement>();
			}
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_SilverPackButton)
		{
			return Elements.PackListBox.allItems[SILVER_PACK_INDEX].GetComponentInChildren<iGUIButton>();
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_GoldPackButton)
		{
			return Elements.PackListBox.allItems[GOLD_PACK_INDEX].GetComponentInChildren<iGUIButton>();
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_BronzePackButton)
		{
			return Elements.PackListBox.allItems[BRONZE_PACK_INDEX].GetComponentInChildren<iGUIButton>();
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_ConsumePackButton)
		{
			PackSmartElements ftuePack = GetPackElementForFtue (elementType);
			if (ftuePack != null)
			{
				return ftuePack.PackButton;
			}
		}
		
		return null;
	}
	
	public override bool TriggerButtonEvent(FtueHighlightedElements elementType)
	{
		// Each pack button starts the matching FTUE purchase. The method reports success for every
		// element type, including ones it does nothing for.
		if (elementType == FtueHighlightedElements.StoreTabsPopup_BronzePackButton)
		{
			DoFTUEBronzePurchase();
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_SilverPackButton)
		{
			DoFTUESilverPurchase();
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_GoldPackButton)
		{
			DoFTUEGoldPurchase();
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_ConsumePack
		         || elementType == FtueHighlightedElements.StoreTabsPopup_ConsumePackButton)
		{
			// The consume pack always performs the bronze purchase during the FTUE.
			DoFTUEBronzePurchase();
		}
		
		return true;
	}
	
	public override void HighlightElementForFtue(FtueHighlightedElements elementType, float toOpacity, float duration)
	{
		if (elementType == FtueHighlightedElements.StoreTabsPopup_BronzePack || 
		    elementType == FtueHighlightedElements.StoreTabsPopup_SilverPack || 
		    elementType == FtueHighlightedElements.StoreTabsPopup_GoldPack ||
		    elementType == FtueHighlightedElements.StoreTabsPopup_ConsumePack)
		{
			// The target pack pulses its header glow. Every other regular pack fades in its own
			// scrim, and the list is raised one layer above the FTUE scrim.
			PackSmartElements ftuePack = GetPackElementForFtue (elementType);

			// GetPackElementForFtue can return null when no pack matches.
			if (ftuePack != null)
			{
				ftuePack.HeaderFtueGlow.enabled = true;
				UIUtils.PulseElement(ftuePack.HeaderFtueGlow, 0.25f, toOpacity, 0.75f);
			}

			// shift the elements up in the z direction so that they are on top of the scrim
			Elements.PackListBox.layer = Elements.StoreFtueScrim.layer + 1;
			GlobalUi.Instance.Top.FadeForFtue(true, duration, toOpacity);

			foreach (iGUIElement item in Elements.PackListBox.allItems)
			{
				PackSmartElements smartItem = item.GetComponent<PackSmartElements>();

				if (smartItem != null && smartItem != ftuePack)
				{
					smartItem.PackFtueScrim.enabled = true;
					smartItem.PackFtueScrim.fadeTo(0, toOpacity, 0, duration);
				}
			}
		}
	}
	 
	public override void ResetElementHighlightForFtue(FtueHighlightedElements elementType)
	{
		if (elementType == FtueHighlightedElements.StoreTabsPopup_BronzePack || 
		    elementType == FtueHighlightedElements.StoreTabsPopup_SilverPack || 
		    elementType == FtueHighlightedElements.StoreTabsPopup_GoldPack ||
		    elementType == FtueHighlightedElements.StoreTabsPopup_ConsumePack)
		{
			PackSmartElements ftuePack = GetPackElementForFtue (elementType);
			// Here the pack is used without a null check, unlike in HighlightElementForFtue.
			ftuePack.HeaderFtueGlow.enabled = false;

			Elements.StoreFtueScrim.enabled = false;

			GlobalUi.Instance.Top.FadeForFtue(false, 0, 0);

			// Returns the list to layer 0 and hides every pack scrim, undoing
			// HighlightElementForFtue.
			Elements.PackListBox.layer = 0;
			
			foreach (iGUIElement item in Elements.PackListBox.allItems)
			{
				PackSmartElements smartItem = item.GetComponent<PackSmartElements>();
				if (smartItem != null)
				{
					smartItem.PackFtueScrim.enabled = false;
				}
			}
		}
	}

	private PackSmartElements GetPackElementForFtue(FtueHighlightedElements elementType)
	{
		// Bronze, silver and gold resolve by index. The consume pack returns as soon as its button
		// data id matches the configured id. If nothing matches, the index stays -1, an error is
		// logged and null is returned.
		int itemIndex = -1;
		PackSmartElements ftuePack = null;

		if (elementType == FtueHighlightedElements.StoreTabsPopup_BronzePack)
		{
			itemIndex = BRONZE_PACK_INDEX;
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_SilverPack)
		{
			itemIndex = SILVER_PACK_INDEX;
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_GoldPack)
		{
			itemIndex = GOLD_PACK_INDEX;
		}
		else if (elementType == FtueHighlightedElements.StoreTabsPopup_ConsumePack)
		{
			// find the pack configured for the consume FTUE
			PackSmartElements[] packElements = Elements.PackListBox.gameObject.GetComponentsInChildren<PackSmartElements>();
			foreach (PackSmartElements packElement in packElements)
			{
				StoreItemButtonData userData = (StoreItemButtonData)packElement.PackButton.userData;
				if (userData.itemID == Config.Instance.GetConsumeFtueStorePackId())
				{
					return packElement;
				}
			}
		}

		if (itemIndex > -1)
		{
			ftuePack = Elements.PackListBox.allItems[itemIndex].GetComponent<PackSmartElements>();
		}
		else
		{
			this.LogError ("Failed to find pack for FTUE element: " + elementType);
		}

		return ftuePack;
	}

	private void OnPlayerDOChanged ()
	{
		// this call will spawn gear/item unlocked services, if a new gear is unlocked that we didn't know about yet
		//  because we were previously level 1
		_domain.Store.CheckForNewlyUnlockedItems ();
	}
}
