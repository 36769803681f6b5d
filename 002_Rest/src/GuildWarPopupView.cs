/*
 * Builds the guild event screen, which shows header labels, a leaderboard of guilds or of guild
 * members, and a rewards list by rank for one chosen guild event. UIC_Initialize sets the prefab.
 * UIC_LoadUIResources requests two object pools and reports readiness through a waiter once both
 * have answered. UIC_OnReadyToShow reads the guild events, fixes the display state and the event
 * shown, and wires labels and buttons. UIC_Show then fetches the leaderboard when needed and fills
 * both lists, and a second waiter holds back its callback until those steps signal back. Pooled
 * rows and texture handles are collected in lists so that Clean can return them when the popup is
 * hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Popup for the guild event tab of the shared guild footer; it keeps its own pools, waiters and
/// event state per instance.
/// </summary>
public class GuildWarPopupView : GuildCommonFooter
{

    //UI File
    private const string GUILD_WAR_POPUP = "GuildWarV";

    //Localization keys
    private const string GUILD_WAR_TITLE = "GUILD_WAR_TITLE";
    private const string GUILD_WAR_GUILD_EVENT_RUNNING_NOW_STRING = "GUILD_WAR_GUILD_EVENT_RUNNING_NOW";
    private const string GUILD_WAR_NEXT_GUILD_EVENT_STRING = "GUILD_WAR_NEXT_GUILD_EVENT";

    private const string GUILD_WAR_ONSLAUGHT_BUTTON_STRING = "GUILD_WAR_ONSLAUGHT_BUTTON";
    private const string GUILD_WAR_LEADERBOARD_TITLE_STRING = "GUILD_WAR_LEADERBOARD_TITLE";
    private const string GUILD_WAR_MY_GUILD_LEADERBOARD_TITLE_STRING = "GUILD_WAR_MY_GUILD_LEADERBOARD_TITLE";
    private const string GUILD_WAR_REWARDS_TITLE_STRING = "GUILD_WAR_REWARDS_TITLE";
    private const string GUILD_WAR_MINIMUM_BANNERS_STRING = "GUILD_WAR_MINIMUM_BANNERS";
    private const string GUILD_WAR_CLAIM_BUTTON_STRING = "GUILD_WAR_CLAIM_BUTTON";
    private const string GUILD_WAR_PREVIOUS_RESULTS_STRING = "GUILD_WAR_PREVIOUS_RESULTS";
    private const string GUILD_WAR_NO_LEADERBOARD_STRING = "GUILD_WAR_NO_LEADERBOARD";
    private const string GUILD_WAR_LEADERBOARD_HELP_STRING = "GUILD_WAR_LEADERBOARD_HELP";
    private const string GUILD_WAR_REWARDS_SINGLE_RANK_STRING = "GUILD_ONSLAUGHT_RANK_TITLE";
    /// <summary>
    /// Range label filled with the better (higher-placed) rank first, then the worse one, both
    /// one-based.
    /// </summary>
    private const string GUILD_WAR_REWARDS_SINGLE_RANK_RANGE_STRING = "{0} - {1}";
    /// <summary>
    /// Label for the open-ended last reward tier, a single one-based rank followed by a plus sign.
    /// </summary>
    private const string GUILD_WAR_REWARDS_FINAL_RANK_STRING = "{0}+";

    //Resources
    private const string GUILD_LEADERBOARD_SMART = "GuildLeaderboardSmart";
    private const string GUILD_REWARDS_SMART = "GuildEventRankRewardsSmart";
    /// <summary>
    /// Limit sent in the leaderboard request, so at most this many records are asked for starting
    /// at offset 0.
    /// </summary>
    private const int LEADERBOARD_RECORDS_TO_DISPLAY = 100;

    /// <summary>
    /// Event title followed by an orange, parenthesised relative time; both announcement paths in
    /// ChangeDisplayState use it.
    /// </summary>
    private const string EVENT_STRING_FORMAT = "{0} <color=orange>({1})</color>";

    [Inject]
    private GetGuildLeaderboardService _getGuildLeaderboardService;
    private SmartObjectPool _guildLeaderboardSmartObjectPool;
    private SmartObjectPool _guildRewardsSmartObjectPool;
    /// <summary>
    /// Callback handed to UIC_LoadUIResources; SmartObjectPoolsLoaded invokes it once both pools
    /// have answered.
    /// </summary>
    private UIC_Callback savedCallback;
    /// <summary>
    /// These three are filled together by CheckForGuildEvents, and any of them may be null when no
    /// such event exists.
    /// </summary>
    private GameEventDO _nextGuildEvent = null;
    private GameEventDO _currentGuildEvent = null;
    private GameEventDO _previousGuildEvent = null;


    /// <summary>
    /// Which event the screen is about; CheckForGuildEvents picks it and GetDisplayedGameEvent maps
    /// it to an event object.
    /// </summary>
    private enum DISPLAY_STATE
    {
        NEXT_EVENT,
        CURRENT_EVENT,
        PREVIOUS_EVENT,
        NO_EVENT
    };

    private enum LEADERBOARD_STATE
    {
        GUILDS,
        MEMBERS
    };

    /// <summary>
    /// Event whose rewards and minimum banners are shown; it is null only in the NO_EVENT state.
    /// </summary>
    private GameEventDO _displayedGameEventDO = null;
    /// <summary>
    /// Pooled rows currently in the lists; the Clean methods hand them back to their pools and
    /// empty these lists.
    /// </summary>
    private List<GameObject> _guildLeaderboardElementsToClean = new List<GameObject>();
    private List<GameObject> _guildRewardsElementsToClean = new List<GameObject>();
    private DISPLAY_STATE _displayState;
    private LEADERBOARD_STATE _leaderboardState;

    /// <summary>
    /// Completes once both pool callbacks have arrived, then reports load readiness.
    /// </summary>
    private readonly Waiter _smartObjectPoolsWaiter = new Waiter();
    /// <summary>
    /// Collects the completion signals of the leaderboard request, the list fills and each row's
    /// setup, so UIC_Show can report only when all are done.
    /// </summary>
    private readonly Waiter _leaderboardAndRewardsWaiter = new Waiter();

    /// <summary>
    /// Typed view of the base class's element container, cast on each access.
    /// </summary>
    private GuildWarPopupElements Elements
    {
        get
        {
            return (GuildWarPopupElements)_elements;
        }
    }

    //Backing
    protected List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

    #region UIC_View
    public override bool UIC_Initialize(UIC_Callback callback)
    {
        // The prefab must be named before base initialisation, which presumably loads it.
        SetPrefab(GUILD_WAR_POPUP);
        return base.UIC_Initialize(callback);
    }

    public override bool UIC_Destroy(UIC_Callback callback)
    {
        return base.UIC_Destroy(callback);
    }

    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        // Only the close button wiring is guarded here; the logged cases skip just that
        // assignment.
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
            Elements.CloseButton.clickUpCallback = OnClose;
        }

        //Setup the common menu
        SetupElements(Elements.TabNavigationContainer,
                      Elements.ApplicationsButtonContainer,
                      Elements.ApplicationsDisabledButton,
                      Elements.ApplicationsBadgeLabel,
                      Elements.LeaveGuildButton,
                      Elements.LeaveGuildDisabledButton,
                      Elements.MyGuildButtonLabel,
                      Elements.MyGuildSelectedImage,
                      Elements.ChatButtonLabel,
                      Elements.ChatSelectedImage,
                      Elements.GuildWarButtonLabel,
                      Elements.GuildWarSelectedImage,
                      Elements.MyGuildButton,
                      Elements.ChatButton,
                      Elements.GuildWarButton,
                      Elements.GuildSettingsButton,
                      Elements.DisabledGuildSettingsButton,
                      GUILD_TAB.GUILD_ONSLAUGHT);

        // The guild data is cached here because the name, status and icon set below all read it.
        _guildData = _domain.Player.Guild;
        //Setup the Applications button
        ShowApplicationsButton(false);
        //Setup the Leave Guild button
        ShowLeaveGuildButton();
        Elements.ApplicationsButton.clickUpCallback = OnApplications;
        Elements.LeaveGuildButton.clickUpCallback = OnLeaveGuild;
        Elements.ReportAbuseButton.clickUpCallback = OnReportAbuse;

        // Order matters: CheckForGuildEvents sets _displayState, GetDisplayedGameEvent reads it,
        // and ChangeDisplayState further down needs _displayedGameEventDO for the minimum banner
        // label.
        CheckForGuildEvents();

        _displayedGameEventDO = GetDisplayedGameEvent();

        //Setup Menu
        Elements.TitleLabel.label.text = _localizationManager.Localize(GUILD_WAR_TITLE);
        Elements.GuildNameLabel.label.text = _guildData.Name;
        Elements.GuildStatusLabel.label.text = _localizationManager.Localize(GuildHelper.GetLocKeyForGuildStatus(_guildData.Status));
        Elements.LeaderboardTitle.label.text = _localizationManager.Localize(GUILD_WAR_LEADERBOARD_TITLE_STRING);
        Elements.RewardsTitle.label.text = _localizationManager.Localize(GUILD_WAR_REWARDS_TITLE_STRING);
        Elements.NoEntriesLabel.label.text = _localizationManager.Localize(GUILD_WAR_NO_LEADERBOARD_STRING);
        Elements.OnslaughtButton.label.text = _localizationManager.Localize(GUILD_WAR_ONSLAUGHT_BUTTON_STRING);
        Elements.ClaimButton.label.text = _localizationManager.Localize(GUILD_WAR_CLAIM_BUTTON_STRING);
        Elements.PreviousResultsLabel.label.text = _localizationManager.Localize(GUILD_WAR_PREVIOUS_RESULTS_STRING);
        Elements.LeaderboardHelpLabel.label.text = _localizationManager.Localize(GUILD_WAR_LEADERBOARD_HELP_STRING);

        //Setup button callbacks
        Elements.ClaimButton.clickUpCallback = OnClaim;
        Elements.ApplicationsButton.clickUpCallback = OnApplications;
        Elements.ReportAbuseButton.clickUpCallback = OnReportAbuse;
        Elements.OnslaughtButton.clickUpCallback = OnGoToOnslaughtEvent;
        Elements.GuildModeInactiveButton.clickUpCallback = OnGuildMode;
        Elements.MemberModeInactiveButton.clickUpCallback = OnMemberMode;
        Elements.HelpButton.clickUpCallback = OnHelp;

        //Setup display stuff
        //Set the Guild Icon
        ResourceCacheUtil.LoadTextureIntoIGUIImage(
            _domain.GuildIconList.GetIconAtIndex(_guildData.Icon),
            Elements.GuildIcon,
            _textureHandles);

        // Applies the platform's shared vertical scrollbar style to this view.
        IPlatformSupportPlugin plugin = Injector.Instance.Get<IPlatformSupportPlugin>();
        plugin.PrepareVerticalScrollbarCommonStyle(this);

        // Applies the visibility rules for the state chosen by CheckForGuildEvents.
        ChangeDisplayState(_displayState);
        // The popup always opens on the guild leaderboard, and _leaderboardState must be set
        // before UIC_Show fills the list.
        ChangeLeaderboardState(LEADERBOARD_STATE.GUILDS);

    }

    public override bool UIC_LoadUIResources(UIC_Callback callback = null)
    {
        if (!base.UIC_LoadUIResources())
        {
            return false;
        }

        // Kept so that SmartObjectPoolsLoaded can report readiness later, after the pools have
        // arrived.
        savedCallback = callback;

        // The wait is set up before the pools are requested, so it is already in place however
        // soon the two pool callbacks run; the count of 2 matches the two callbacks made by
        // CreateSmartObjectPool.
        _smartObjectPoolsWaiter.Wait(SmartObjectPoolReady, 2).OnFinished(SmartObjectPoolsLoaded);
        CreateSmartObjectPool(GUILD_LEADERBOARD_SMART, GUILD_REWARDS_SMART, SmartObjectPoolReady);



        // Returning true only means loading started; readiness is reported through savedCallback.
        return true;
    }

    /// <summary>
    /// Runs when the pool waiter finishes; without a saved callback nothing is reported.
    /// </summary>
    private void SmartObjectPoolsLoaded()
    {
        if (savedCallback != null)
        {
            savedCallback.Invoke(this, true);
        }
    }

    /// <summary>
    /// Parameter order matters: the first resource type fills the leaderboard pool and the second
    /// the rewards pool, and the same ready callback is invoked once for each, so twice in all.
    /// </summary>
    public void CreateSmartObjectPool(string smartObjectResourceType1,
        string smartObjectResourceType2, Action smartObjectPoolReadyCallback)
    {
        SmartObjectPool.GetOrCreateSmartObjectPool(
            smartObjectResourceType1, (pool) =>
            {
                _guildLeaderboardSmartObjectPool = pool;
                smartObjectPoolReadyCallback.Invoke();
            });

        SmartObjectPool.GetOrCreateSmartObjectPool(
            smartObjectResourceType2, (pool) =>
            {
                _guildRewardsSmartObjectPool = pool;
                smartObjectPoolReadyCallback.Invoke();
            });
    }

    /// <summary>
    /// Marks one pool as ready; two such calls finish the pool waiter.
    /// </summary>
    private void SmartObjectPoolReady()
    {
        _smartObjectPoolsWaiter.Called(SmartObjectPoolReady);
    }

    /// <summary>
    /// Each guild leaderboard row invokes this when its setup is done, clearing one wait registered
    /// during the first fill.
    /// </summary>
    private void SmartElementCallback()
    {
        _leaderboardAndRewardsWaiter.Called(SmartElementCallback);
    }

    /// <summary>
    /// Runs as the Completed action of the leaderboard request, whether it succeeded or failed.
    /// </summary>
    private void GetGuildLeaderboardComplete()
    {
        _leaderboardAndRewardsWaiter.Called(GetGuildLeaderboardComplete);
    }

    private void PopulateLeaderboardComplete()
    {
        _leaderboardAndRewardsWaiter.Called(PopulateLeaderboardComplete);
    }

    private void PopulateRewardsComplete()
    {
        _leaderboardAndRewardsWaiter.Called(PopulateRewardsComplete);
    }

    /// <summary>
    /// Sets up which signals must arrive before the callback fires: the leaderboard fill always
    /// counts, the rewards fill counts when an event is shown, and the request completion counts
    /// only for current or previous events.
    /// </summary>
    public override bool UIC_Show(UIC_Callback callback = null)
    {
        _leaderboardAndRewardsWaiter.Wait(PopulateLeaderboardComplete)
            .OnFinished(() =>
            {
                if (callback != null)
                {
                    callback.Invoke(this, true);
                }
            });

        if (_displayedGameEventDO != null)
        {
            // Registered before PopulateRewardsList runs, so its final
            // Called(PopulateRewardsComplete) finds the wait in place.
            _leaderboardAndRewardsWaiter.Wait(PopulateRewardsComplete);
            if (_displayState == DISPLAY_STATE.CURRENT_EVENT || _displayState == DISPLAY_STATE.PREVIOUS_EVENT)
            {
                _leaderboardAndRewardsWaiter.Wait(GetGuildLeaderboardComplete);
                // The list is filled only in the success callback, after the new data is in the
                // domain; a failure also fills it, through GetGuildLeaderboardFailed.
                GetGuildLeaderboard(PopulateLeaderboardList);
            }
            else
            {
                //Call this right away and have it show the previous week when you click on the buttons
                PopulateLeaderboardList();
            }

            //Actually populate the view
            PopulateRewardsList();
        }
        else
        {
            // With no event, no rewards or request waits are registered, and the list shows
            // whatever leaderboard data the domain already holds, or the empty label.
            PopulateLeaderboardList();
        }

        // The caller's callback is not passed to the base class; it runs from the waiter's
        // OnFinished instead.
        return base.UIC_Show();
    }

    public override void UIC_OnScrimClicked()
    {
        // Clicking outside the popup closes it the same way as the close button.
        OnClose(null);
    }

    public override void UIC_OnRevealed()
    {
        base.UIC_OnRevealed();
    }

    public override void UIC_OnOccluded(IView occludedBy)
    {
        base.UIC_OnOccluded(occludedBy);
    }

    public override bool UIC_Hide(UIC_Callback callback)
    {
        // Pooled rows and texture handles are released before the base hide runs.
        Clean();
        return base.UIC_Hide(callback);
    }
    #endregion

    /// <summary>
    /// Rebuilds the leaderboard from domain data for the current _leaderboardState; it is called by
    /// UIC_Show, the request callbacks and the mode and help buttons. Row shading alternates,
    /// starting with false: the first row gets false, the second true, the third false again.
    /// </summary>
    private void PopulateLeaderboardList()
    {
        //Clean up old leaderboard entries if they were there before
        CleanLeaderboardListItems();

        bool isOdd = false;
        if (_leaderboardState == LEADERBOARD_STATE.GUILDS)
        {
            // A null board or a TotalCount of zero shows the empty label and hides the player
            // footer instead of rows.
            if (_domain.GuildLeaderboard != null && _domain.GuildLeaderboard.TotalCount > 0)
            {
                Elements.NoEntriesLabel.enabled = false;
                Elements.PlayerGuildLeaderboardFooter.enabled = true;
                SetupPlayerGuildLeaderboardFooter();

                foreach (LeaderboardPlayerDO entry in _domain.GuildLeaderboard.LeaderboardPlayers)
                {
                    GameObject smartElement = _guildLeaderboardSmartObjectPool.GetElement();
                    GuildLeaderboardSmartElements smartElements = SmartObjectUtil.PushListItemWithAllocatedElement<
                        GuildLeaderboardSmartElements>(Elements.LeaderboardList, smartElement);
                    // A row wait is added only while the show waiter is still pending, so later
                    // rebuilds from button clicks add nothing to a finished waiter.
                    if (_leaderboardAndRewardsWaiter.IsWaiting())
                    {
                        _leaderboardAndRewardsWaiter.Wait(SmartElementCallback);
                    }
                    smartElements.Initialize(
                        entry.Rank,
                        _domain.GuildIconList.GetIconAtIndex(entry.GuildIcon),
                        entry.Name,
                        entry.Trophies,
                        isOdd,
                        SmartElementCallback
                    );

                    // Tracked so that CleanLeaderboardListItems can return the row to the pool on
                    // the next rebuild or hide.
                    _guildLeaderboardElementsToClean.Add(smartElement);
                    isOdd = !isOdd;
                }
            }

            else
            {
                Elements.NoEntriesLabel.enabled = true;
                Elements.PlayerGuildLeaderboardFooter.enabled = false;
            }
        }
        else //LEADERBOARD_STATE.MEMBERS
        {
            if (_domain.GuildMemberLeaderboard != null && _domain.GuildMemberLeaderboard.TotalCount > 0)
            {
                Elements.NoEntriesLabel.enabled = false;
                Elements.PlayerGuildLeaderboardFooter.enabled = true;
                SetupPlayerGuildLeaderboardFooter();

                foreach (LeaderboardPlayerDO entry in _domain.GuildMemberLeaderboard.LeaderboardPlayers)
                {
                    GameObject smartElement = _guildLeaderboardSmartObjectPool.GetElement();
                    GuildLeaderboardSmartElements smartElements = SmartObjectUtil.PushListItemWithAllocatedElement<
                        GuildLeaderboardSmartElements>(Elements.LeaderboardList, smartElement);
                    smartElements.Initialize(
                        entry.Rank,
                        _domain.GuildIconList.GetIconAtIndex(entry.GuildIcon),
                        entry.Name,
                        entry.Trophies,
                        isOdd,
                        SmartElementCallback
                    );

                    _guildLeaderboardElementsToClean.Add(smartElement);
                    isOdd = !isOdd;
                }
            }

            else
            {
                Elements.NoEntriesLabel.enabled = true;
                Elements.PlayerGuildLeaderboardFooter.enabled = false;
            }
        }

        // The list must refresh its layout after rows are pushed before the scroll position is
        // reset.
        Elements.LeaderboardList.refreshRect();

        //To get the scrollbar to display the top of the list
        Elements.LeaderboardList.setScrollPosition(Vector2.zero);
        // Signals the fill only while the show waiter is pending, so button-driven rebuilds do not
        // touch it.
        if (_leaderboardAndRewardsWaiter.IsWaiting())
        {
            PopulateLeaderboardComplete();
        }
    }

    /// <summary>
    /// Fills the footer row for the player's own entry from the board that matches the mode; only
    /// guild mode shows the guild icon.
    /// </summary>
    private void SetupPlayerGuildLeaderboardFooter()
    {
        if (_leaderboardState == LEADERBOARD_STATE.GUILDS)
        {
            Elements.PlayerGuildEventRankLabel.label.text = _domain.GuildLeaderboard.PlayerRank.ToString();
            Elements.PlayerGuildBannersLabel.label.text = _domain.GuildLeaderboard.PlayerBanners.ToString();
            Elements.PlayerGuildIcon.enabled = true;
            // Each guild-mode call adds another handle to _textureHandles, and all of them are
            // released together in Clean.
            ResourceCacheUtil.LoadTextureIntoIGUIImage(
                        _domain.GuildIconList.GetIconAtIndex(_guildData.Icon),
                        Elements.PlayerGuildIcon,
                        _textureHandles);
            Elements.PlayerGuildNameLabel.label.text = _domain.GuildLeaderboard.PlayerName;
        }

        else
        {
            Elements.PlayerGuildEventRankLabel.label.text = _domain.GuildMemberLeaderboard.PlayerRank.ToString();
            Elements.PlayerGuildBannersLabel.label.text = _domain.GuildMemberLeaderboard.PlayerBanners.ToString();
            Elements.PlayerGuildIcon.enabled = false;
            Elements.PlayerGuildNameLabel.label.text = _domain.GuildMemberLeaderboard.PlayerName;
        }
    }

    /// <summary>
    /// Builds one reward row per rank award of the shown event, in list order; the index i is
    /// passed to each row.
    /// </summary>
    private void PopulateRewardsList()
    {
        //Clean up old rewards entries if they were there before
        CleanRewardsListItems();

        if (_displayedGameEventDO != null)
        {
            for (int i = 0; i < _displayedGameEventDO.GuildRankAwards.Count; i++)
            {
                GameEventRankAwardDO rankAward = _displayedGameEventDO.GuildRankAwards[i];
                GameObject smartElement = _guildRewardsSmartObjectPool.GetElement();
                GuildEventRankRewardsSmartElements smartElements = SmartObjectUtil.PushListItemWithAllocatedElement<
                    GuildEventRankRewardsSmartElements>(Elements.RewardList, smartElement);
                smartElements.gameObject.SetChildrenActive(true);
                _guildRewardsElementsToClean.Add(smartElement);

                //Setup rank string if it's a range or a single rank
                string rankString;
                // The last tier is open-ended when its LowestRank is at or above the threshold;
                // for example, a HighestRank of 99 shows "100+".
                if (i == _displayedGameEventDO.GuildRankAwards.Count - 1 && rankAward.LowestRank >= 10000000)
                {
                    rankString = string.Format(GUILD_WAR_REWARDS_FINAL_RANK_STRING, rankAward.HighestRank + 1);
                }
                else
                {
                    rankString = GenerateRankString(rankAward.LowestRank, rankAward.HighestRank);
                }

                // The row wait is registered before Initialize, so a row that finishes inside
                // Initialize still matches a pending wait.
                _leaderboardAndRewardsWaiter.Wait(RewardSmartElementCallback);
                smartElements.Initialize(
                    i,
                    rankString,
                    rankAward,
                    RewardSmartElementCallback
                );
            }
        }

        Elements.RewardList.refreshRect();

        //To get the scrollbar to display the top of the list
        Elements.RewardList.setScrollPosition(Vector2.zero);
        // Signalled even when no event is shown, after every row's wait has been registered.
        _leaderboardAndRewardsWaiter.Called(PopulateRewardsComplete);
    }

    /// <summary>
    /// Ranks are zero-based, and highestRank is the better placing. For example, 0 and 0 give the
    /// localized single rank 1, while a highestRank of 3 and a lowestRank of 9 give "4 - 10".
    /// </summary>
    private string GenerateRankString(int lowestRank, int highestRank)
    {
        if (lowestRank == highestRank)
        {
            return _localizationManager.LocalizeAndFormat(GUILD_WAR_REWARDS_SINGLE_RANK_STRING, highestRank + 1);
        }
        else
        {
            return string.Format(GUILD_WAR_REWARDS_SINGLE_RANK_RANGE_STRING, (highestRank + 1), (lowestRank + 1)); //we format it this way is due to forward language translation reasons
        }
    }

    /// <summary>
    /// Each reward row invokes this when its setup is done, clearing the wait added for it in
    /// PopulateRewardsList.
    /// </summary>
    private void RewardSmartElementCallback()
    {
        _leaderboardAndRewardsWaiter.Called(RewardSmartElementCallback);
    }

    /// <summary>
    /// Returns all rows to their pools, resets both pools, empties both lists and releases every
    /// loaded texture; it relies on both pools having been created during load.
    /// </summary>
    public void Clean()
    {
        CleanLeaderboardListItems();
        CleanRewardsListItems();
        _guildLeaderboardSmartObjectPool.Reset();
        _guildRewardsSmartObjectPool.Reset();
        Elements.LeaderboardList.removeAll();
        Elements.RewardList.removeAll();

        foreach (ResourceHandle handle in _textureHandles)
        {
            handle.Release();
        }

        _textureHandles.Clear();
    }

    /// <summary>
    /// Each row is detached from the list and shut down before it goes back to the pool.
    /// </summary>
    public void CleanLeaderboardListItems()
    {
        foreach (GameObject elementGameObject in _guildLeaderboardElementsToClean)
        {
            GuildLeaderboardSmartElements element = elementGameObject.GetComponent<GuildLeaderboardSmartElements>();
            element.gameObject.transform.parent = null;
            element.Shutdown();
            _guildLeaderboardSmartObjectPool.CleanElement(elementGameObject, false);
        }
        _guildLeaderboardElementsToClean.Clear();
    }

    public void CleanRewardsListItems()
    {
        foreach (GameObject elementGameObject in _guildRewardsElementsToClean)
        {
            GuildEventRankRewardsSmartElements element = elementGameObject.GetComponent<GuildEventRankRewardsSmartElements>();
            element.gameObject.transform.parent = null;
            element.Shutdown();
            _guildRewardsSmartObjectPool.CleanElement(elementGameObject, false);
        }
        _guildRewardsElementsToClean.Clear();
    }

    /// <summary>
    /// Stores the state and sets label and button visibility for it; every state except NO_EVENT
    /// reads _displayedGameEventDO through SetupMinimumBannerLabel, which is non-null in those
    /// states.
    /// </summary>
    private void ChangeDisplayState(DISPLAY_STATE newDisplayState)
    {
        _displayState = newDisplayState;

        switch (newDisplayState)
        {
            case DISPLAY_STATE.NEXT_EVENT:
                SetupNextEventAnnouncement();
                SetupMinimumBannerLabel();
                Elements.ClaimButton.enabled = false;
                Elements.PreviousResultsLabel.enabled = false;
                break;

            case DISPLAY_STATE.CURRENT_EVENT:
                Elements.OnslaughtStatusMessage.label.text = _localizationManager.Localize(GUILD_WAR_GUILD_EVENT_RUNNING_NOW_STRING);
                // The time shown is how long remains until the current event ends, measured
                // against server-adjusted time.
                Elements.OnslaughtEventName.label.text = string.Format(EVENT_STRING_FORMAT, _localizationManager.Localize(_currentGuildEvent.TitleKey), TimeUtil.RelativeTimeString(_currentGuildEvent.EndTime - _domain.DeviceInfo.ServerAdjustedCurrentTime));
                Elements.OnslaughtButton.enabled = true;
                SetupMinimumBannerLabel();
                Elements.ClaimButton.enabled = false;
                Elements.PreviousResultsLabel.enabled = false;
                break;

            case DISPLAY_STATE.PREVIOUS_EVENT:
                // A previous event still announces the next one when it exists; otherwise the
                // announcement area and the event button are hidden.
                if (_nextGuildEvent == null)
                {
                    Elements.OnslaughtStatusMessage.enabled = false;
                    Elements.OnslaughtEventName.enabled = false;
                    Elements.OnslaughtButton.enabled = false;
                }
                else
                {
                    SetupNextEventAnnouncement();
                }

                Elements.MinimumBannersLabel.enabled = false;
                Elements.PreviousResultsLabel.enabled = true;

                // Claim is offered only when the previous event has a guild rank award available;
                // otherwise the minimum banner hint is shown.
                if (_previousGuildEvent.IsGuildRankAwardAvailable)
                {
                    Elements.MinimumBannersLabel.enabled = false;
                    Elements.ClaimButton.enabled = true;
                }
                else
                {
                    SetupMinimumBannerLabel();
                    Elements.ClaimButton.enabled = false;
                }
                break;

            case DISPLAY_STATE.NO_EVENT:
                if (_nextGuildEvent == null)
                {
                    Elements.OnslaughtStatusMessage.enabled = false;
                    Elements.OnslaughtEventName.enabled = false;
                    Elements.OnslaughtButton.enabled = false;
                }
                else
                {
                    SetupNextEventAnnouncement();
                }

                Elements.ClaimButton.enabled = false;
                Elements.MinimumBannersLabel.enabled = false;
                Elements.PreviousResultsLabel.enabled = false;
                break;
        }
    }

    /// <summary>
    /// Shows the time until the next event starts; the event button stays disabled because the
    /// event is not running yet.
    /// </summary>
    private void SetupNextEventAnnouncement()
    {
        Elements.OnslaughtStatusMessage.enabled = true;
        Elements.OnslaughtStatusMessage.label.text = _localizationManager.Localize(GUILD_WAR_NEXT_GUILD_EVENT_STRING);
        Elements.OnslaughtEventName.enabled = true;
        Elements.OnslaughtEventName.label.text = string.Format(EVENT_STRING_FORMAT, _localizationManager.Localize(_nextGuildEvent.TitleKey), TimeUtil.RelativeTimeString(_nextGuildEvent.StartTime - _domain.DeviceInfo.ServerAdjustedCurrentTime));
        Elements.OnslaughtButton.enabled = false;
    }

    /// <summary>
    /// The help text is hidden and the list is shown again first, so changing mode also leaves help
    /// view. Each mode shows its own active button and the other mode's inactive button, which is
    /// the clickable one.
    /// </summary>
    private void ChangeLeaderboardState(LEADERBOARD_STATE newLeaderboardState)
    {
        _leaderboardState = newLeaderboardState;

        //First reset these things
        Elements.LeaderboardHelpLabel.enabled = false;
        Elements.LeaderboardList.enabled = true;

        switch (newLeaderboardState)
        {
            case LEADERBOARD_STATE.GUILDS:
                Elements.LeaderboardTitle.label.text = _localizationManager.Localize(GUILD_WAR_LEADERBOARD_TITLE_STRING);
                Elements.GuildModeInactiveButton.enabled = false;
                Elements.GuildModeActiveButton.enabled = true;
                Elements.MemberModeInactiveButton.enabled = true;
                Elements.MemberModeActiveButton.enabled = false;
                break;

            case LEADERBOARD_STATE.MEMBERS:
                Elements.LeaderboardTitle.label.text = _localizationManager.Localize(GUILD_WAR_MY_GUILD_LEADERBOARD_TITLE_STRING);
                Elements.GuildModeInactiveButton.enabled = true;
                Elements.GuildModeActiveButton.enabled = false;
                Elements.MemberModeInactiveButton.enabled = false;
                Elements.MemberModeActiveButton.enabled = true;
                break;
        }
    }

    /// <summary>
    /// The hint is shown only for a positive minimum, with the number formatted into the localized
    /// text.
    /// </summary>
    private void SetupMinimumBannerLabel()
    {
        if (_displayedGameEventDO.GuildEventMinimumBanners > 0)
        {
            Elements.MinimumBannersLabel.enabled = true;
            Elements.MinimumBannersLabel.label.text = _localizationManager.LocalizeAndFormat(GUILD_WAR_MINIMUM_BANNERS_STRING, _displayedGameEventDO.GuildEventMinimumBanners.ToString());
        }
        else
        {
            Elements.MinimumBannersLabel.enabled = false;
        }
    }

    #region Callbacks
    /// <summary>
    /// Plays the close sound, then destroys the view.
    /// </summary>
    void OnClose(iGUI.iGUIElement caller)
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();
        Destroy();
    }

    void OnApplications(iGUI.iGUIElement caller)
    {
        // The key is passed with a null value; the home popup receives it in its settings.
        var settings = new Hashtable();
        settings.Add("go-to-applications", null);
        //Show a Applications Popup
        UIC.ShowView<GuildHomePopupView>(settings);
        //Exit this popup view
        OnClose(null);
    }

    void OnClaim(iGUI.iGUIElement caller)
    {
        // Opens the leaderboard popup behind a darkened busy overlay, then closes this popup.
        UIC.ShowView<LeaderboardPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.darkenedScreen);
        OnClose(null);
    }

    void OnGoToOnslaughtEvent(iGUI.iGUIElement caller)
    {
        // Enters the main screen state with a request to open the named popup there, then closes
        // this popup.
        _stateController.EnterState<MainScreenState>(new Hashtable() { { "initMainScreenPopup", "PVPEventInfoPopupView" } }, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
        OnClose(null);
    }

    /// <summary>
    /// Switching mode only rebuilds from data already in the domain; no new request is made.
    /// </summary>
    void OnGuildMode(iGUI.iGUIElement caller)
    {
        ChangeLeaderboardState(LEADERBOARD_STATE.GUILDS);
        PopulateLeaderboardList();
    }

    void OnMemberMode(iGUI.iGUIElement caller)
    {
        ChangeLeaderboardState(LEADERBOARD_STATE.MEMBERS);
        PopulateLeaderboardList();
    }

    /// <summary>
    /// Toggles help: if help is showing, reapplying the same mode hides it and the list is rebuilt;
    /// otherwise the list and the empty label are hidden behind the help text.
    /// </summary>
    void OnHelp(iGUI.iGUIElement caller)
    {
        bool enabled = Elements.LeaderboardHelpLabel.enabled;
        if (enabled)
        {
            ChangeLeaderboardState(_leaderboardState);
            PopulateLeaderboardList();
        }
        else
        {
            Elements.LeaderboardList.enabled = false;
            Elements.NoEntriesLabel.enabled = false;
            Elements.LeaderboardHelpLabel.enabled = true;
        }
    }
    #endregion

    /// <summary>
    /// Requests the first LEADERBOARD_RECORDS_TO_DISPLAY records for the shown event; Completed
    /// signals the show waiter whatever the outcome.
    /// </summary>
    private void GetGuildLeaderboard(Action successCallback)
    {
        string gameEventId = null;
        if (_displayedGameEventDO != null)
        {
            gameEventId = _displayedGameEventDO.Id;
        }
        else
        {
            this.LogError("GetGuildLeaderboard called when there is no current or previous guild event");
            return;
        }

        _getGuildLeaderboardService.Call(new ServiceActions
        {
            Succeeded = successCallback,
            Failed = new Action<string>(GetGuildLeaderboardFailed),
            Completed = () => GetGuildLeaderboardComplete()
        }, new Protos.LeaderboardRequest
        {
            EventId = gameEventId,
            Start = 0,
            Limit = LEADERBOARD_RECORDS_TO_DISPLAY
        });
    }

    /// <summary>
    /// After logging, the list is still built from existing domain data, so the leaderboard fill
    /// signal still reaches the waiter.
    /// </summary>
    private void GetGuildLeaderboardFailed(string error)
    {
        this.LogError(error);
        PopulateLeaderboardList();
    }


    /// <summary>
    /// Priority is current event, then a next event starting within the configured window, then the
    /// previous event, then none. For example, if the next event starts 5 units from now and the
    /// config value is 10, NEXT_EVENT wins even when a previous event exists; at 15 it falls
    /// through to PREVIOUS_EVENT if there is one.
    /// </summary>
    private void CheckForGuildEvents()
    {
        _domain.GameEvents.GetGuildEvents(out _previousGuildEvent, out _currentGuildEvent, out _nextGuildEvent);

        if (_currentGuildEvent != null)
        {
            _displayState = DISPLAY_STATE.CURRENT_EVENT;
        }
        else if (_nextGuildEvent != null && _nextGuildEvent.StartTime - _domain.DeviceInfo.ServerAdjustedCurrentTime < _config.GetClientOnslaughtScreenShowNextEventTime())
        {
            _displayState = DISPLAY_STATE.NEXT_EVENT;
        }
        else if (_previousGuildEvent != null)
        {
            _displayState = DISPLAY_STATE.PREVIOUS_EVENT;
        }
        else
        {
            _displayState = DISPLAY_STATE.NO_EVENT;
        }
    }

    /// <summary>
    /// Maps the display state to its event, returning null for NO_EVENT.
    /// </summary>
    private GameEventDO GetDisplayedGameEvent()
    {
        switch (_displayState)
        {
            case DISPLAY_STATE.CURRENT_EVENT:
                return _currentGuildEvent;

            case DISPLAY_STATE.NEXT_EVENT:
                return _nextGuildEvent;

            case DISPLAY_STATE.PREVIOUS_EVENT:
                return _previousGuildEvent;

            default:
                return null;
        }
    }

    /// <summary>
    /// Back closes the popup and reports true.
    /// </summary>
    public override bool OnBackPressed()
    {
        OnClose(null);
        return true;
    }
}
