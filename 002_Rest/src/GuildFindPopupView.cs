/*
 * Shows a popup for finding guilds, in one of three modes: recommended guilds, name search
 * results, or the player's own pending application. UIC_LoadUIResources delays the caller's
 * callback until the shared row pool is ready. UIC_OnReadyToShow wires the buttons and localizes
 * the labels, and once the view is shown it loads recommended guilds from cache or the service.
 * ChangeDisplayState records the mode and toggles the controls, and PopulateGuildList rebuilds the
 * rows from the domain list that the mode selects. Rows come from a pool and are tracked so they
 * can be returned before each rebuild and on hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iGUI;


/// <summary>
/// Guild search and create screen
/// </summary>
public class GuildFindPopupView : PopupView
{
    /// <summary>
    /// The mode picks which domain list PopulateGuildList reads, which controls ChangeDisplayState
    /// shows, and whether OnBackPressed goes back or closes.
    /// </summary>
    private enum DISPLAY_STATE
    {
        RECOMMENDED_GUILDS, // standard view when first viewing this screen
        SEARCH_RESULTS,     // view when a player has searched for a guild
        APPLICATIONS        // view after selecting the applications button
    }
    /// <summary>
    /// Prefab name handed to SetPrefab during initialization; the keys that follow are localization
    /// keys passed to _localizationManager.
    /// </summary>
    private const string GUILD_FIND_POPUP = "GuildFindV";
    private const string GUILD_FIND_TITLE = "GUILD_FIND_TITLE";
    private const string GUILD_FIND_TOP_LEFT_TITLE_STRING = "GUILD_FIND_TOP_LEFT_TITLE";
    private const string GUILD_FIND_TOP_LEFT_BODY_STRING = "GUILD_FIND_TOP_LEFT_BODY";
    private const string GUILD_FIND_TOP_RIGHT_TITLE_STRING = "GUILD_FIND_TOP_RIGHT_TITLE";
    private const string GUILD_FIND_SEARCH_BUTTON_STRING = "GUILD_FIND_SEARCH_BUTTON";
    private const string GUILD_FIND_RECOMMENDED_GUILDS_STRING = "GUILD_FIND_RECOMMENDED_GUILDS";
    private const string GUILD_FIND_SEARCH_RESULTS_STRING = "GUILD_FIND_SEARCH_RESULTS";
    private const string GUILD_FIND_APPLICATIONS_STRING = "GUILD_FIND_SEARCH_APPLICATIONS";
    private const string GUILD_FIND_GUILD_EMBLEM_STRING = "GUILD_FIND_GUILD_EMBLEM";
    private const string GUILD_FIND_GUILD_NAME_STRING = "GUILD_FIND_GUILD_NAME";
    private const string GUILD_FIND_GUILD_MINIMUM_LEVEL_STRING = "GUILD_FIND_GUILD_MINIMUM_LEVEL";
    private const string GUILD_FIND_GUILD_STATUS_STRING = "GUILD_FIND_GUILD_STATUS";
    private const string GUILD_FIND_GUILD_LANGUAGE_STRING = "GUILD_FIND_GUILD_LANGUAGE";
    private const string GUILD_FIND_APPLICATIONS_BUTTON_STRING = "GUILD_FIND_APPLICATIONS_BUTTON";
    private const string GUILD_FIND_CREATE_GUILD_STRING = "GUILD_FIND_CREATE_GUILD";
    private const string GUILD_FIND_NO_RESULTS_TOP_STRING = "GUILD_FIND_NO_RESULTS_TOP";
    private const string GUILD_FIND_NO_RESULTS_BOTTOM_STRING = "GUILD_FIND_NO_RESULTS_BOTTOM";
    private const string GUILD_FIND_CANCEL_REQUEST_STRING = "GUILD_FIND_CANCEL_REQUEST";
    private const string GUILD_CANCEL_CONFIRMATION_TITLE_STRING = "GUILD_CANCEL_CONFIRMATION_TITLE";
    private const string GUILD_CANCEL_CONFIRMATION_MESSAGE_STRING = "GUILD_CANCEL_CONFIRMATION_MESSAGE";
    private const string GUILD_MEMBER_PENDING_STRING = "GUILD_MEMBER_PENDING";
    private const string ERROR_CREATE_WITH_APPLICATION_TITLE_STRING = "ERROR_CREATE_WITH_APPLICATION_TITLE";
    private const string ERROR_CREATE_WITH_APPLICATION_MESSAGE_STRING = "ERROR_CREATE_WITH_APPLICATION_MESSAGE";
    private const string GUILD_FIND_INSTRUCTIONAL_STRING = "GUILD_FIND_INSTRUCTIONAL";
    /// <summary>
    /// Resource type used to get or create the pool that supplies each guild row.
    /// </summary>
    private const string GUILD_LIST_ITEM_SMART = "GuildListItemSmart";

    [Inject] private GetRecommendedGuildsService _getRecommendedGuildsService;
    [Inject] private GetGuildByNameService _getGuildByNameService;
    [Inject] private LeaveGuildService _leaveGuildService;
    [Inject] private GuildHelper _guildHelper;

    /// <summary>
    /// Row objects currently attached to the list; CleanGuildListItems returns each one to the pool
    /// and empties this list, so every rebuild starts from zero rows.
    /// </summary>
    private List<GameObject> _guildListElementsToClean = new List<GameObject>();
    /// <summary>
    /// Set in the CreateSmartObjectPool callback; rows are taken from it in PopulateGuildList and
    /// returned to it in CleanGuildListItems.
    /// </summary>
    private SmartObjectPool _guildListSmartObjectPool = null;
    /// <summary>
    /// Tracks SmartObjectPoolReady; once that method is reported as called, the waiter runs
    /// SmartObjectPoolsLoaded.
    /// </summary>
    private readonly Waiter _smartObjectPoolsWaiter = new Waiter();
    /// <summary>
    /// Holds the UIC_LoadUIResources callback so it runs only after the pool is ready, not when
    /// that method returns.
    /// </summary>
    private UIC_Callback _savedCallback = null;
    /// <summary>
    /// Current mode; written only by ChangeDisplayState.
    /// </summary>
    private DISPLAY_STATE _displayState;

    private GuildFindPopupElements Elements
    {
        // Casts the base class's element holder to this popup's element set.
        get { return (GuildFindPopupElements)_elements; }
    }
    
    public override bool UIC_Initialize(UIC_Callback callback)
    {
        // The prefab must be set before base initialization uses it.
        SetPrefab(GUILD_FIND_POPUP);
        return base.UIC_Initialize(callback);
    }
    
    public override bool UIC_Destroy(UIC_Callback callback)
    {
        return base.UIC_Destroy(callback);
    }
    
    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        if (Elements == null)
        {
            this.LogError("Elements is null");
        }
        else if (Elements.CloseButton == null)
        {
            this.LogError("Close Button is null");
        }
        else
        {
            // The close button is wired only when both checks above pass.
            Elements.CloseButton.clickUpCallback = OnClose;
        }

        // Both back buttons go to OnBack; ChangeDisplayState shows BackButton in the applications
        // mode and BackButton2 in the search mode.
        Elements.FindGuildButton.clickUpCallback = OnGuildFind;
        Elements.CreateGuildButton.clickUpCallback = OnCreateGuild;
        Elements.EnabledApplicationsButton.clickUpCallback = OnApplications;
        Elements.BackButton.clickUpCallback = OnBack;
        Elements.BackButton2.clickUpCallback = OnBack;
        Elements.CancelRequestButton.clickUpCallback = OnCancelRequest;

        Elements.TitleLabel.label.text = _localizationManager.Localize(GUILD_FIND_TITLE);
        Elements.CreateGuildButton.label.text = _localizationManager.Localize(GUILD_FIND_CREATE_GUILD_STRING);
        Elements.TopLeftTitleLabel.label.text = _localizationManager.Localize(GUILD_FIND_TOP_LEFT_TITLE_STRING);
        Elements.TopLeftBodyLabel.label.text = _localizationManager.Localize(GUILD_FIND_TOP_LEFT_BODY_STRING);
        Elements.TopRightTitleLabel.label.text = _localizationManager.Localize(GUILD_FIND_TOP_RIGHT_TITLE_STRING);
        Elements.FindGuildButton.label.text = _localizationManager.Localize(GUILD_FIND_SEARCH_BUTTON_STRING);
        Elements.ListBoxTitleLabel.label.text = _localizationManager.Localize(GUILD_FIND_RECOMMENDED_GUILDS_STRING);
        Elements.GuildEmblemLabel.label.text = _localizationManager.Localize(GUILD_FIND_GUILD_EMBLEM_STRING);
        Elements.GuildNameLabel.label.text = _localizationManager.Localize(GUILD_FIND_GUILD_NAME_STRING);
        Elements.MinimumLevelLabel.label.text = _localizationManager.Localize(GUILD_FIND_GUILD_MINIMUM_LEVEL_STRING);
        Elements.StatusLabel.label.text = _localizationManager.Localize(GUILD_FIND_GUILD_STATUS_STRING);
        Elements.LanguageLabel.label.text = _localizationManager.Localize(GUILD_FIND_GUILD_LANGUAGE_STRING);
        Elements.FindGuildButton.label.text = _localizationManager.Localize(GUILD_FIND_SEARCH_BUTTON_STRING);
        Elements.EnabledApplicationsButton.label.text = _localizationManager.Localize(GUILD_FIND_APPLICATIONS_BUTTON_STRING);
        // Both applications buttons get the same text, because ShowApplicationsButton enables
        // exactly one of them.
        Elements.DisabledApplicationsButton.label.text = _localizationManager.Localize(GUILD_FIND_APPLICATIONS_BUTTON_STRING);
        Elements.NoResultsTopLabel.label.text = _localizationManager.Localize(GUILD_FIND_NO_RESULTS_TOP_STRING);
        Elements.NoResultsBottomLabel.label.text = _localizationManager.Localize(GUILD_FIND_NO_RESULTS_BOTTOM_STRING);
        Elements.CancelRequestButton.label.text = _localizationManager.Localize(GUILD_FIND_CANCEL_REQUEST_STRING);
        Elements.InstructionalLabel.label.text = _localizationManager.Localize(GUILD_FIND_INSTRUCTIONAL_STRING);
        Injector.Instance.Get<IPlatformSupportPlugin>().PrepareVerticalScrollbarCommonStyle(this);
        // Starts in the recommended mode with an empty list; the rows arrive after the fetch
        // below.
        ChangeDisplayState(DISPLAY_STATE.RECOMMENDED_GUILDS);
        // The fetch is deferred until the view is shown or ready, so GetRecommendedGuilds runs
        // against a view that is fully set up.
        UIC_SetOnShownOrReadyToShowCallback((a, b) => GetRecommendedGuilds());
    }
    
    /// <summary>
    /// Returns false without storing the callback or requesting a pool when base loading fails;
    /// otherwise returns true at once, while the caller's callback waits for the pool.
    /// </summary>
    public override bool UIC_LoadUIResources(UIC_Callback callback = null)
    {
        if (!base.UIC_LoadUIResources())
            return false;
        _savedCallback = callback;
         // The wait is registered before the pool is requested, so the waiter is already listening
         // even if the pool callback comes back straight away.
         _smartObjectPoolsWaiter.Wait(SmartObjectPoolReady).OnFinished(SmartObjectPoolsLoaded);
         CreateSmartObjectPool(GUILD_LIST_ITEM_SMART, SmartObjectPoolReady);
        return true;
    }

    private void SmartObjectPoolsLoaded()
    {
        // Reports success with this view as the sender; a null callback is simply skipped.
        if (_savedCallback != null)
            _savedCallback(this, true);
    }
    
    public void CreateSmartObjectPool(string smartObjectResourceType, System.Action smartObjectPoolReadyCallback)
    {
        // Whatever resource type is asked for, the resulting pool is stored in the one guild-list
        // pool field before the readiness callback runs.
        SmartObjectPool.GetOrCreateSmartObjectPool(smartObjectResourceType,
            delegate (SmartObjectPool pool)
            {
                _guildListSmartObjectPool = pool;
                smartObjectPoolReadyCallback();
            });
    }
     
     private void SmartObjectPoolReady()
     {
         // Tells the waiter this step is done, which lets it run SmartObjectPoolsLoaded.
         _smartObjectPoolsWaiter.Called(SmartObjectPoolReady);
     }
    
    /// <summary>
    /// No-op second callback passed to each row's Initialize.
    /// </summary>
    private void SmartElementCallback()
    {
    }
    public override bool UIC_Show(UIC_Callback callback = null)
    {
        return base.UIC_Show(callback);
    }
    
    public override void UIC_OnScrimClicked()
    {
        // Tapping outside the popup behaves like the close button, sound included.
        OnClose(null);
    }
    
    public override void UIC_Update()
    {
    }

    public override void UIC_OnRevealed()
    {
        base.UIC_OnRevealed();

        // Input is re-enabled only when this view is the topmost fully visible, interactable view,
        // so a popup still on top keeps it disabled.
        if (this == UIController.Instance.TopMostView(
            ViewType.Any, onlyFullyVisible: true, onlyIfInteractable: true, checkCustomContainers: false))
        {
            Elements.GuildFindPopupContainer.setEnabled(true);
        }
    }
    
    public override void UIC_OnOccluded(IView occludedBy)
    {
        // Disabled before the base call, so the container takes no input while covered.
        Elements.GuildFindPopupContainer.setEnabled(false);
        base.UIC_OnOccluded(occludedBy);
    }    
    
    public override bool UIC_Hide(UIC_Callback callback)
    {
        // Rows are returned and the pool and list are cleared before hiding.
        Clean();
        return base.UIC_Hide(callback);
    }
   
    
    private void ShowApplicationsButton()
    {
        // An applicant gets the enabled button and a badge, and a non-applicant gets the disabled
        // button with no badge.
        bool isApplicant = _guildHelper.IsPlayerAGuildApplicant();
        Elements.EnabledApplicationsButton.enabled = (isApplicant);
        Elements.DisabledApplicationsButton.enabled = (!isApplicant);
        if (isApplicant)
        {
            Elements.ApplicationsBadgeContainer.enabled = true;
            // The applications mode lists only the player's own guild, so the badge count is fixed
            // at 1.
            Elements.ApplicationsBadgeLabel.label.text = "1";
        }
        else
        {
            Elements.ApplicationsBadgeContainer.enabled = false;
        }
    }
    
    private void PopulateGuildList()
    {
        // Old rows go back to the pool first; without this each rebuild would add to the rows
        // already shown.
        CleanGuildListItems();
        List<GuildDO> guilds;
        bool showPendingApplications = false;
        if (_displayState == DISPLAY_STATE.RECOMMENDED_GUILDS)
        {
            guilds = _domain.GuildListDO.RecommendedGuilds;
        }
        else if (_displayState == DISPLAY_STATE.SEARCH_RESULTS)
        {
            guilds = _domain.GuildListDO.GuildSearchResults;
        }
        else // an applicant
        {
            showPendingApplications = true;
            // The applications mode shows the guild the player applied to, taken from
            // _domain.Player.Guild, as a one-item list.
            guilds = new List<GuildDO> { _domain.Player.Guild };
        }
        
        // The one-item applications list is never empty, so the no-results panel can show only for
        // the recommended or search modes.
        if (guilds.Count == 0)
        {
            Elements.NoResultsContainer.enabled = true;
            // The second no-results line shows only for an empty search, not for an empty
            // recommended list.
            Elements.NoResultsBottomLabel.enabled = (_displayState == DISPLAY_STATE.SEARCH_RESULTS);
        }
        else
        {
            Elements.NoResultsContainer.enabled = false;

            // Flips after each row, so rows get false, true, false and so on; it is passed to
            // Initialize as the row's alternating flag.
            bool alternator = false;
            foreach (GuildDO guild in guilds)
            {
                GameObject element = _guildListSmartObjectPool.GetElement();
                GuildListItemSmartElements itemElements = SmartObjectUtil.PushListItemWithAllocatedElement<GuildListItemSmartElements>(Elements.GuildList, element);
                // In the applications mode every row shows the pending text instead of the guild's
                // own status.
                string statusString = !showPendingApplications
                    ? _localizationManager.Localize(GuildHelper.GetLocKeyForGuildStatus(guild.Status))
                    : _localizationManager.Localize(GUILD_MEMBER_PENDING_STRING);
                string languageString = _localizationManager.Localize(LanguageUtil.GetLocKeyForLanguageType(guild.Language));
                // The icon is looked up by the guild's Icon index, and GuildCallback runs when the
                // row is chosen.
                itemElements.Initialize(
                    guild, 
                    _domain.GuildIconList.GetIconAtIndex(guild.Icon), 
                    statusString,
                    languageString,
                    alternator, 
                    GuildCallback, 
                    SmartElementCallback);

                // Recorded so the next clean returns this row to the pool.
                _guildListElementsToClean.Add(element);
                alternator = !alternator;
            }
            
            // Recomputes the list bounds after the new rows are pushed, then scrolls back to the
            // top.
            Elements.GuildList.refreshRect();
            Elements.GuildList.setScrollPosition(Vector2.zero);
        }
    }

    private void GuildCallback(GuildDO guildDO)
    {
        ViewGuild(guildDO);
    }
    
    /// <summary>
    /// Full teardown used on hide: besides returning the tracked rows, it resets the pool and
    /// removes every item from the list.
    /// </summary>
    public void Clean()
    {
        CleanGuildListItems();
        _guildListSmartObjectPool.Reset();
        Elements.GuildList.removeAll();
    }

    /// <summary>
    /// Partial teardown used between rebuilds; the pool itself stays usable.
    /// </summary>
    public void CleanGuildListItems()
    {
        foreach (GameObject element in _guildListElementsToClean)
        {
            GuildListItemSmartElements guildListItem =
                element.GetComponent<GuildListItemSmartElements>();
            // Detached from the list before shutdown and return to the pool.
            guildListItem.gameObject.transform.parent = null;
            guildListItem.Shutdown();
            _guildListSmartObjectPool.CleanElement(element);
        }

        // Cleared after the loop, since a list cannot change while foreach walks over it.
        _guildListElementsToClean.Clear();
    }

    private void OnClose(iGUIElement caller)
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();
        Destroy();
    }

    /// <summary>
    /// Old rows are cleared at once, so stale results are not shown while the name search is
    /// running; FindGuildSuccess refills the list.
    /// </summary>
    private void OnGuildFind(iGUIElement caller)
    {
        CleanGuildListItems();
        ChangeDisplayState(DISPLAY_STATE.SEARCH_RESULTS);
        // The raw text field value is sent as the guild name.
        FindGuild(Elements.GuildNameTextfield.value);
    }

    private void OnCreateGuild(iGUIElement caller)
    {
        // The sound plays before the applicant check, even if the confirmation is later dismissed.
        AudioPoolSystem.Instance.PlayPopupCloseSound();
        // An applicant must confirm first; the message is formatted with the name of the guild
        // they applied to.
        if (_guildHelper.IsPlayerAGuildApplicant())
        {
            _messageManager.ShowConfirmMessage(
               _localizationManager.Localize(ERROR_CREATE_WITH_APPLICATION_TITLE_STRING),
               _localizationManager.LocalizeAndFormat(ERROR_CREATE_WITH_APPLICATION_MESSAGE_STRING, _domain.Player.Guild.Name),
                OnCreateConfirm);
        }
        else
        {
            OnCreateConfirm();
        }
    }

    private void OnCreateConfirm()
    {
        // This popup is destroyed before the create popup opens, so the two are never open
        // together.
        Destroy();
        UIC.ShowView<GuildCreatePopupView>(null);
    }

    private void OnBack(iGUIElement caller)
    {
        ChangeDisplayState(DISPLAY_STATE.RECOMMENDED_GUILDS);
        PopulateGuildList();
    }

    private void OnApplications(iGUIElement caller)
    {
        // ChangeDisplayState also swaps the buttons, showing cancel-request and back and hiding
        // create-guild.
        ChangeDisplayState(DISPLAY_STATE.APPLICATIONS);
        PopulateGuildList();
    }

    private void OnCancelRequest(iGUIElement caller)
    {
        // Nothing is sent until the player confirms; the message names the guild from the pending
        // application.
        _messageManager.ShowConfirmMessage(
            _localizationManager.Localize(GUILD_CANCEL_CONFIRMATION_TITLE_STRING),
            _localizationManager.LocalizeAndFormat(GUILD_CANCEL_CONFIRMATION_MESSAGE_STRING, _domain.Player.Guild.Name),
            OnLeaveConfirm);
    }

    private void OnLeaveConfirm()
    {
        // cancel pending request
        AsyncBlockInput().Invoke(null);
        _leaveGuildService.Call(
            new ServiceActions(null, null, null, true, true, true) { 
                Succeeded = LeaveSuccess,
                Completed = () => UnblockInput() 
            }
        );
    }


    private void LeaveSuccess()
    {
        // A service success is not enough on its own; the guild result in the domain must also be
        // SUCCESS before the view returns to the recommended list.
        if (_domain.LastGuildResponseCode == GuildResponseCode.SUCCESS)
        {
            // Going back to the recommended mode re-runs ShowApplicationsButton, so the
            // applications button and badge match the player's current applicant status.
            ChangeDisplayState(DISPLAY_STATE.RECOMMENDED_GUILDS);
            PopulateGuildList();
        }
        else
        {
            this.LogError("LeaveGuildService (Cancel) returned error: " + _domain.LastGuildResponseCode);
            // On a guild error the message is shown with a soft reboot as its follow-up action.
            _messageManager.ShowGuildErrorMessage(_lifecycleController.SoftReboot);
        }
    }

    private void ChangeDisplayState(DISPLAY_STATE newDisplayState)
    {
        _displayState = newDisplayState;
        // The no-results panel is hidden on every mode change; PopulateGuildList shows it again if
        // the new list is empty.
        Elements.NoResultsContainer.enabled = false;

        // Each case sets the title, the instructional label, the create button, both back buttons
        // and cancel-request. Only the applications mode hides create and instructions and shows
        // cancel-request.
        switch (newDisplayState)
        {
            case DISPLAY_STATE.RECOMMENDED_GUILDS:
                Elements.ListBoxTitleLabel.label.text = _localizationManager.Localize(GUILD_FIND_RECOMMENDED_GUILDS_STRING);
                Elements.InstructionalLabel.enabled = true;
                ShowApplicationsButton();
                Elements.CreateGuildButton.enabled = true;
                Elements.BackButton.enabled = false;
                Elements.BackButton2.enabled = false;
                Elements.CancelRequestButton.enabled = false;
                break;
            case DISPLAY_STATE.SEARCH_RESULTS:
                Elements.ListBoxTitleLabel.label.text = _localizationManager.Localize(GUILD_FIND_SEARCH_RESULTS_STRING);
                Elements.InstructionalLabel.enabled = true;
                ShowApplicationsButton();
                Elements.CreateGuildButton.enabled = true;
                Elements.BackButton.enabled = false;
                Elements.BackButton2.enabled = true;
                Elements.CancelRequestButton.enabled = false;
                break;
            case DISPLAY_STATE.APPLICATIONS:
                Elements.ListBoxTitleLabel.label.text = _localizationManager.Localize(GUILD_FIND_APPLICATIONS_STRING);
                Elements.InstructionalLabel.enabled = false;
                ShowApplicationsButton();
                Elements.CreateGuildButton.enabled = false;
                Elements.BackButton.enabled = true;
                Elements.BackButton2.enabled = false;
                Elements.CancelRequestButton.enabled = true;
                break;
        }
    }

    private void ViewGuild(GuildDO guildDO)
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();
        // This popup is destroyed first, then the guild home view opens with the chosen guild
        // under the "other-guild" key.
        Destroy();
        Hashtable viewGuildOptions = new Hashtable(); // Hashtable to be passed as argument to show view method.
        viewGuildOptions.Add("other-guild", guildDO);
        UIC.ShowView<GuildHomePopupView>(viewGuildOptions);
    }

    public override bool OnBackPressed()
    {
        // From the search or applications mode, back returns to the recommended list; from the
        // recommended mode it closes the popup.
        if (_displayState == DISPLAY_STATE.APPLICATIONS
            || _displayState == DISPLAY_STATE.SEARCH_RESULTS)
        {
            OnBack(null);
        }
        else
        {
            OnClose(null);
        }
        return true;     // we handled it, so don't let the message propagate
    }

    private void GetRecommendedGuilds()
    {
        // A fresh cache is reused without a service call; only a stale cache triggers the request.
        if (_domain.GuildListDO.CacheTimestamp.IsCacheStale())
        {
            CleanGuildListItems();
            // Input is blocked during the request, and the Completed action unblocks it.
            AsyncBlockInput().Invoke(null);
            _getRecommendedGuildsService.Call(
                new ServiceActions(null, null, null, true, true, true) { 
                    Succeeded = RecommendedGuildsSuccess,
                    Completed = () => UnblockInput() 
                }
            );
        }
        else
        {
            CleanGuildListItems();
            PopulateGuildList();
        }
    }

    private void RecommendedGuildsSuccess()
    {
        // As with leaving, the domain response code decides between filling the list and showing
        // the error message.
        if (_domain.LastGuildResponseCode == GuildResponseCode.SUCCESS)
        {
            PopulateGuildList();
        }
        else
        {
            this.LogError("RecommendedGuildsService returned error: " + _domain.LastGuildResponseCode);
            _messageManager.ShowGuildErrorMessage(_lifecycleController.SoftReboot);
        }
    }

    private void FindGuild(string guildName)
    {
        AsyncBlockInput().Invoke(null);
        _getGuildByNameService.Call(
            new ServiceActions(null, null, null, true, true, true) { 
                Succeeded = FindGuildSuccess,
                Completed = () => UnblockInput()
            },
            new Protos.GetGuildByNameRequest() { GuildName = guildName }
        );
    }

    private void FindGuildSuccess()
    {
        // Rebuilds from GuildSearchResults, because the mode was set to SEARCH_RESULTS before the
        // request; an empty result shows both no-results lines.
        PopulateGuildList();
    }
}
