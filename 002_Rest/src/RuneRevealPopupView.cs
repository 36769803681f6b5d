/*
 * Reveals the runes from a purchased pack one card at a time, pausing on a details card the first
 * time each rune appears. When it is ready to show, it builds a sorted reward list from the
 * domain's pack contents. UIC_Show then loads the icons and the details prefab and fetches a pool
 * of reveal objects. Only after a Waiter has seen both steps finish does it lay out the reveal
 * objects, start the reveal coroutine and report through the show callback. The coroutine reveals
 * cards in order and waits while a details card is open. The reveal callbacks decide when that
 * card appears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iGUI;

public class RuneRevealPopupView : PopupView
{
    /// <summary>
    /// Seconds for each ScrollToReward scroll, cards per grid row (which also decides whether
    /// scrolling is used), and seconds between consecutive reveals.
    /// </summary>
    private const float TIME_TO_SCROLL_TO_REWARD = 0.1f;
    private const int REVEAL_REWARDS_PER_LINE = 5;
    private const float TIME_BETWEEN_REWARD_REVEALS = 0.5f;

    private const string RUNE_PURCHASE_REWARD_SMART = "NexusRewardRevealSmartObject";

    private const string RUNE_REVEAL_WINDOW_TITLE_LOC_STRING = "RUNE_REVEAL_WINDOW_TITLE";
    private const string RUNE_REVEAL_WINDOW_DEFAULT_INSTRUCTIONS_LOC_STRING = "RUNE_REVEAL_WINDOW_INSTRUCTIONS";
    private const string RUNE_REVEAL_DONE_LOC_STRING = "RUNE_REVEAL_DONE";
    private const string RUNE_REVEAL_BUY_ANOTHER_LOC_STRING = "RUNE_REVEAL_BUY_ANOTHER";
   
    /// <summary>
    /// Reveal elements in reward order. The coroutine walks this list, so its order is the reveal
    /// order.
    /// </summary>
    private List<NexusRewardRevealSmartElements> _rewardRevealElements = new List<NexusRewardRevealSmartElements>();
    private SmartObjectPool _rewardRevealPool;

    /// <summary>
    /// Assigned by the resource load callback and released in UIC_Destroy. It holds the details
    /// prefab and every reward icon.
    /// </summary>
    private ResourceCollection _loadedObjects;
    /// <summary>
    /// Every reveal GameObject taken from the pool, kept so UIC_Destroy can destroy them.
    /// </summary>
    private List<GameObject> _generatedRevealObjects = new List<GameObject>();

    private RewardReveals _rewards;
    private int _totalNumberOfRewardsRevealed;

    /// <summary>
    /// True while a details card is showing or about to show. It pauses the reveal coroutine and
    /// makes Back dismiss the card instead of closing.
    /// </summary>
    private bool _waitingForUserToDismissRuneCard;

    private RuneDetailsSmartElements _runeDetails;
    /// <summary>
    /// Ids whose card has been shown, so each rune's card opens automatically at most once per
    /// popup, even when the pack holds duplicates.
    /// </summary>
    private List<string> _shownRuneCardIds;

    /// <summary>
    /// Gathers the two asynchronous steps started in UIC_Show before its finish action runs.
    /// </summary>
    private Waiter _showWaiter = new Waiter();

    [Inject]
    private AudioPoolSystem _audioSystem;

    private RuneRevealPopupElements Elements { get { return (RuneRevealPopupElements)_elements; } }

    #region UIController Methods
    /// <summary>
    /// With a card open or pending, Back only hides the card; otherwise it destroys the popup. It
    /// always returns true.
    /// </summary>
    public override bool OnBackPressed()
    {
        if(_waitingForUserToDismissRuneCard)
        {
            OnRuneDetailsTouched();
        }
        else
        {
            OnDone();
        }
        return true;
    }

    public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab("RuneRevealPopupV");
        return base.UIC_Initialize(callback);
    }

    public override bool UIC_Destroy(UIC_Callback callback)
    {
        // ResourcesLoaded creates the details panel; _runeDetails stays null until then.
        HideRuneDetails();
        if (_runeDetails != null)
        {
            _runeDetails.Shutdown();
        }

        if(_loadedObjects != null)
        {
            // Releases the loaded resources and clears the field, so a second destroy skips the
            // release.
            _loadedObjects.ReleaseAll();
            _loadedObjects = null;
        }

        foreach (GameObject revealObj in _generatedRevealObjects)
        {
            UnityEngine.Object.Destroy(revealObj);
        }

        return base.UIC_Destroy(callback);
    }

    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        // Must run before UIC_Show, which reads _rewards to build its resource list.
        PrepareRewards();

        _shownRuneCardIds = new List<string>();

        // Buy Another and Done go through BlockInput, while dismissing the details card does not.
        this.Elements.BuyAnotherButton.clickUpCallback = BlockInput(OnBuyAnother, BusyOverlay.BusyOverlayMode.disabled);
        this.Elements.DoneNextButton.clickUpCallback = BlockInput(OnDone, BusyOverlay.BusyOverlayMode.disabled);
        this.Elements.DismissRuneDetailsButton.clickUpCallback = OnRuneDetailsTouched;

        this.Elements.TitleLabel.label.text = _localizationManager.Localize(RUNE_REVEAL_WINDOW_TITLE_LOC_STRING);
        this.Elements.BuyAnotherButton.label.text = _localizationManager.Localize(RUNE_REVEAL_BUY_ANOTHER_LOC_STRING);
        this.Elements.DoneNextButton.label.text = _localizationManager.Localize(RUNE_REVEAL_DONE_LOC_STRING);

        // The popup starts with the details card hidden and the wait flag cleared.
        HideRuneDetails();
    }

    public override bool UIC_Show(UIC_Callback callback)
    {
        // The finish action is registered first and runs only once both SmartObjectsReady and
        // ResourcesLoaded have reported, in whichever order they finish.
        _showWaiter.Wait(SmartObjectsReady).OnFinished(() => {
            SetupRevealObjects();
            PlayRevealFanfare();
            callback(this, true);
        });

        // Lists the details prefab plus each distinct reveal and hidden icon. For example, three
        // rewards sharing one hidden icon add that icon once.
        List<string> resourcesToLoad = new List<string>();
        resourcesToLoad.Add("ui.RuneDetailsSmart");
        foreach (RewardReveal reward in _rewards.Rewards)
        {
            if (!resourcesToLoad.Contains(reward.RevealIcon)) { resourcesToLoad.Add(reward.RevealIcon); }
            if (!resourcesToLoad.Contains(reward.HiddenIcon)) { resourcesToLoad.Add(reward.HiddenIcon); }
        }
        if (resourcesToLoad.Count > 0)
        {
            // Registered before the request starts so the waiter expects this step.
            _showWaiter.Wait(ResourcesLoaded);
            ResourceCache.Instance.GetResources(resourcesToLoad,(resCollection, payload) =>
            {
                _loadedObjects = resCollection;
                ResourcesLoaded();
            }, null, (resError, payload) =>
            {
                // A failed load logs the error and sends the game to the main screen state.
                this.LogError("Could not load smart objects for RuneRevealPopupView!");
                Injector.Instance.Get<StateController>().EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips);
            });
        }


        // Buy Another is shown only when the pack contents allow a repeat purchase.
        Elements.BuyAnotherButton.enabled = _domain.PackContents.CanPurchaseAgain;

        SmartObjectPool.GetOrCreateSmartObjectPool(RUNE_PURCHASE_REWARD_SMART, (pool) =>
        {
            _rewardRevealPool = pool;
            SmartObjectsReady();
        });

        // Passes null to the base so the caller's callback is invoked only by the waiter's finish
        // action.
        return base.UIC_Show(null);
    }

    private void SmartObjectsReady()
    {
        _showWaiter.Called(SmartObjectsReady);
    }

    private void ResourcesLoaded()
    {
        // Relies on _loadedObjects being set by the load callback. It pushes the details prefab
        // into its positioning container, initializes it with an empty action and then reports to
        // the waiter.
        UnityEngine.Object obj = _loadedObjects.GetFirst("ui.RuneDetailsSmart").Get();
        _runeDetails = SmartObjectUtil.PushListItemWithAllocatedElement<RuneDetailsSmartElements>(Elements.RuneDetailsPositioningContainer, (GameObject)obj);
        _runeDetails.Initialize(() => { });
        _showWaiter.Called(ResourcesLoaded);
    }
    
    #endregion

    // Rune Details Panel -----------------------------------------------------
    private bool AboutToShowRuneDetails(string id)
    {
        // Returns true and raises the wait flag only for a known rune id that has not been shown
        // yet. Unknown ids are logged and return false.
        if(_shownRuneCardIds.Contains(id)) { return false; }

        RuneDefinitionDO rune = _domain.RuneDefinitions.FindRuneDefinition(id);
        if(rune == null)
        {
            this.LogError("Attempted to show an invalid Rune ID on the Rune Reveal details panel: "+id);
            return false;
        }

        _waitingForUserToDismissRuneCard = true;
        return true;
    }

    private void ShowRuneDetails(string id)
    {
        // Records the id so automatic display skips it later, shows the rune, clears its
        // NewlyOwned flag and makes the card visible.
        _waitingForUserToDismissRuneCard = true;

        if (!_shownRuneCardIds.Contains(id)) { _shownRuneCardIds.Add(id); }

        RuneDefinitionDO rune = _domain.RuneDefinitions.FindRuneDefinition(id);
        _runeDetails.ShowRune(rune);
        rune.NewlyOwned = false;      

        Elements.RuneDetailsContainer.enabled = true;
    }

    private void OnRuneDetailsTouched(iGUIElement caller=null)
    {
        HideRuneDetails();
    }

    private void HideRuneDetails()
    {
        Elements.RuneDetailsContainer.enabled = false;
        _waitingForUserToDismissRuneCard = false;
    }

    /// <summary>
    /// Show the details card for the given rune
    /// </summary>
    public void OnDetailCardRequested(string id)
    {
        // Skips the once-per-rune check, so a card already shown can be reopened on request.
        ShowRuneDetails(id);
    }

    /// <summary>
    /// Create and lay out a reveal object for each reward
    /// </summary>
    private void SetupRevealObjects()
    {
        // Up to five rewards share one row, which is placed at a fixed vertical position.
        bool showInOneRow = _rewards.Rewards.Count <= REVEAL_REWARDS_PER_LINE;
        // Trying to dynamically calculate the extra space we need to compensate for the scroll box's horizontal scrollbar
        float extraScrollbarSpaceToAdd = DEFAULT_POPUP_FADE_DURATION * (Elements.RuneScrollArea.rect.width - Elements.RuneScrollArea.root.guiSkin.horizontalScrollbar.fixedHeight - 1);

        for (int rewardIdx = 0; rewardIdx < _rewards.Rewards.Count; rewardIdx++)
        {
            GameObject revealObj = _rewardRevealPool.GetElement();
            revealObj.SetActive(true);
            NexusRewardRevealSmartElements revealElements = SmartObjectUtil.PushListItemWithAllocatedElement<NexusRewardRevealSmartElements>(Elements.RuneAspectContainer, revealObj);
            _generatedRevealObjects.Add(revealObj);
            _rewardRevealElements.Add(revealElements);

            // x is the column times 0.25. y is 0.5 for a single row; otherwise it is the row index
            // times twice the container height. With 8 rewards, index 6 is column 1 (x 0.25) and
            // row 1 (y is twice the height).
            revealElements.NexusRevealObjectContainer.setPosition(new Vector2((rewardIdx % REVEAL_REWARDS_PER_LINE) * 0.25f, showInOneRow ? 0.5f : (rewardIdx / REVEAL_REWARDS_PER_LINE) * (revealElements.NexusRevealObjectContainer.positionAndSize.height * 2)));

            RewardReveal reward = _rewards.Rewards[rewardIdx];

            revealElements.CommonConfiguration(OnRewardRevealed, false,
                                                (Texture)_loadedObjects.GetFirst(reward.HiddenIcon).Get(),
                                                (Texture)_loadedObjects.GetFirst(reward.RevealIcon).Get(),
                                                reward.RevealFanfare, OnRewardRevealedAnimationComplete);

            revealElements.ConfigureForRunes(reward.RuneDef.Id, OnDetailCardRequested);

            revealElements.NexusRevealObjectContainer.refreshRect();
            
            // After the last card is placed, sets the area height ratio from that card's y plus
            // the extra space, never below 1. A computed height of 600 in a 400-high area gives
            // 1.5, and 300 gives 1.
            if (rewardIdx == _rewards.Rewards.Count - 1)
            {
                Elements.RuneScrollArea.refreshRect();
                float scrollingHeight = (revealElements.NexusRevealObjectContainer.rect.y + extraScrollbarSpaceToAdd);
                float scrollContainerHeight = scrollingHeight + Elements.RuneScrollArea.root.guiSkin.horizontalScrollbar.fixedHeight - 1;
                float scrollPercent = scrollContainerHeight / Elements.RuneScrollArea.rect.height;
                Elements.RuneScrollArea.setAreaHeight(true, Mathf.Max(1, scrollPercent));
            }
        }

        // Narrows the content by the vertical scrollbar width plus 1 and starts scrolled to the
        // top.
        Elements.RuneScrollArea.setAreaWidth(false, Elements.RuneScrollArea.rect.width - Elements.RuneScrollArea.root.guiSkin.verticalScrollbar.fixedWidth - 1);
        Elements.RuneScrollArea.setVerticalScrollPosition(0);
    }

    private void PlayRevealFanfare()
    {
        // Runs the coroutine on the popup's shape container.
        Elements.PopupShapeContainer.StartCoroutine(PlayRevealFanfareCoroutine());
    }

    private IEnumerator PlayRevealFanfareCoroutine()
    {
        HideRuneDetails();

        // User scrolling stays locked for the whole sequence and is unlocked after the last
        // reveal.
        Elements.RuneScrollArea.isLocked = true;

        foreach (var revealElements in _rewardRevealElements)
        {
            revealElements.Reveal();

            // Checks every frame. OnRewardRevealed can raise the flag during Reveal, so the loop
            // holds until the card is dismissed.
            while (_waitingForUserToDismissRuneCard)
            {
                yield return null;
            }
            yield return new WaitForSeconds(TIME_BETWEEN_REWARD_REVEALS);
        }
        
        Elements.RuneScrollArea.isLocked = false;
    }

    private void OnDone(iGUIElement caller=null)
    {
        Destroy();
    }

    private void OnBuyAnother(iGUIElement caller=null)
    {
        // The item id is captured now for use inside the purchase callback.
        string itemId = _domain.PurchasingItem.ItemId;

        // The callback is set before purchasing. If a store popup is open it is notified;
        // otherwise Show opens a fresh reveal popup.
        StoreManager.GetStoreInstance().SetHelperCallback(()=>{
            StoreTabsPopupView storeView = UIC.GetView<StoreTabsPopupView>();
            if(storeView != null)
            {
                storeView.RunePackPurchaseCompletedCallback(itemId);
            }
            else
            {
                RuneRevealPopupView.Show();
            }
        });
        StoreManager.GetStoreInstance().Purchase(itemId, PurchaseLocationEnum.RuneRevealPopupView);
    }

    private void PrepareRewards()
    {
        // Rebuilt from the pack contents and sorted by RewardReveal's own ordering.
        _rewards = new RewardReveals();
        
        foreach (RuneDO rune in _domain.PackContents.Runes)
        {
            _rewards.Rewards.Add(new RewardReveal(rune.RuneDef));
        }

        _rewards.Rewards.Sort();
    }

    private void OnRewardRevealed(NexusRewardRevealSmartElements rewardElements)
    {
        ScrollToReward(rewardElements);
        // Scrolls to the revealed card and raises the wait flag early, so the coroutine pauses
        // before the animation ends. The card itself opens when the animation completes.
        if (_rewards.Rewards.Exists((reward) => reward.RuneStatCardDefinitionID == rewardElements.RevealRuneCardID))
        {
            AboutToShowRuneDetails(rewardElements.RevealRuneCardID);
        }
    }

    private void OnRewardRevealedAnimationComplete(NexusRewardRevealSmartElements rewardElements)
    {
        if (_rewards.Rewards.Exists((reward) => reward.RuneStatCardDefinitionID == rewardElements.RevealRuneCardID))
        {
            // The card shows only if the check still passes, which means the first reveal of that
            // rune.
            if(AboutToShowRuneDetails(rewardElements.RevealRuneCardID))
            {
                ShowRuneDetails(rewardElements.RevealRuneCardID);
            }
        }
    }

    /// <summary>
    /// Scroll the ScrollBox to a certain reward's position
    /// </summary>
    private void ScrollToReward(NexusRewardRevealSmartElements rewardElements)
    {
        // No scrolling is done when every card fits in one row.
        if (_rewardRevealElements.Count <= REVEAL_REWARDS_PER_LINE) { return; }

        // Offset that centers the card in the area. For example, y 600, area height 400 and card
        // height 100 give 600 − 200 + 50 = 450.
        float centeringOffset = (rewardElements.NexusRevealObjectContainer.rect.y - Elements.RuneScrollArea.rect.height / 2f) + (rewardElements.NexusRevealObjectContainer.rect.height / 2f);
        Elements.RuneScrollArea.scrollToVertical(centeringOffset, TIME_TO_SCROLL_TO_REWARD);
    }

    public static void Show()
    {
        // Any existing instance is destroyed before showing, so only one remains open.
        RuneRevealPopupView purchasingView = global::UIC.GetView<RuneRevealPopupView>();
        if (purchasingView != null)
        {
            purchasingView.Destroy();
        }
        global::UIC.ShowView<RuneRevealPopupView>(null, true, null);
    }
}
