/*
 * Builds and runs a news feed popup. While loading, it gets two object pools, one for featured
 * items and one for regular rows, and waits until both are ready. It then refreshes interstitial
 * messages from the server, and refreshes store items too if a visible news feed message
 * references a missing pack. Only after that does it split the messages into a horizontal featured
 * strip and a vertical list. While shown, a timer rebuilds both lists, and UIC_Update either
 * drives the scale-and-slide open/close animation or updates the featured scroll buttons. Every
 * built item is tracked, so it can be shut down and returned to its pool before each rebuild and
 * on hide.
 */
using UnityEngine;
using System.Collections.Generic;
using iGUI;

public class NewsFeedPopupView : PopupView
{
	private const string NEWSFEED_POPUP = "NewsFeedPopupV";
	private const string NEWSFEED_TITLE = "NEWSFEED_TITLE";
	
	public const string SHOW_NEWSFEED_ON_CLOSE_KEY = "SHOW_NEWSFEED_ON_CLOSE";
	/// <summary>
	/// Only the presence of this transition info key matters, not its value: it makes UIC_Show play
	/// the opening animation from the news feed button.
	/// </summary>
	public const string ANIMATE_ON_SHOW = "ANIMATE_ON_SHOW";
	public const string INTERSTITIAL_EXPIRED_KEY = "INTERSTITIAL_EXPIRED";
	public const string INTERSTITIAL_NOT_STARTED_YET_KEY = "INTERSTITIAL_NOT_STARTED_YET";
	
	private InterstitialMessageDO InterstitialMessage;
	private SmartObjectPool _featuredNewsFeedSmartObjectPool;
	private List<FeaturedNewsSmartElements> _featuredNewsElements;
	
	private const float FEATURED_NEWS_SCROLL_TIME = 0.5f;
	private const string FEATURED_NEWSFEED_ITEM_SMART = "FeaturedNewsSmart";
	
	/// <summary>
	/// GameObjects taken from each pool during the last build; CleanNewsFeedItems walks these lists
	/// to shut each item down and return it to the pool it came from.
	/// </summary>
	private List<GameObject> _featuredNewsFeedElementsToClean = new List<GameObject>();
	private List<GameObject> _newsFeedElementsToClean = new List<GameObject>();
	
	/// <summary>
	/// Filled by GenerateNewsFeedList, which only appends, so CleanNewsFeedItems must clear both
	/// before every rebuild or messages would appear twice.
	/// </summary>
	private List<InterstitialMessageDO> _featuredNewsFeedMessages = new List<InterstitialMessageDO>();
	private List<InterstitialMessageDO> _newsFeedMessages = new List<InterstitialMessageDO>();
	
	private SmartObjectPool _newsFeedSmartObjectPool;
	private const string NON_FEATURED_NEWSFEED_ITEM_SMART = "NewsFeedItemSmart";
		
	private ResourceHandle _featuredNewsResourceHandle;

	private NewsFeedPopupElements Elements {
		get { 
			return _elements as NewsFeedPopupElements;
		}
	}

	//animation stuff
	private const float ANIMATION_MIN_SCALE = 0.01f;
	private const float ANIMATION_MAX_SCALE = 1.0f;
	private float _animationScaleFactor = ANIMATION_MAX_SCALE;
	private readonly Vector2 ANIMATION_FINAL_POSITION = new Vector2(0f,0f);
	private const float ANIMATION_DURATION = 0.5f;
	/// <summary>
	/// Animation state written by StartAnimation and read every frame by UIC_Update; while
	/// _animating is true, further StartAnimation calls are ignored.
	/// </summary>
	private bool _animating = false;
	private float _animationScaleStart = 0;
	private float _animationScaleEnd = 0;
	private Vector2 _animationPosition = Vector2.zero;
	private Vector2 _animationPositionStart = Vector2.zero;
	private Vector2 _animationPositionEnd = Vector2.zero;  
	private float _animationStart = 0.0f;                                 
	private float _animationDuration = 0.0f;
	private delegate void AnimationDone();
	/// <summary>
	/// Run once, on the frame progress reaches 1; OnClose passes Destroy here.
	/// </summary>
	private AnimationDone _animationDoneCallback = null;

	private Vector2 _animationStartPosition = Vector2.zero;
	/// <summary>
	/// Lets AnimationStartPosition do its button lookup only once per popup, including when it
	/// falls back.
	/// </summary>
	private bool _animationStartPositionSet = false;

	[Inject]
	private NewsFeedTelemetryHelper _telemetryHelper= null; //set up by Variable Manager

	/// <summary>
	/// Horizontal step for the featured scroll buttons, set in PopulateFeaturedNewsFeedContainers;
	/// with no featured items it is 0 and the buttons scroll nowhere.
	/// </summary>
	private float _widthOfFeaturedNewsElement = 0;

	/// <summary>
	/// Positions are measured from screen center, where the popup rests at (0,0). On a 1024-wide
	/// screen, a button centered at x 112 gives (-400, -30). If the button object or its iGUIButton
	/// is not found, it falls back to the left edge, (-512, 0) on that screen.
	/// </summary>
	private Vector2 AnimationStartPosition {
		get {
			if(!_animationStartPositionSet) {
				GameObject n = GameObject.Find("1-NewsFeedButton");
				if(n != null) {
					iGUIButton rb = n.GetComponent<iGUIButton>();
					if(rb != null) {
						_animationStartPosition = new Vector2(rb.rect.center.x - (Screen.width / 2f),-30);
						_animationStartPositionSet = true;
					}
				}
				if(!_animationStartPositionSet) {
					Debug.LogError("Could not find news feed button. Using middle left position");
					_animationStartPosition = new Vector2(-(Screen.width / 2f), 0);
					_animationStartPositionSet = true;
				}
			}
			return _animationStartPosition;
		}
	}
	
	public override bool UIC_Initialize(UIC_Callback callback) 
	{
		// the class has at least one prefab available. Use the superclass' utility method to set it.
		SetPrefab(NEWSFEED_POPUP);
		// call the super method so that the popup view manager also starts to load the popup
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		return base.UIC_Destroy(callback);
	}
	
	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		
		Elements.NewsFeedPopupContainer.setEnabled(true);
		
		if(Elements == null) {
			LogExtensions.LogError(this, "Elements is null");
		} else if(Elements.CloseButton == null) {
			LogExtensions.LogError(this, "Close Button is null");
		} else {
			// The close button runs OnClose, which plays the closing animation and destroys the
			// popup when it ends.
			Elements.CloseButton.clickUpCallback =  OnClose;
		}
		
		Elements.TitleLabel.label.text = _localizationManager.Localize(NEWSFEED_TITLE);
		
		Injector.Instance.Get<IPlatformSupportPlugin>().PrepareVerticalScrollbarCommonStyle(this);
		
		Elements.ScrollFeaturedNewsLeftButton.clickUpCallback = ScrollFeaturedNewsLeft;
		Elements.ScrollFeaturedNewsRightButton.clickUpCallback = ScrollFeaturedNewsRight;
	}
	
	/// <summary>
	/// Loading runs as a chain. Each pool load calls SmartObjectPoolReady; the pools waiter then
	/// runs SmartObjectPoolsLoaded, which refreshes interstitials and, if needed, store items,
	/// ending in OnRefreshedStoreItems. That step builds the lists, unblocks input and signals the
	/// load waiter, which invokes the caller's callback with success. The callback is not handed to
	/// the base load, and nothing starts if the base load fails.
	/// </summary>
	public override bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		if (!base.UIC_LoadUIResources(null))
		{
			return false;
		}
		// The count of 2 matches the two pool loads below, each of which ends in
		// SmartObjectPoolReady.
		_smartObjectPoolsWaiter
			.Wait(SmartObjectPoolReady, 2)
			.OnFinished(() => 
		            {
						SmartObjectPoolsLoaded();
					});
		
		_loadUIResourcesWaiter
			.Wait(OnRefreshedStoreItems)
			.OnFinished(() =>
		            {
						if (callback != null)
						{
							callback(this, true);
						}
					});
					
		LoadFeaturedNewsFeedResource(FEATURED_NEWSFEED_ITEM_SMART, SmartObjectPoolReady);
		LoadNewsFeedResource(NON_FEATURED_NEWSFEED_ITEM_SMART, SmartObjectPoolReady);

		// Input stays blocked until OnRefreshedStoreItems runs after the first list build.
		BlockInput(null, BusyOverlay.BusyOverlayMode.disabled, 0.0f, "CLICKCATCHER_WAIT");

		return true;
	}
	
	private void SmartObjectPoolsLoaded()
	{
 		_domain.InterstitialMessages.TryRefreshFromServer(OnRefreshedInterstitials);
	}
	
	/// <summary>
	/// When a visible news feed message points to a store pack that is absent, store items are
	/// refreshed before building; otherwise the build goes ahead at once.
	/// </summary>
	private void OnRefreshedInterstitials()
	{
		if (!CheckThatAllReferencedStorePacksExist())
		{
			_domain.Store.RefreshStoreItems(OnRefreshedStoreItems);	
		}
		else
		{
			OnRefreshedStoreItems();
		}
	}
	
	/// <summary>
	/// Used both as a refresh callback and as the key registered with _loadUIResourcesWaiter, so
	/// reaching it completes the loading chain.
	/// </summary>
	private void OnRefreshedStoreItems()
	{
		DoLocalRefresh();
		UnblockInput();
		_loadUIResourcesWaiter.Called( OnRefreshedStoreItems );
	}
	
	public void LoadFeaturedNewsFeedResource(string smartObjectResourceType, System.Action smartObjectPoolReadyCallback)
	{
		SmartObjectPool.GetOrCreateSmartObjectPool(smartObjectResourceType, (pool) => { 
			// The pool is stored before the ready callback, so both pool fields are set by the
			// time SmartObjectPoolsLoaded runs.
			_featuredNewsFeedSmartObjectPool = pool;
			smartObjectPoolReadyCallback();
		});
	}
	
	public void LoadNewsFeedResource(string smartObjectResourceType, System.Action smartObjectPoolReadyCallback)
	{
		SmartObjectPool.GetOrCreateSmartObjectPool(smartObjectResourceType, (pool) => { 
			_newsFeedSmartObjectPool = pool;
			smartObjectPoolReadyCallback();
		});
	}
	
	private void SmartObjectPoolReady()
	{
		_smartObjectPoolsWaiter.Called( SmartObjectPoolReady );
	}

	private void SmartElementCallback() {

	}
	
	private readonly Waiter _smartObjectPoolsWaiter = new Waiter();
	private readonly Waiter _loadUIResourcesWaiter = new Waiter();
	
	public override bool UIC_Show(UIC_Callback callback = null)
	{
		// If animate is true... then do it
		if(HasTransitionInfoItem(ANIMATE_ON_SHOW)) {
			StartAnimation(ANIMATION_MIN_SCALE, ANIMATION_MAX_SCALE, AnimationStartPosition, ANIMATION_FINAL_POSITION, ANIMATION_DURATION);
		}
		
		// Scrolls the vertical list to the message that opened the popup, assuming rows of equal
		// height. A scroll area height of 600 with 6 messages and a match at index 2 gives y =
		// 200. A message that sits in the featured strip is not found, and the scroll is left
		// alone.
		if((HasTransitionInfoItem("current-interstitial"))
			&& (_newsFeedMessages.Count > 0)) {
			InterstitialMessageDO currentInterstitial = GetTransitionInfoItem("current-interstitial") as InterstitialMessageDO;
			if(currentInterstitial != null) {
				int indexOfMessage = _newsFeedMessages.FindIndex(interstitial => interstitial.Id == currentInterstitial.Id);
				if(indexOfMessage != -1) {
					Elements.NewsList.scrollTo(new Vector2(0, (Elements.NewsList.GetScrollArea().height / _newsFeedMessages.Count) * indexOfMessage));
				}
			}
		}
		
		_domain.InterstitialMessages.MarkAllBadgesSeen();
		
		// Starts periodic rebuilds through TimerRefresh; UIC_Hide stops them.
		Elements.StartLocalRefresh(TimerRefresh);

		// allow us to refresh after dragging
		Elements.NewsList.OnDrag = OnDragListBox;

		return base.UIC_Show(callback); 
	}

	public override void UIC_OnScrimClicked() {
		OnClose(null);
	}

	// for the Local Refresh
	private void TimerRefresh() {
		if(CheckThatAllReferencedStorePacksExist()) {
			DoLocalRefresh();
		}else{
			AsyncBlockInput();
			_domain.Store.RefreshStoreItems(OnRefreshedStoreItemsOnTimer);	
		}
	}
	
	private void OnRefreshedStoreItemsOnTimer() {
		UnblockInput();
		
		DoLocalRefresh();
	}
	
	/// <summary>
	/// Cleaning first returns the previous items to their pools and empties both message lists
	/// before they are regenerated.
	/// </summary>
	private void DoLocalRefresh() {
		CleanNewsFeedItems();
		GenerateNewsFeedList();
	}

	private void OnDragListBox() {
		// A rebuild resets the list's scroll position to zero, so timer updates are suspended
		// briefly while the user drags.
		Elements.SuspendUpdatingForAwhile();
	}

	/// <summary>
	/// Returns early while an animation runs, so for example a close request during the opening
	/// animation is dropped. The start scale and position are applied immediately, so the popup
	/// never shows a frame at its previous size.
	/// </summary>
	private void StartAnimation(float scaleStart, float scaleEnd, Vector2 posStart, Vector2 posEnd, float duration, AnimationDone callback = null) {
		if(_animating) { return; }
		
		_animating = true;
		
		_animationScaleFactor = scaleStart;
		_animationScaleStart = scaleStart;
		_animationScaleEnd = scaleEnd;
		
		_animationPosition = posStart;
		_animationPositionStart = posStart;
		_animationPositionEnd = posEnd;
		
		_animationStart = Time.time; 
		_animationDuration = duration;
		
		_animationDoneCallback = callback;
		
		Elements.NewsFeedPopupContainer.setScale(_animationScaleFactor);
		Elements.NewsFeedPopupV.setPosition(_animationPosition);
	}
	
	public override void UIC_Update()
	{
		if(_animating) {
			// Linear in elapsed time: with duration 0.5, at 0.25 s progress is 0.5, and the
			// opening scale is 0.01 + 0.5 × 0.99 = 0.505. Clamping to 1 makes the last frame land
			// exactly on the end values before the callback runs.
			float progress = (Time.time - _animationStart) / _animationDuration;
			if (progress >= 1.0f) {
				progress = 1.0f;
				_animating = false;
			}
			
			// animate it all
			_animationScaleFactor = _animationScaleStart + (progress * (_animationScaleEnd - _animationScaleStart));
			
			float posX = _animationPositionStart.x + (progress * (_animationPositionEnd.x - _animationPositionStart.x));
			float posY = _animationPositionStart.y + (progress * (_animationPositionEnd.y - _animationPositionStart.y));
			_animationPosition = new Vector2(posX, posY);
			
			Elements.NewsFeedPopupContainer.setScale(_animationScaleFactor);
			Elements.NewsFeedPopupV.setPosition(_animationPosition);
			
			// end of animation, callback if there was one
			if(!_animating && _animationDoneCallback != null) {
				_animationDoneCallback();
			}
		}else{
			// Outside animations, the featured arrows are re-evaluated every frame, so they follow
			// scroll tweens and drags.
			ConfigureFeaturedNewsScrollButtons();
		}
	}
	
	public override void UIC_OnRevealed()
	{
		base.UIC_OnRevealed();
		
		// Interactivity is restored only when this popup is the top view; UIC_OnOccluded turned it
		// off.
		if(this == UIController.Instance.TopMostView()) {
			// This is the most visible thing so turn interactivity back on
			Elements.NewsFeedPopupContainer.setEnabled(true);
		}
	}
	
	public override void UIC_OnOccluded(IView occludedBy)
	{
		Elements.NewsFeedPopupContainer.setEnabled(false);
		
		base.UIC_OnOccluded(occludedBy);
	}
	
	public override bool UIC_Hide(UIC_Callback callback)
	{
		_telemetryHelper.SendNewsFeedClosedTelemetry();
		
		// Returns all items to the pools and empties both lists before the timer refresh is
		// stopped.
		Clean();

		Elements.StopLocalRefresh();
		
		return base.UIC_Hide(callback); 
	}
	
	/// <summary>
	/// Sizing example: a 500-wide strip with 4 items whose scroll area totals 1200 gives 300 each.
	/// Two of those (600) exceed 500, so each item is set to 250, truncated to a whole number, and
	/// an arrow step then moves exactly one item. When the contents fit instead, the spare width is
	/// split into count+1 left margins: a 600 view, 400 of contents and 3 items give floor(200/4) =
	/// 50.
	/// </summary>
	private void PopulateFeaturedNewsFeedContainers()
	{
		foreach(InterstitialMessageDO newsFeedMessage in _featuredNewsFeedMessages) {	
			GameObject newsItemGO = _featuredNewsFeedSmartObjectPool.GetElement();
			
			FeaturedNewsSmartElements newsItemGOSmart = SmartObjectUtil.PushListItemWithAllocatedElement<FeaturedNewsSmartElements>(Elements.FeaturedNewsList, newsItemGO);
			newsItemGOSmart.Initialize(SmartElementCallback);
			newsItemGOSmart.SetData(newsFeedMessage, null, OnNewsItemClicked);
			
			_featuredNewsFeedElementsToClean.Add(newsItemGO);
		}

		// make there not be any necessity to scroll
		Elements.FeaturedNewsList.itemsMargin = new RectOffset(0, 0, 0, 0); 
		Elements.FeaturedNewsList.refreshRect();
		Elements.FeaturedNewsList.setHorizontalScrollPosition(0);
		
		if(_featuredNewsFeedMessages.Count > 0) {
			// Dividing only when there are messages avoids a division by zero; each item's width
			// is taken as an equal share of the scroll area.
			_widthOfFeaturedNewsElement = Elements.FeaturedNewsList.GetScrollArea().width / _featuredNewsFeedMessages.Count;
		}else{
			_widthOfFeaturedNewsElement = 0;
		}
		
		// now lets fit two if we have to
		if(_featuredNewsFeedMessages.Count > 1 && _widthOfFeaturedNewsElement * 2 > Elements.FeaturedNewsList.rect.width) {
			_widthOfFeaturedNewsElement = Elements.FeaturedNewsList.rect.width / 2;
			_widthOfFeaturedNewsElement = (int)_widthOfFeaturedNewsElement;
			foreach(GameObject featuredNewsSmartObjectGO in _featuredNewsFeedElementsToClean) {
				iGUIElement featuredNewsSmartObjectGUIElement = featuredNewsSmartObjectGO.GetComponent<iGUIElement>();
				featuredNewsSmartObjectGUIElement.setWidth(_widthOfFeaturedNewsElement);
			}
			
			Elements.FeaturedNewsList.refreshRect();
		}
		
		// Runs before the centering margins are added; UIC_Update recomputes the button state
		// every frame anyway.
		ConfigureFeaturedNewsScrollButtons();
		
		if(_featuredNewsFeedMessages.Count > 0) {
			Rect contentsRect = Elements.FeaturedNewsList.GetScrollArea();
			if(contentsRect.width <= Elements.FeaturedNewsList.rect.width) {				
				float newMargin = Elements.FeaturedNewsList.rect.width - Elements.FeaturedNewsList.GetScrollArea().width;
				int intNewMargins = Mathf.FloorToInt(newMargin / (_featuredNewsFeedMessages.Count+1));
				Elements.FeaturedNewsList.itemsMargin = new RectOffset(intNewMargins, 0, 0, 0);
				Elements.FeaturedNewsList.refreshRect();
			}
		}
	}
	
	/// <summary>
	/// Both arrows are off when the contents fit. Otherwise left is on once scrolled past 0, and
	/// right while the visible right edge is short of the contents width: contents 750, view 500
	/// and scroll x 250 give left on, right off.
	/// </summary>
	private void ConfigureFeaturedNewsScrollButtons() {
		Rect contentsRect = Elements.FeaturedNewsList.GetScrollArea();
		if(contentsRect.width <= Elements.FeaturedNewsList.rect.width) {
			// Not enough to make us need to scroll
			Elements.ScrollFeaturedNewsLeftButton.enabled = false;
			Elements.ScrollFeaturedNewsRightButton.enabled = false;
		}else{
			Elements.ScrollFeaturedNewsLeftButton.enabled = (Elements.FeaturedNewsList.getScrollPosition().x > 0);
			Elements.ScrollFeaturedNewsRightButton.enabled = (Elements.FeaturedNewsList.getScrollPosition().x + Elements.FeaturedNewsList.rect.width) < Elements.FeaturedNewsList.GetScrollArea().width;
		}
	}
	
	private void ScrollFeaturedNewsLeft(iGUIElement caller = null) {
		// Moves by one featured item width, animated over FEATURED_NEWS_SCROLL_TIME seconds; the
		// same step is used to the right.
		Elements.FeaturedNewsList.scrollToHorizontal(Elements.FeaturedNewsList.getScrollPosition().x - _widthOfFeaturedNewsElement, FEATURED_NEWS_SCROLL_TIME);
	}
	
	private void ScrollFeaturedNewsRight(iGUIElement caller = null) {
		Elements.FeaturedNewsList.scrollToHorizontal(Elements.FeaturedNewsList.getScrollPosition().x + _widthOfFeaturedNewsElement, FEATURED_NEWS_SCROLL_TIME);
	}
	
	private void PopulateNewsFeedList()
	{
		// we want to iterate in a different order if the list is reversed
		if(Elements.NewsList.reverseOrder) {
			PopulateNonClaims();
			PopulateNonVIPClaims();
			PopulateVIPClaims();
		}else{
			PopulateVIPClaims();
			PopulateNonVIPClaims();
			PopulateNonClaims();
		}
		
		Elements.NewsList.refreshRect();
		// Each rebuild starts the list back at the top.
		Elements.NewsList.setScrollPosition(Vector2.zero);
	}
	
	private void PopulateVIPClaims() {
		// VIP messages are collected first so that group alone can be reversed before pushing.
		List<InterstitialMessageDO> vipInterstitials = new List<InterstitialMessageDO>();
		foreach(InterstitialMessageDO newsFeedMessage in _newsFeedMessages) {	
			InterstitialMessageDO.InterstitialTypesEnum type = newsFeedMessage.GetInterstitialType();
			if(type == InterstitialMessageDO.InterstitialTypesEnum.VIP) {
				vipInterstitials.Add(newsFeedMessage);
			}
		}
		
		if(Elements.NewsList.reverseOrder) {
			vipInterstitials.Reverse();
		}
		
		foreach(InterstitialMessageDO item in vipInterstitials) {
			AddInterstitialToNewsFeed(item, false);
		}
	}
	
	private void PopulateNonVIPClaims() {
		foreach(InterstitialMessageDO newsFeedMessage in _newsFeedMessages) {	
			InterstitialMessageDO.InterstitialTypesEnum type = newsFeedMessage.GetInterstitialType();
			if(type == InterstitialMessageDO.InterstitialTypesEnum.CLAIM) {
				// Claim rows get no click action, unlike the rows from PopulateNonClaims.
				AddInterstitialToNewsFeed(newsFeedMessage, false);
			}
		}
		
	}
	
	/// <summary>
	/// Everything that is neither CLAIM nor VIP gets the click handler, and clicking it destroys
	/// the popup.
	/// </summary>
	private void PopulateNonClaims() {
		foreach(InterstitialMessageDO newsFeedMessage in _newsFeedMessages) {	
			InterstitialMessageDO.InterstitialTypesEnum type = newsFeedMessage.GetInterstitialType();
			if(type != InterstitialMessageDO.InterstitialTypesEnum.CLAIM 
				&& type != InterstitialMessageDO.InterstitialTypesEnum.VIP) {
				AddInterstitialToNewsFeed(newsFeedMessage, true);
			}
		}
	}
	
	private void AddInterstitialToNewsFeed(InterstitialMessageDO newsFeedMessage, bool applyClickAction) {
		GameObject newsItemGO = _newsFeedSmartObjectPool.GetElement();
		
		NewsFeedItemSmartElements newsItemGOSmart = SmartObjectUtil.PushListItemWithAllocatedElement<NewsFeedItemSmartElements>(Elements.NewsList, newsItemGO);
		newsItemGOSmart.Initialize(SmartElementCallback);
		System.Action callbackAction = null;
		if(applyClickAction) {
			callbackAction = OnNewsItemClicked;
		}
		newsItemGOSmart.SetData(newsFeedMessage, null, callbackAction);
		
		// Tracked so CleanNewsFeedItems can shut the row down and return it to the regular pool.
		_newsFeedElementsToClean.Add(newsItemGO);
	}
	
	private void GenerateNewsFeedList()
	{
		// shift the active ones to the front of the list
		CustomSorts.TwoClassSort(_domain.InterstitialMessages.InterstitialMessages, interstitial => !((InterstitialMessageDO)interstitial).Active);
		
		foreach(InterstitialMessageDO interstitial in _domain.InterstitialMessages.InterstitialMessages)
		{
			// filter out ones that are claimed (dailyGift claimed, vip etc)			
			if (interstitial.ClaimItem.Claimed) {
				continue; // next interstitial
			}
			
			if (!interstitial.IsNewsfeedMessage() || interstitial.IsHidden)
			{
				LogExtensions.Log(
					this, 
					"Filtered out interstitial "
					+ interstitial.Id
					+ " that is not a news feed item"
				);
				continue; // next interstitital
			}
			
			// Only active featured messages go to the strip; inactive featured ones fall into the
			// regular list.
			if(interstitial.Active && interstitial.Featured) {
				_featuredNewsFeedMessages.Add(interstitial);
			}else{
				_newsFeedMessages.Add(interstitial);
			}
		}
		
		// no featured news feed. Okay, lets pick the first one
		if(_featuredNewsFeedMessages.Count == 0 && _newsFeedMessages.Count > 0) {
			InterstitialMessageDO nextItem = _newsFeedMessages[0];
			if(nextItem != null) {
				_featuredNewsFeedMessages.Add(nextItem);
				_newsFeedMessages.Remove(nextItem);
			}
		}
		
		PopulateFeaturedNewsFeedContainers();
		
		PopulateNewsFeedList();
	}
	
	/// <summary>
	/// Goes further than CleanNewsFeedItems: it also resets both pools and removes every child from
	/// both lists.
	/// </summary>
	public void Clean() {
		CleanNewsFeedItems();
		
		_featuredNewsFeedSmartObjectPool.Reset();
		_newsFeedSmartObjectPool.Reset();
		
		Elements.FeaturedNewsList.removeAll();
		Elements.NewsList.removeAll();
	}
	
	/// <summary>
	/// Shuts down each tracked item and returns it to the pool it came from, then clears the
	/// tracking lists and both message lists. Regular rows are detached from their parent before
	/// shutdown.
	/// </summary>
	public void CleanNewsFeedItems() {
		foreach(GameObject newsItemGO in _featuredNewsFeedElementsToClean) {
			FeaturedNewsSmartElements smartFeaturedNewsItem = newsItemGO.GetComponent<FeaturedNewsSmartElements>();
			smartFeaturedNewsItem.Shutdown();
			
			_featuredNewsFeedSmartObjectPool.CleanElement(newsItemGO);
		}
		_featuredNewsFeedElementsToClean.Clear();
		
		foreach(GameObject newsItemGO in _newsFeedElementsToClean) {
			NewsFeedItemSmartElements smartNewsItem = newsItemGO.GetComponent<NewsFeedItemSmartElements>();
			smartNewsItem.gameObject.transform.parent = null;
			smartNewsItem.Shutdown();
			
			_newsFeedSmartObjectPool.CleanElement(newsItemGO);
		}
		_newsFeedElementsToClean.Clear();
		
		_featuredNewsFeedMessages.Clear();
		_newsFeedMessages.Clear();
	}
	
	/// <summary>
	/// Plays the opening animation in reverse, from the center back toward the news feed button,
	/// and destroys the popup when it completes.
	/// </summary>
	private void OnClose(iGUIElement caller) {
		AudioPoolSystem.Instance.PlayPopupCloseSound();		

		StartAnimation(ANIMATION_MAX_SCALE, ANIMATION_MIN_SCALE, ANIMATION_FINAL_POSITION, AnimationStartPosition, ANIMATION_DURATION, Destroy);
	}

	private void OnNewsItemClicked() {
		Destroy();
	}
	
	/// <summary>
	/// Checks only visible news feed messages, claimed ones included. It logs the first missing
	/// pack and returns false immediately.
	/// </summary>
	private bool CheckThatAllReferencedStorePacksExist()
	{
		foreach(InterstitialMessageDO interstitial in _domain.InterstitialMessages.InterstitialMessages)
		{
			if (!interstitial.IsNewsfeedMessage() || interstitial.IsHidden)
				continue;
			
			if (!interstitial.VerifyPackExists())
			{
				LogExtensions.LogWarning(
					this, 
					"Store pack is missing: " + ( interstitial.PackID ?? "<null>" ) 
				);
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Back always triggers the animated close and reports the press as handled.
	/// </summary>
	public override bool OnBackPressed() {
		OnClose(null);
		return true;
	}
}
