/*
 * Shows a post-battle popup listing every award of the current PvP event with the banner threshold
 * for each, ticking those already reached and centring the view on the selected one. Resources
 * load first: UIC_LoadUIResources fetches the two smart-object prefabs named in resNames and
 * completes its callback through a waiter. UIC_OnReadyToShow then reads the event from the battle
 * transition info, builds one list row per award and wires the buttons. UIC_Update snaps the list
 * so the row under the view's vertical centre is selected each frame. UpdateCenterTicker fills the
 * centre panel, and UIC_Destroy releases the rows, prefabs and textures.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PVPEventRewardsPopupView : PopupView
{
    public const string PVPEVENT_REWARD_POPUP_LAST_STATE = "PVPEventReward-LastState";
    public const string PVPEVENT_REWARD_POPUP_LAST_STATE_LEVELUP = "PVPEventReward-LastState-LevelUp";

    private const string PVP_EVENT_REWARD_LIST_SMART = "ui.PVPEventRewardsListSmart";
    private const string PVP_EVENT_CURRENCY_REWARD_LIST_SMART = "ui.EventBannerRewardSmart";
    private const int HIGHLIGHT_BLINK_COUNT = 3;
    private const float HIGHLIGHT_BLINK_FADE_TIME = 0.25f;
    private const float SCROLL_TIME = 1.0f;
    private const int defaultDepth = 20;
    /// <summary>
    /// Set by UpdateCenterTicker; GetScrollAmount uses its row height as the step for the scroll
    /// buttons.
    /// </summary>
    private PVPEventRewardsListSmartElements _currentlySelectedReward;
    /// <summary>
    /// Filled by the resource load in UIC_LoadUIResources and read by GenerateRewardsList, so
    /// loading has to finish before the popup is shown.
    /// </summary>
    private ResourceCollection _smartObjects;
    private GameEventDO _currentGameEvent;
    private EventBannerRewardSmartElements _eventRewardRewardsSmartElement;
    private List<PVPEventRewardsListSmartElements> rewardsList = new List<PVPEventRewardsListSmartElements>();
    /// <summary>
    /// Counts awards whose threshold lies above PreviousMaxBanners but not above MaxBanners,
    /// meaning they were crossed by this battle; reset in UIC_Destroy.
    /// </summary>
    private int _animateRewardCount;
    public static readonly string BATTLE_TRANSITION_INFO = "BATTLE_TRANSITION_INFO";

    /// <summary>
    /// Collects the handles that UpdateCenterTicker gets from each icon and frame load, so
    /// UIC_Destroy can release them all.
    /// </summary>
    protected readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
    private readonly Waiter _loadUIResourcesWaiter = new Waiter();

    /// <summary>
    /// Both prefab keys are requested together in UIC_LoadUIResources.
    /// </summary>
    public static string[] resNames =
    {
        PVP_EVENT_REWARD_LIST_SMART,
        PVP_EVENT_CURRENCY_REWARD_LIST_SMART,
    };

    /// <summary>
    /// Casts the base view's generic elements to this popup's element set.
    /// </summary>
    private PVPEventRewardsPopupElements Elements
    {
        get { return (PVPEventRewardsPopupElements) _elements; }
    }

    public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab("PVPEventRewardsPopupV");

        // Cleared here and set again from the battle transition info in UIC_OnReadyToShow.
        _currentGameEvent = null;

        return base.UIC_Initialize(callback);
    }

    public override bool UIC_Destroy(UIC_Callback callback)
    {
        // Each row is taken out of the list box silently and shut down before the list is cleared.
        foreach (var reward in rewardsList)
        {
            Elements.EventRewardsListBox.removeElementSilent(reward.PVPEventRewardsContainer);
            reward.Shutdown();
        }

        rewardsList.Clear();

        // Releases the loaded prefabs and nulls the field, so a later show needs a fresh
        // UIC_LoadUIResources.
        if (_smartObjects != null)
        {
            _smartObjects.ReleaseAll();
            _smartObjects = null;
        }

        foreach (var textureHandle in _textureHandles)
        {
            textureHandle.Release();

            Elements.RewardTitle.label.text = _localizationManager.Localize("PVP_EVENT_EARNED_ACHIEVEMENT");
            Elements.OkButton.label.text = _localizationManager.Localize("ENTER_NAME_OK_BUTTON");
            Elements.EventDescriptionLabel.label.text = _localizationManager.Localize("PVP_EVENT_REWARD_DESCRIPTION");
            Elements.PVPEventRewardsPopup_RewardLabel.label.text = _localizationManager.Localize("PVP_EVENT_NEXT");
            Elements.PVPEventRewardsPopup_AchievementsLabel.label.text = _localizationManager.Localize("PVP_EVENT_ACHIEVEMENTS");
            Elements.PVPEventRewardsPopup_BannerRankLabel.label.text = _localizationManager.LocalizeAndFormat("PVP_EVENT_RANK", _currentGameEvent.PlayerRank + 1);
        }

        _textureHandles.Clear();

        _animateRewardCount = 0;

        return base.UIC_Destroy(callback);
    }

    public override bool UIC_LoadState(UIC_Callback callback)
    {
        return base.UIC_LoadState(callback);
    }

    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        var transitionInfoItem = GetTransitionInfoItem(BATTLE_TRANSITION_INFO);

        var battleTransitionInfo = transitionInfoItem as BattleTransitionInfo;
        // The transition info must hold a BattleTransitionInfo under BATTLE_TRANSITION_INFO, since
        // the event is read from it without a check.
        _currentGameEvent = battleTransitionInfo.PvpEvent;

        if (HasTransitionInfoItem(PVPEVENT_REWARD_POPUP_LAST_STATE))
        {
            RemoveTransitionInfoItem(PVPEVENT_REWARD_POPUP_LAST_STATE);
        }

        // Building the list here also selects a row, which sets the centre labels before the
        // static labels below are filled.
        GenerateRewardsList();

        Elements.RewardTitle.label.text = _localizationManager.Localize("PVP_EVENT_EARNED_ACHIEVEMENT");
        Elements.OkButton.label.text = _localizationManager.Localize("ENTER_NAME_OK_BUTTON");
        Elements.EventDescriptionLabel.label.text = _localizationManager.Localize("PVP_EVENT_REWARD_DESCRIPTION");
        Elements.PVPEventRewardsPopup_RewardLabel.label.text = _localizationManager.Localize("PVP_EVENT_NEXT");
        Elements.PVPEventRewardsPopup_AchievementsLabel.label.text = _localizationManager.Localize("PVP_EVENT_ACHIEVEMENTS");
        Elements.PVPEventRewardsPopup_BannerRankLabel.label.text = _localizationManager.LocalizeAndFormat("PVP_EVENT_RANK", _currentGameEvent.PlayerRank + 1);

        // Button presses set the tint through the down callback, the up callback restores white
        // and scrolls, and the mouse-out and enable actions also reset the colour.
        Elements.OkButton.clickUpCallback = OnOkButton;
        Elements.TopScrollButton.clickUpCallback = OnTopScrollButtonUp;
        Elements.BottomScrollButton.clickUpCallback = OnBottomScrollButtonUp;
        Elements.TopScrollButton.clickDownCallback = OnScrollButtonDown;
        Elements.BottomScrollButton.clickDownCallback = OnScrollButtonDown;

        Elements.TopScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onMouseOut");
        Elements.BottomScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onMouseOut");
        Elements.TopScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onEnable");
        Elements.BottomScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onEnable");
    }

    private void GenerateRewardsList()
    {
        var i = 0;
        var hasAwards = false;
        PVPEventRewardsListSmartElements lowestUnachievedReward = null;
        var descriptionPVPEventRewardsSmartElements = (PVPEventRewardsListSmartElements)null;
        // Sorts each award by its Banners threshold. With PreviousMaxBanners 10 and MaxBanners 25,
        // a threshold of 5 is ticked and was already held, 20 is ticked and raises
        // _animateRewardCount, and 30 is unclaimed and becomes a candidate for the next goal.
        foreach (var award in _currentGameEvent.EventAwards)
        {
            // Each row is created silently from the reward-list prefab; the list box is laid out
            // once with refreshRect after the loop.
            var eventRewardsSmartElements = SmartObjectUtil.PushListItemSilent<PVPEventRewardsListSmartElements>(Elements.EventRewardsListBox, _smartObjects.GetFirst(PVP_EVENT_REWARD_LIST_SMART).Get(), null, -2);
            eventRewardsSmartElements.Initialize(() => { });
            eventRewardsSmartElements.gameObject.SetActive(true);
            eventRewardsSmartElements.SetData(award);

            var currentBanners = award.Banners;

            if (currentBanners <= _currentGameEvent.PreviousMaxBanners)
            {
                eventRewardsSmartElements.CheckImage.setEnabled(true);
            }
            else if (currentBanners > _currentGameEvent.PreviousMaxBanners &&
                currentBanners <= _currentGameEvent.MaxBanners)
            {
                _animateRewardCount++;
                if (!hasAwards)
                    hasAwards = true;
            }

            var claimed = currentBanners <= _currentGameEvent.MaxBanners;

            if (claimed)
            {
                // Check mark
                eventRewardsSmartElements.CheckImage.setEnabled(true);
            }

            // Keeps the claimed row with the largest threshold; on equal thresholds the earlier
            // row stays.
            if (claimed)
            {
                // Highest claimed reward
                descriptionPVPEventRewardsSmartElements =
                    descriptionPVPEventRewardsSmartElements == null
                        ? eventRewardsSmartElements
                        : eventRewardsSmartElements.Banners > descriptionPVPEventRewardsSmartElements.Banners
                            ? eventRewardsSmartElements
                            : descriptionPVPEventRewardsSmartElements;
            }

            // Keeps the unclaimed row with the smallest threshold, meaning the next goal; on equal
            // thresholds the earlier row stays.
            if (!claimed)
            {
                // Lowest reward not yet claimed
                lowestUnachievedReward = lowestUnachievedReward == null
                    ? eventRewardsSmartElements
                    : eventRewardsSmartElements.Banners < lowestUnachievedReward.Banners
                        ? eventRewardsSmartElements
                        : lowestUnachievedReward;
            }

            rewardsList.Add(eventRewardsSmartElements);
            i++;

            // Lets a tap on a row select it in the centre panel in the same way as scrolling to
            // it.
            eventRewardsSmartElements.RewardSelectedCallback = UpdateCenterTicker;
        }

        Elements.EventRewardsListBox.refreshRect();

        // Puts the highest claimed row's centre at the view's centre. With rect.y 300, row height
        // 100 and list height 400, the position is 300 - 200 + 50 = 150.
        var mostRecentRect = descriptionPVPEventRewardsSmartElements.PVPEventRewardsContainer.rect;
        var mostRecentPosition = new Vector2(0,
            mostRecentRect.y - Elements.EventRewardsListBox.rect.height/2f + mostRecentRect.height/2f);
        Elements.EventRewardsListBox.setScrollPosition(mostRecentPosition);

        UpdateCenterTicker(descriptionPVPEventRewardsSmartElements);

        descriptionPVPEventRewardsSmartElements.CheckMarkAnimation();

        // After SCROLL_TIME the view moves with scrollTo from the last claimed row to the next
        // goal, using the same centring formula; when every award is claimed it stays put.
        if (lowestUnachievedReward != null)
        {
            Elements.EventRewardsListBox.Invoke(() =>
            {
                UpdateCenterTicker(lowestUnachievedReward);

                var nextRect =
                    lowestUnachievedReward.PVPEventRewardsContainer.rect;
                var nextPosition = nextRect.y - Elements.EventRewardsListBox.rect.height/2f + nextRect.height/2f;
                Elements.EventRewardsListBox.scrollTo(new Vector2(0, nextPosition));
            }, SCROLL_TIME);
        }

        // The currency reward panel is only built when the battle result lists banner achievement
        // awards.
        if (_domain.BattleResult.EventBannerAchievementAwards != null &&
            _domain.BattleResult.EventBannerAchievementAwards.Count > 0)
        {
            var prefab = (GameObject)_smartObjects.GetFirst(PVP_EVENT_CURRENCY_REWARD_LIST_SMART).Get();
            _eventRewardRewardsSmartElement = SmartObjectUtil.PushListItemWithAllocatedElement<EventBannerRewardSmartElements>(
                Elements.PVPEventRewardsPopup_rewardsContainer, prefab, -2);

            // The index is the count of battle awards minus those newly crossed here. With 4
            // awards and 2 crossed the index is 2; with none crossed it equals the count, and
            // ShowRewardInContainer logs an error and returns.
            ShowRewardInContainer(_domain.BattleResult.EventBannerAchievementAwards.Count - _animateRewardCount);
        }
    }

    public override void UIC_OnFadeInComplete()
    {
    }

    public override bool UIC_Hide(UIC_Callback callback)
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();

        return base.UIC_Hide(callback);
    }

    /// <summary>
    /// Runs every frame: the view's centre is the scroll position plus half the list height, and
    /// the first row whose span holds that point is selected and snapped into the centre. With
    /// scroll 150 and height 400 the centre is 350, so a row at y 300 with height 100 matches and
    /// the scroll is set back to 150.
    /// </summary>
    public override void UIC_Update()
    {
        foreach (var reward in rewardsList)
        {
            var currentpos = Elements.EventRewardsListBox.getVerticalScrollPosition() + Elements.EventRewardsListBox.rect.height/2f;
            var rect = reward.PVPEventRewardsContainer.rect;
            if (currentpos <= rect.y + rect.height && currentpos > rect.y)
            {
                UpdateCenterTicker(reward);
                var nextpos = rect.y - Elements.EventRewardsListBox.rect.height/2f + rect.height/2f;
                Elements.EventRewardsListBox.setVerticalScrollPosition(nextpos);
                break;
            }
        }
    }

    void OnTopScrollButtonUp(iGUI.iGUIElement caller = null)
    {
        var silkButton = (iGUI.iGUIButton)caller;
        silkButton.backgroundColor = Color.white;
        // Moves by one selected row height; with nothing selected the amount is 0 and the position
        // does not change.
        Elements.EventRewardsListBox.setVerticalScrollPosition(Elements.EventRewardsListBox.getVerticalScrollPosition() + GetScrollAmount());
    }

    void OnBottomScrollButtonUp(iGUI.iGUIElement caller = null)
    {
        var silkButton = (iGUI.iGUIButton)caller;
        silkButton.backgroundColor = Color.white;
        Elements.EventRewardsListBox.setVerticalScrollPosition(Elements.EventRewardsListBox.getVerticalScrollPosition() - GetScrollAmount());
    }

    void OnScrollButtonDown(iGUI.iGUIElement caller = null)
    {
        var silkButton = (iGUI.iGUIButton)caller;
        // Turns the pressed button yellow until the up callback or a mouse-out action sets it back
        // to white.
        silkButton.backgroundColor = new Color(1f, 1f, 0f, 1f);
    }

    private float GetScrollAmount()
    {
        return _currentlySelectedReward == null ? 0 : _currentlySelectedReward.PVPEventRewardsContainer.rect.height;
    }

    private void OnOkButton(iGUI.iGUIElement element = null)
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();

        Hide();

        // Hands this popup's transition info on to the battle results state.
        StateController.Instance.EnterState<BattleResultsPopupState>
        (
            TransitionInfo,
            BusyOverlay.BusyOverlayMode.disabled,
            0f,
            "CLICKCATCHER_WAIT"
        );
    }

    /// <summary>
    /// Shows one battle award in the currency panel. Checks go in a fixed order: unit, rune, gear,
    /// keys, vouchers, other currency, trophy bonus, then XP bonus. The first that applies wins,
    /// and only its first entry is shown.
    /// </summary>
    private void ShowRewardInContainer(int index)
    {
        if (index < 0 || index >= _domain.BattleResult.EventBannerAchievementAwards.Count)
        {
            Log.Error("Trying to show an event reward that is out of bounds!");
            return;
        }

        var banners = _domain.BattleResult.EventBannerAchievementAwards[index];

        var iconName = string.Empty;
        var frameName = string.Empty;
        var quantity = 0;
        var isKeyReward = false;

        // Item awards always show a quantity of 1; only units and gear supply a frame image.
        if (banners.UnitAwards.Count > 0)
        {
            iconName = banners.UnitAwards[0].UnitDef.ThumbImage;
            frameName = banners.UnitAwards[0].UnitDef.FrameImage;
            quantity = 1;
        }
        else if (banners.RuneAwards.Count > 0)
        {
            iconName = banners.RuneAwards[0].Icon;
            quantity = 1;
        }
        else if (banners.GearAwards.Count > 0)
        {
            iconName = banners.GearAwards[0].Icon;
            frameName = RarityUtils.GetGearRarityFrame(banners.GearAwards[0].Rarity);
            quantity = 1;
        }
        else if (banners.GetListOfKeys().Count > 0)
        {
            iconName = CurrencyEnumHelper.GetIconFromInventoryId(banners.Awards[0].CurrencyType);
            quantity = banners.Awards[0].Quantity;
            isKeyReward = true;
        }
        else if (banners.GetListOfVouchers().Count > 0)
        {
            iconName = CurrencyEnumHelper.GetIconFromInventoryId(banners.Awards[0].CurrencyType);
            quantity = banners.Awards[0].Quantity;
        }
        else if (banners.Awards.Count > 0)
        {
            iconName = CurrencyEnumHelper.GetIconFromInventoryId(banners.Awards[0].CurrencyType);
            quantity = banners.Awards[0].Quantity;
        }
        else if (_domain.BattleResult.TrophyBannerAwardBonus > 0)
        {
            iconName = CurrencyEnumHelper.GetIconFromEnum(CurrencyEnum.Trophy);
            quantity = _domain.BattleResult.TrophyBannerAwardBonus;
        }
        else if (_domain.BattleResult.XpBannerAwardBonus > 0)
        {
            iconName = CurrencyEnumHelper.GetIconFromEnum(CurrencyEnum.Xp);
            quantity = _domain.BattleResult.XpBannerAwardBonus;
        }
        else
        {
            Log.Error("Trying to show an event reward that seems to be invalid.");
            return;
        }

        // The reward sound plays only when a positive quantity is shown.
        if (quantity > 0)
        {
            AudioPoolSystem.Instance.PlayPVPEventRewardSound();
        }

        _eventRewardRewardsSmartElement.SetData(quantity, iconName, frameName, false, 1f, isKeyReward, banners);
    }

    private void UpdateCenterTicker(PVPEventRewardsListSmartElements element)
    {
        // Banners left is the row's threshold minus banners held: 30 - 22 gives 8, while 0 or less
        // shows the done text.
        var bannersToNextReward = element.Banners - _currentGameEvent.Banners;
        Elements.PVPEventRewardsPopup_BannersEarnedLabel.label.text = string.Format(_localizationManager.Localize("PVP_EVENT_BANNERS_EARNED"), _currentGameEvent.Banners);
        Elements.PVPEventRewardsPopup_RemainingBannersLabel.label.text = bannersToNextReward <= 0 ? _localizationManager.Localize("PVP_EVENT_DONE") : string.Format(_localizationManager.Localize("PVP_EVENT_BANNERS_LEFT"), bannersToNextReward);
        Elements.PVPEventRewardsPopup_RewardQuantityLabel.label.text = element.Quantity.ToString();

        _currentlySelectedReward = element;

        System.Action loadCallback = null;
        // For key rewards the icon is tinted with the key definition's colour, but only once the
        // texture has loaded.
        if (element.Award.GetListOfKeys().Count > 0)
        {
            loadCallback = () =>
            {
                Elements.PVPEventRewardsPopup_RewardIcon.backgroundColor = _domain.NexusKeyDefinitions.GetKeyDefinition(element.Award.Awards[0].CurrencyType).TintColor;
            };
        }

        // Icon and frame both land on the same image element, the frame in composite layer 0; each
        // load adds its handle to _textureHandles.
        ResourceCacheUtil.LoadTextureIntoIGUIImage(element.IconName,
            Elements.PVPEventRewardsPopup_RewardIcon, _textureHandles, loadCallback);
        ResourceCacheUtil.LoadTextureIntoIGUICompositeLayer(element.FrameName,
            Elements.PVPEventRewardsPopup_RewardIcon, 0, _textureHandles);
    }
    
    /// <summary>
    /// Reports to the waiter that this step is done; the resource load callback calls it once the
    /// prefabs arrive.
    /// </summary>
    private void SmartObjectsReady()
    {
        _loadUIResourcesWaiter.Called(SmartObjectsReady);
    }

    public override bool UIC_LoadUIResources(UIC_Callback callback = null)
    {
        if (!base.UIC_LoadUIResources(null))
        {
            return false;
        }

        // The caller's callback runs only when the waiter finishes, which follows the resource
        // load, not this method's return.
        _loadUIResourcesWaiter.Wait(SmartObjectsReady).OnFinished(() => { callback(this, true); });

        _smartObjects =
            ResourceCache.Instance.GetResources(new List<string>(resNames),
                (resCollection, payload) =>
                {
                    // Assigned again from the load callback, since the collection is only known to
                    // be ready once this runs.
                    _smartObjects = resCollection;
                    SmartObjectsReady();
                }, null, (resError, payload) => { this.LogError("Could not load smart objects for FortifyScreenView!"); });

        return true;
    }

    public override bool OnBackPressed()
    {
        // On Android and in the editor, back acts like the OK button and the press counts as
        // handled.
        if (Application.platform == RuntimePlatform.Android || Application.isEditor)
        {
            OnOkButton();
            return true;
        }

        return base.OnBackPressed();
    }
}
