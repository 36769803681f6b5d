/*
 * Shows one interstitial message, read from transition info under "current-interstitial" in
 * UIC_OnReadyToShow, which also wires the close and link buttons. UIC_Show picks one of three
 * layouts: featured pack, announcement, or standard image with formatted message. UIC_Update
 * recomputes a countdown in the title for timed messages, and when a not-yet-started message
 * starts or an active one expires it changes the INTERSTITIAL_NOT_STARTED_YET and
 * INTERSTITIAL_EXPIRED transition flags and runs the link setup and UIC_Show again. Closing sends
 * telemetry, may continue a battle-results chain, and then destroys the view. The link button also
 * navigates by the message's InterstitialLink. The static ShowNewPackAvailable builds an in-memory
 * message for a store pack and opens this popup with it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using iGUI;
using Zeus.UI;

public class InterstitialPopupView : PopupView
{
    private const string TITLE_NEXT_LOC_KEY = "NEWSFEED_TITLE_DESCRIPTOR_NEXT";

    private const string TITLE_EXPIRED_LOC_KEY = "NEWSFEED_TITLE_DESCRIPTOR_EXPIRED";

    private const string TITLE_WITH_WORD_FORMAT = "{0} {1}";

    public static readonly string BATTLE_TRANSITION_INFO = "BATTLE_TRANSITION_INFO";

    /// <summary>
    /// Injected service, used here only to send the close/click telemetry event.
    /// </summary>
    [Inject]
    private PrototypeSynergyService _synergyProxy;

    /// <summary>
    /// Set in UIC_OnReadyToShow; UIC_Show, UIC_Update and the title builder dereference it without
    /// a null check.
    /// </summary>
    private InterstitialMessageDO _currentInterstitial;

    /// <summary>
    /// Filled by ResourceCacheUtil when the standard layout loads its image; every handle is
    /// released and the list cleared in UIC_Destroy.
    /// </summary>
    protected readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

    /// <summary>
    /// Blocks input while a store view opens from a link click; the ShowView callback of that store
    /// view hides it.
    /// </summary>
    private BusyOverlay _asyncBlockInputBO = new BusyOverlay();

    public InterstitialPopupView()
    {
    }

    private InterstitialPopupElements Elements
    {
        get
        {
            return (InterstitialPopupElements)this._elements;
        }
    }

    public override bool UIC_Initialize(UIC_Callback callback)
    {
        this.SetPrefab("InterstitialPopupV");
        return base.UIC_Initialize(callback);
    }

    public override bool UIC_Destroy(UIC_Callback callback)
    {
        // Handles are released before the base destroy so the loaded textures are not kept alive
        // by this list.
        foreach (ResourceHandle textureHandle in this._textureHandles)
        {
            textureHandle.Release();
        }
        this._textureHandles.Clear();
        return base.UIC_Destroy(callback);
    }

    public override bool UIC_LoadState(UIC_Callback callback)
    {
        return base.UIC_LoadState(callback);
    }

    public override void UIC_OnReadyToShow()
    {
        // The "as" cast gives null if the item is missing or of another type.
        this._currentInterstitial = this.GetTransitionInfoItem("current-interstitial") as InterstitialMessageDO;
        base.UIC_OnReadyToShow();
        this.Elements.InterstitialPopup_CloseButton.clickUpCallback = new iGUIEventCallback(this.OnCloseButton);
        this.ConfigureLinkButton();
    }

    /// <summary>
    /// Runs again on each state change, so it first re-enables the button and rebinds its callback
    /// before deciding whether to disable it.
    /// </summary>
    private void ConfigureLinkButton()
    {
        this.Elements.InterstitialPopup_LinkButton.setEnabled(true);
        this.Elements.InterstitialPopup_LinkButton.clickUpCallback = new iGUIEventCallback(this.OnInterstitialClick);
        // A known link gets the INTERSTITIAL_BUTTON_GO text; UNKNOWN gets the ENTER_NAME_OK_BUTTON
        // text.
        if (this._currentInterstitial.Link != InterstitialLink.UNKNOWN)
        {
            this.Elements.InterstitialPopup_LinkButton.label.text = LocalizationManager.Instance.Localize("INTERSTITIAL_BUTTON_GO");
        }
        else
        {
            this.Elements.InterstitialPopup_LinkButton.label.text = LocalizationManager.Instance.Localize("ENTER_NAME_OK_BUTTON");
        }
        // While the message is expired or not started yet, the link cannot be pressed; once it
        // becomes active, the setEnabled(true) above restores it.
        if (this.HasTransitionInfoItem("INTERSTITIAL_EXPIRED") || this.HasTransitionInfoItem("INTERSTITIAL_NOT_STARTED_YET"))
        {
            this.Elements.InterstitialPopup_LinkButton.setEnabled(false);
        }
    }

    public override bool UIC_Show(UIC_Callback callback)
    {
        bool hasHeader = !string.IsNullOrEmpty(this._currentInterstitial.HeaderKey);
        this.Elements.InterstitialPopup_HeaderLabel.setEnabled(hasHeader);
        if (hasHeader)
        {
            this.Elements.InterstitialPopup_HeaderLabel.label.text = LocalizationManager.Instance.Localize(this._currentInterstitial.HeaderKey);
        }
        this.Elements.InterstitialPopup_TitleLabel.label.text = this.BuildTitleString();
        // Subtitle priority: hidden in the expired or not-started states, else pre-localized text,
        // else the localized SubtitleKey, else hidden.
        if (this.HasTransitionInfoItem("INTERSTITIAL_EXPIRED") || this.HasTransitionInfoItem("INTERSTITIAL_NOT_STARTED_YET"))
        {
            this.Elements.InterstitialPopup_SubtitleLabel.setEnabled(false);
        }
        else if (!string.IsNullOrEmpty(this._currentInterstitial.LocalizedSubtitle))
        {
            this.Elements.InterstitialPopup_SubtitleLabel.label.text = this._currentInterstitial.LocalizedSubtitle;
            this.Elements.InterstitialPopup_SubtitleLabel.setEnabled(true);
        }
        else if (!string.IsNullOrEmpty(this._currentInterstitial.SubtitleKey))
        {
            this.Elements.InterstitialPopup_SubtitleLabel.label.text = LocalizationManager.Instance.Localize(this._currentInterstitial.SubtitleKey);
            this.Elements.InterstitialPopup_SubtitleLabel.setEnabled(true);
        }
        else
        {
            this.Elements.InterstitialPopup_SubtitleLabel.setEnabled(false);
        }
        bool useFeaturedLayout = this._currentInterstitial.UseFeaturedPackSmartObject();
        // An expired message never uses the featured layout, even when its data asks for it.
        if (this.HasTransitionInfoItem("INTERSTITIAL_EXPIRED"))
        {
            useFeaturedLayout = false;
        }
        this.Elements.InterstitialPopup_FeaturedContainer.setEnabled(useFeaturedLayout);
        this.Elements.InterstitialPopup_StandardContainer.setEnabled(!useFeaturedLayout);
        this.Elements.InterstitialPopup_FeaturedIcon.setEnabled(useFeaturedLayout);
        this.Elements.InterstitialPopup_HeaderLabel.setEnabled(useFeaturedLayout);
        // The announcement container is switched off and the title and banner on by default,
        // because UIC_Show reruns on state changes and must undo what the announcement branch hid.
        this.Elements.AnnouncementSmartElements.AnnouncementContainer.setEnabled(false);
        this.Elements.InterstitialPopup_TitleLabel.setEnabled(true);
        this.Elements.InterstitialPopup_BannerBG.setEnabled(true);
        if (useFeaturedLayout)
        {
            this.Elements.FeaturedPackSmartElements.SetData(this._currentInterstitial, this.TransitionInfo);
        }
        else if (this._currentInterstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.ANNOUNCEMENT || this._currentInterstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.ANNOUNCEMENT_V2)
        {
            // The announcement layout replaces the title, subtitle, standard container and banner;
            // refreshRect recomputes the container after these toggles.
            this.Elements.AnnouncementSmartElements.AnnouncementContainer.setEnabled(true);
            this.Elements.AnnouncementSmartElements.SetData(this._currentInterstitial, this.TransitionInfo);
            this.Elements.InterstitialPopup_TitleLabel.setEnabled(false);
            this.Elements.InterstitialPopup_SubtitleLabel.setEnabled(false);
            this.Elements.InterstitialPopup_StandardContainer.setEnabled(false);
            this.Elements.InterstitialPopup_BannerBG.setEnabled(false);
            this.Elements.AnnouncementSmartElements.AnnouncementContainer.refreshRect();
        }
        else
        {
            // The loaded texture's handle is appended to _textureHandles for release in
            // UIC_Destroy.
            ResourceCacheUtil.LoadTextureIntoIGUIImage(this._currentInterstitial.TextureKey, this.Elements.InterstitialPopup_InterstitialImage, this._textureHandles, null, null, true);
            string text = LocalizationManager.Instance.Localize(this._currentInterstitial.MessageKey);
            // Data items fill the localized text's placeholders; for example, text "{0} and {1}"
            // with Data ["A", "B"] becomes "A and B". Without data the text is left unformatted.
            if (this._currentInterstitial.Data.Count > 0)
            {
                text = string.Format(text, this._currentInterstitial.Data.ToArray());
            }
            this.Elements.InterstitialPopup_InterstitialMessage.label.text = text;
        }
        return base.UIC_Show(callback);
    }

    /// <summary>
    /// The title is LocalizedTitle when non-empty, else the localized TitleKey, with an expired or
    /// "next" descriptor appended through "{0} {1}". The expired flag wins when both flags are
    /// present.
    /// </summary>
    private string BuildTitleString()
    {
        string text = string.Empty;
        if (!string.IsNullOrEmpty(this._currentInterstitial.LocalizedTitle))
        {
            text = this._currentInterstitial.LocalizedTitle;
        }
        else
        {
            text = LocalizationManager.Instance.Localize(this._currentInterstitial.TitleKey);
        }
        if (this.HasTransitionInfoItem("INTERSTITIAL_EXPIRED"))
        {
            text = string.Format("{0} {1}", text, LocalizationManager.Instance.Localize("NEWSFEED_TITLE_DESCRIPTOR_EXPIRED"));
        }
        else if (this.HasTransitionInfoItem("INTERSTITIAL_NOT_STARTED_YET"))
        {
            text = string.Format("{0} {1}", text, LocalizationManager.Instance.Localize("NEWSFEED_TITLE_DESCRIPTOR_NEXT"));
        }
        return text;
    }

    /// <summary>
    /// Each update first recomputes the title countdown, then checks whether the message should
    /// change state.
    /// </summary>
    public override void UIC_Update()
    {
        bool hasStarted = false;
        bool isExpired = false;
        // ExpireTime 0 means an untimed message: the title is left as UIC_Show set it, and both
        // flags stay false, so no state change fires.
        if (this._currentInterstitial.ExpireTime != 0L)
        {
            long secondsLeft = 0L;
            long serverAdjustedCurrentTime = this._domain.DeviceInfo.ServerAdjustedCurrentTime;
            // Before StartTime the countdown runs to the start. After it, the countdown runs to
            // the expiry. For example, a StartTime 300 ahead of the server-adjusted time shows 300
            // left, and hasStarted stays false.
            long secondsToStart = this._currentInterstitial.StartTime - serverAdjustedCurrentTime;
            if (this._currentInterstitial.StartTime != 0L && secondsToStart > 0L)
            {
                secondsLeft = secondsToStart;
            }
            else
            {
                // Reached once the start time is passed or unset. For example, ExpireTime 60 ahead
                // gives 60 left and hasStarted true; ExpireTime at or behind now sets isExpired.
                long secondsToExpiry = this._currentInterstitial.ExpireTime - serverAdjustedCurrentTime;
                if (secondsToExpiry > 0L)
                {
                    secondsLeft = secondsToExpiry;
                    hasStarted = true;
                }
                else
                {
                    isExpired = true;
                }
            }
            secondsLeft = UnityEngine.Mathf.Max((int)secondsLeft, 0);
            string text = this.BuildTitleString();
            // An expired message shows only the title and descriptor, with no countdown; otherwise
            // the time left is appended in parentheses.
            if (!isExpired)
            {
                text = text + " (" + TimeUtil.ShortTimeString(secondsLeft) + ")";
            }
            this.Elements.InterstitialPopup_TitleLabel.label.text = text;
        }
        // Each change fires once: the active path removes the not-started flag, and the expired
        // path adds the expired flag, so later updates fail these checks.
        if (this.HasTransitionInfoItem("INTERSTITIAL_NOT_STARTED_YET") && hasStarted)
        {
            this.ConfigureInterstitialAsActive();
        }
        else if (!this.HasTransitionInfoItem("INTERSTITIAL_EXPIRED") && isExpired)
        {
            this.ConfigureInterstitialAsExpired();
        }
    }

    /// <summary>
    /// PVP_EVENT and GEM_PROMO messages leave this popup for their own view once they start; other
    /// types are redrawn in place.
    /// </summary>
    private void ConfigureInterstitialAsActive()
    {
        this.RemoveTransitionInfoItem("INTERSTITIAL_NOT_STARTED_YET");
        if (this._currentInterstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.PVP_EVENT)
        {
            // The current active event is added to this popup's transition info, and the whole
            // table is passed to the event popup.
            this.AddTransitionInfoItem("current-game-event", this._domain.GameEvents.CurrentActiveEvent);
            UIC.ShowView<PVPEventInfoPopupView>(this.TransitionInfo, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f);
            this.OnClose(null);
        }
        else if (this._currentInterstitial.GetInterstitialType() == InterstitialMessageDO.InterstitialTypesEnum.GEM_PROMO)
        {
            this.AddTransitionInfoItem("OpenTabKey", "GEMS");
            UIC.ShowView<StoreTabsPopupView>(this.TransitionInfo, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f);
            this.OnClose(null);
        }
        else
        {
            this.ConfigureLinkButton();
            this.UIC_Show(null);
        }
    }

    /// <summary>
    /// The flag is added before the relayout so that the link setup disables the button and the
    /// title and layout take their expired branches.
    /// </summary>
    private void ConfigureInterstitialAsExpired()
    {
        this.AddTransitionInfoItem("INTERSTITIAL_EXPIRED", true);
        this.ConfigureLinkButton();
        this.UIC_Show(null);
    }

    /// <summary>
    /// A scrim tap and the back key both go through OnCloseButton, so they can also open the news
    /// feed.
    /// </summary>
    public override void UIC_OnScrimClicked()
    {
        this.OnCloseButton(null);
    }

    public override bool OnBackPressed()
    {
        this.OnCloseButton(null);
        return true;
    }

    private void OnCloseButton(iGUIElement element = null)
    {
        // The flag must be present and true; the news feed receives a new table holding only the
        // current interstitial.
        if (this.HasTransitionInfoItem("SHOW_NEWSFEED_ON_CLOSE") && (bool)this.GetTransitionInfoItem("SHOW_NEWSFEED_ON_CLOSE"))
        {
            Hashtable newsFeedInfo = new Hashtable();
            newsFeedInfo.Add("current-interstitial", this._currentInterstitial);
            UIC.ShowView<NewsFeedPopupView>(newsFeedInfo, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f);
        }
        this.OnClose(null);
    }

    /// <summary>
    /// Shared exit path. It records a not-clicked telemetry event and, in the battle-results flow,
    /// opens the next screen before this view is destroyed.
    /// </summary>
    private void OnClose(iGUIElement element = null)
    {
        this.SendInterstitialActionTelemetryEvent(false);
        // The next step in the battle-results chain is chosen in order: player level-up popup,
        // then the unit level-up screen, then PvP event rewards when there is an event and awards,
        // else battle results. This popup's transition info is passed on.
        if (this.GetTransitionInfoItem("in-battle-result-flow") != null && (bool)this.GetTransitionInfoItem("in-battle-result-flow"))
        {
            int battleModeValue;
            if (this.GetTransitionInfoItem("battleMode") != null)
            {
                // A missing battleMode entry is treated as 0 cast to BattleMode.
                battleModeValue = (int)this.TransitionInfo["battleMode"];
            }
            else
            {
                battleModeValue = 0;
            }
            BattleMode battleMode = (BattleMode)battleModeValue;
            GameEventDO gameEventDO = this.GetTransitionInfoItem("current-game-event") as GameEventDO;
            Hashtable transitionInfo = this.TransitionInfo;
            if (this._domain.Leveling.PlayerLevelPre < this._domain.Leveling.PlayerLevelPost)
            {
                UIC.ShowView<PlayerLevelUpPopupView>(transitionInfo, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f);
            }
            else if (this._domain.Leveling.AnyUnitsLevelingUp())
            {
                StateController.Instance.EnterState<LevelUpScreenState>(transitionInfo, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
            }
            else if (battleMode == BattleMode.PVP_EVENT)
            {
                if (gameEventDO != null && this._domain.BattleResult.EventBannerAchievementAwards.Count != 0)
                {
                    UIC.ShowView<PVPEventRewardsPopupView>(transitionInfo, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f);
                }
                else
                {
                    UIC.ShowView<BattleResultsPopupView>(transitionInfo, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f);
                }
            }
            else
            {
                UIC.ShowView<BattleResultsPopupView>(transitionInfo, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f);
            }
        }
        AudioPoolSystem.Instance.PlayPopupCloseSound();
        this.Destroy();
    }

    /// <summary>
    /// Records a clicked event and closes, which may start the battle-results chain, then navigates
    /// by Link; links with no case here only close.
    /// </summary>
    private void OnInterstitialClick(iGUIElement element = null)
    {
        this.SendInterstitialActionTelemetryEvent(true);
        AudioPoolSystem.Instance.PlayUIButtonClick();
        this.OnClose(null);
        if (this._currentInterstitial == null)
        {
            return;
        }
        InterstitialLink link = this._currentInterstitial.Link;
        UIC_Callback callback;
        switch (link)
        {
            case InterstitialLink.GEM_STORE:
                {
                    // Input stays blocked until the store view reports back through the callback
                    // below.
                    this._asyncBlockInputBO.Show(BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT", null);
                    this.AddTransitionInfoItem("OpenTabKey", "GEMS");
                    callback = delegate (IView view, bool result)
                    {
                        this._asyncBlockInputBO.Hide();
                    };
                    UIC.ShowView<StoreTabsPopupView>(this.TransitionInfo, true, callback, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f);
                    return;
                }
            case InterstitialLink.UNIT_STORE:
                {
                    this._asyncBlockInputBO.Show(BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT", null);
                    // The store item found by PackID is passed under both the auto-scroll and glow
                    // keys, so the store can scroll to the pack and highlight it.
                    StoreItemDO storeItemDO = this._domain.Store.StoreItems[this._currentInterstitial.PackID];
                    this.AddTransitionInfoItem("AutoScroll_to_store_item", storeItemDO);
                    this.AddTransitionInfoItem("Store_Item_Button_Glow", storeItemDO);
                    callback = delegate (IView view, bool result)
                    {
                        this._asyncBlockInputBO.Hide();
                    };
                    UIC.ShowView<StoreTabsPopupView>(this.TransitionInfo, true, callback, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f);
                    return;
                }
            // Handled the same way as UNIT_STORE.
            case InterstitialLink.RUNE_STORE:
                {
                    this._asyncBlockInputBO.Show(BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT", null);
                    StoreItemDO storeItemDO = this._domain.Store.StoreItems[this._currentInterstitial.PackID];
                    this.AddTransitionInfoItem("AutoScroll_to_store_item", storeItemDO);
                    this.AddTransitionInfoItem("Store_Item_Button_Glow", storeItemDO);
                    callback = delegate (IView view, bool result)
                    {
                        this._asyncBlockInputBO.Hide();
                    };
                    UIC.ShowView<StoreTabsPopupView>(this.TransitionInfo, true, callback, BusyOverlay.BusyOverlayMode.darkenedScreen, 0f);
                    return;
                }
            case InterstitialLink.MAIN_SCREEN:
                StateController.Instance.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
                return;
            case InterstitialLink.PVE_MAP_SCREEN:
                // Needs both the map ID and a node step parsed as int; a missing key or a
                // non-numeric step is caught and logged, and no navigation happens.
                try
                {
                    string mapId = this._currentInterstitial.Params[InterstitialParamKey.PVE_MAP_ID];
                    int startAtNodeStep = int.Parse(this._currentInterstitial.Params[InterstitialParamKey.PVE_MAP_NODE_ID]);
                    Hashtable mapScreenInfo = new Hashtable();
                    mapScreenInfo.Add(BattleMapScreenView.START_AT_MAP_ID_INFO_KEY, mapId);
                    mapScreenInfo.Add(BattleMapScreenView.START_AT_NODE_STEP_INFO_KEY, startAtNodeStep);
                    StateController.Instance.EnterState<BattleMapScreenState>(mapScreenInfo, BusyOverlay.BusyOverlayMode.rotatingTips, 0f, "CLICKCATCHER_WAIT");
                    return;
                }
                catch (Exception ex)
                {
                    this.LogError("Exception transitioning to PVE_MAP_SCREEN: " + ex.ToString(), null);
                    return;
                }
            case InterstitialLink.PVP_EVENT_SCREEN:
                {
                    GameEventDO currentActiveEvent = this._domain.GameEvents.CurrentActiveEvent;
                    // With no active event, only an error is logged and nothing opens.
                    if (currentActiveEvent != null)
                    {
                        Hashtable eventInfoParams = new Hashtable();
                        eventInfoParams.Add("current-game-event", currentActiveEvent);
                        UIC.ShowView<PVPEventInfoPopupView>(eventInfoParams, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f);
                        return;
                    }
                    this.LogError("Client received a PvP event interstitial when no event was active", null);
                    return;
                }
            case InterstitialLink.PVE_HUB:
                UIC.ShowView<PVEHubPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f);
                return;
            case InterstitialLink.NEXUS_EVENT:
                {
                    // A committed event opens the Nexus screen on its committed map; otherwise the
                    // PVE hub is asked to show that event.
                    if (this._currentInterstitial.Params.ContainsKey(InterstitialParamKey.NEXUS_EVENT_ID))
                    {
                        string nexusEventId = this._currentInterstitial.Params[InterstitialParamKey.NEXUS_EVENT_ID];
                        NexusMapEventDO nexusMapEventDO = this._domain.NexusMapEventCollection.FindNexusMapEvent(nexusEventId);
                        if (nexusMapEventDO != null)
                        {
                            if (nexusMapEventDO.IsCommitted())
                            {
                                Hashtable nexusScreenInfo = new Hashtable();
                                nexusScreenInfo.Add(NexusScreenView.SELECTED_NEXUS_MAP, nexusMapEventDO.GetCommittedMap());
                                this._stateController.EnterState<NexusScreenState>(nexusScreenInfo, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
                                return;
                            }
                            Hashtable pveHubParams = new Hashtable();
                            pveHubParams.Add("ShowNexusEvent", nexusEventId);
                            UIC.ShowView<PVEHubPopupView>(pveHubParams, false, null, BusyOverlay.BusyOverlayMode.disabled, 0f);
                            return;
                        }
                        else
                        {
                            this.LogError("Failed to find event with id " + nexusEventId + " for interstitial " + this._currentInterstitial.Id, null);
                            return;
                        }
                    }
                    else
                    {
                        this.LogError(string.Concat(new object[]
						{
							"Failed to find key ",
							InterstitialParamKey.NEXUS_EVENT_ID,
							" in params for interstitial ",
							this._currentInterstitial.Id
						}), null);
                        return;
                    }
                }
        }
    }

    /// <summary>
    /// For localized ID "X", the message key becomes "X_PACK_INFO" and the subtitle formats
    /// "PLAYER_PACK_UNLOCK" with the localized "X_PACK_NAME". The message is marked featured, uses
    /// the NOW_AVAILABLE header and carries the pack's UI icon.
    /// </summary>
    public static void ShowNewPackAvailable(StoreItemDO storeItem, string titleString, bool inBattle, Hashtable transitionInfo = null)
    {
        string localizedId = storeItem.GetLocalizedId();
        InterstitialMessageDO interstitialMessageDO = new InterstitialMessageDO
        {
            MessageKey = "#_PACK_INFO".Replace("#", localizedId),
            LocalizedTitle = titleString,
            LocalizedSubtitle = LocalizationManager.Instance.LocalizeAndFormat("PLAYER_PACK_UNLOCK", new object[]
            {
                LocalizationManager.Instance.Localize("#_PACK_NAME".Replace("#", localizedId))
            }),
            PackID = storeItem.Id,
            MessageType = InterstitialMessageDO.FEATURED_MESSAGE_TYPE,
            Featured = true,
            HeaderKey = "NOW_AVAILABLE"
        };
        interstitialMessageDO.TextureKeys.Add(storeItem.UiIcon);
        if (transitionInfo == null)
        {
            // A caller's table is reused and extended. Hashtable.Add throws if it already holds
            // either key added below.
            transitionInfo = new Hashtable();
        }
        transitionInfo.Add("current-interstitial", interstitialMessageDO);
        transitionInfo.Add("in-battle-result-flow", inBattle);
        // A pack without bullet points gets one guarantee with an empty icon and its description
        // key; otherwise one guarantee per bullet point, in order.
        if (storeItem.BulletPoints.Count == 0)
        {
            string textKey = "#_PACK_DESCRIPTION".Replace("#", localizedId);
            InterstitialPopupView.AddInterstitialGuarantee(string.Empty, textKey, interstitialMessageDO);
        }
        else
        {
            foreach (StoreItemDO.BulletPoint bulletPoint in storeItem.BulletPoints)
            {
                InterstitialPopupView.AddInterstitialGuarantee(bulletPoint.uiIcon, bulletPoint.textKey, interstitialMessageDO);
            }
        }
        global::UIC.ShowView<InterstitialPopupView>(transitionInfo, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f);
    }

    /// <summary>
    /// Appends one guarantee pairing an icon key with a text key to the message's Guarantees list.
    /// </summary>
    private static void AddInterstitialGuarantee(string icon, string textKey, InterstitialMessageDO interstitialMessageInfo)
    {
        GuaranteeDO guarantee = new GuaranteeDO
        {
            IconKey = icon,
            IconDescriptionKey = textKey
        };
        interstitialMessageInfo.Guarantees.Add(guarantee);
    }

    /// <summary>
    /// Sends event 30019 with the interstitial type, its Id, and "Yes" or "No" for the button
    /// click. Nothing is sent when no interstitial is loaded.
    /// </summary>
    private void SendInterstitialActionTelemetryEvent(bool clickedbutton)
    {
        if (this._currentInterstitial == null)
        {
            return;
        }
        InterstitialMessageDO.InterstitialTypesEnum interstitialType = this._currentInterstitial.GetInterstitialType();
        this._synergyProxy.SendRequiredTelemetryEvent(30019, SynergyTrackingEventKey.Value4, interstitialType.ToString(), SynergyTrackingEventKey.Value4, this._currentInterstitial.Id, SynergyTrackingEventKey.Value4, (!clickedbutton) ? "No" : "Yes");
    }
}
