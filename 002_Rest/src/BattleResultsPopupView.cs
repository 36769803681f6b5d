/*
 * Builds and runs the post-battle results popup: it reads the battle outcome from transition info,
 * loads one roster smart object per levelled unit plus a rate-reminder object, and gets a pooled
 * reward smart object for each reward tile. A Waiter holds the show callback until both the
 * resource load and the reward pool report ready, then prepares the rate/invite overlays, fills
 * title, rewards and roster, and sends telemetry. Reward tiles are recorded in a shared list that
 * is sorted and laid out in rows, then animated either at once or after an overlaid popup is
 * dismissed. Button handlers pick the next state from the battle mode, the victory flag and map
 * progress, and hide releases everything that was loaded or pooled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleResultsPopupView : PopupView
{
    /// <summary>
    /// Pool key for reward tile smart objects; every tile from GetRewardPrefab comes from this
    /// pool.
    /// </summary>
    private const string BATTLE_RESULTS_REWARD_SMART = "BattleResultsRewardSmart";
    /// <summary>
    /// Resource key requested once per levelled unit in UIC_Show; GetUnitPrefab indexes the loaded
    /// list by unit position, so the counts must match.
    /// </summary>
    private const string BATTLE_RESULTS_UNIT_SMART = "ui.BattleResultsUnitSmart";
    private const string BATTLE_RESULTS_REMINDER_SMART = "ui.RateReminderSmart";
    /// <summary>
    /// Aspect ratio handed to the rune reward tile's SetData, used only for rune icons.
    /// </summary>
    private const float RUNE_ASPECT_RATIO = 0.781f;

    /// <summary>
    /// Retry is offered only after a loss while the transition's RetryCount is below this, so at
    /// most three retries in a row.
    /// </summary>
    private const int RETRY_DUEL_LIMIT = 3;
    /// <summary>
    /// Reward tiles per row in the layout; also the divisor for row index and column position in
    /// SortAndPositionRewardsElements.
    /// </summary>
    private const int NUMBER_OF_REWARDS_PER_LINE = 3;
    private const int MAXIMUM_FIRST_REWARD_LINE_LENGTH = 3;
    /// <summary>
    /// Layout heights for a tile: the larger one when every reward fits on one row, the smaller one
    /// when two or more rows are needed.
    /// </summary>
    private const float REWARD_HEIGHT_FOR_SINGLE_ROW = 0.7f;
    private const float REWARD_HEIGHT_FOR_MULTIPLE_ROWS = 0.6f;
    /// <summary>
    /// With exactly two tiles on a row they sit at 0.25 and 0.75 of the row width, from these two
    /// constants.
    /// </summary>
    private const float HALFWAY_THROUGH_REWARD_LIST_VIEW = 0.5f;
    private const float QUARTERWAY_THROUGH_REWARD_LIST_VIEW = 0.25f;
    private const string XP_ICON = "tex.xp_nonumber";

    /// <summary>
    /// Rate reminder element pushed into the results container; null until
    /// PrepareRateMyAppAndSocialInvite allocates it and reset to null on hide.
    /// </summary>
    private RateReminderSmartElements rateMyAppDialog;
    
    /// <summary>
    /// Key under which the previous state stores the BattleTransitionInfo that UIC_LoadState reads.
    /// </summary>
    public static readonly string BATTLE_TRANSITION_INFO = "BATTLE_TRANSITION_INFO";

    /// <summary>
    /// Roster tiles pushed during PrepareResults; cleared on hide.
    /// </summary>
    private readonly List<BattleResultsUnitSmartElements> unitSmartObjects = new List<BattleResultsUnitSmartElements>();
    
    [Inject]
    private MissionsHelper             _missionsHelper           = null;
    [Inject]
    private InterstitialManager        _interstitialManager      = null;
    [Inject]
    private NexusTimeoutHelper         _nexusTimeoutHelper       = null;
    [Inject]
    private IPlatformSupportPlugin     _platformSupportPlugin    = null;
    [Inject]
    private SocialInviteTriggers       _socialInviteTriggers     = null;
    [Inject]
    private PrototypeSynergyService    _synergyProxy             = null;

    private IQuestMapDO                  _map;
    /// <summary>
    /// Mission ids taken from the battle system on show; consumed by UnlockAchievements, which
    /// nulls them so they unlock once.
    /// </summary>
    private List<string>                 _updatedMissionIds;
    private ResourceCollection           _resources;
    private SmartObjectPool              _rewardPool;
    /// <summary>
    /// Every GameObject taken from _rewardPool, so UIC_Hide can hand each back to the pool.
    /// </summary>
    private List<GameObject>             _loadedRewardSmartObjects = new List<GameObject>();
    /// <summary>
    /// Gate for the show callback: it finishes only after both SmartObjectsReady and
    /// ResourcesLoaded have been called.
    /// </summary>
    private Waiter                       _showWaiter               = new Waiter();
    /// <summary>
    /// Set by AddMessagesToHash when battle message textures are passed to the next state, so
    /// UIC_Hide leaves them loaded; reset on every hide.
    /// </summary>
    private bool                         _saveBattleTextures       = false;
    /// <summary>
    /// True while the ally confirmation dialog is open; back and home presses are ignored while it
    /// is set.
    /// </summary>
    private bool                         _showingAddAllyWindow     = false;

    /// <summary>
    /// XP split computed in PrepareResults; their sum drives the tally sound and the XP telemetry
    /// value, and both stay zero when XP did not change.
    /// </summary>
    private int                          _baseXpGain;
    private int                          _bonusXpGain;
    private BattleMode                   _currentMode;
    /// <summary>
    /// Reward tiles with their animation settings, sorted by _ordering before layout and reused by
    /// the animate and cycle calls.
    /// </summary>
    private List<BattleResultsPopupElements.RewardAnimationInfo>    _allRewardElements;
    /// <summary>
    /// When an overlay will show, the reward container stays disabled and animation waits for
    /// RateMyAppOrSocialInvitePopupDismissed; set before PrepareResults reads it.
    /// </summary>
    private bool                         _willShowOverlaidPopup;
    private BattleTransitionInfo         _battleTransitionInfo;
    private bool                         _isVictory;

    public override bool UseScrim { get { return false; } }
    
    private BattleResultsPopupElements Elements
    {
        // Typed view of the base element set; the cast holds only if the loaded prefab's elements
        // are BattleResultsPopupElements.
        get { return (BattleResultsPopupElements) _elements; }
    }

    //----------------------------------------------------------------------------------------------

    public override bool UIC_Initialize(UIC_Callback callback)
    {
        // Prefab must be set before the base initialize so the base loads this layout.
        SetPrefab("BattleResultsPopupV");
        return base.UIC_Initialize(callback);
    }

    //----------------------------------------------------------------------------------------------
    public override bool UIC_Destroy(UIC_Callback callback)
    {
        if (_allRewardElements != null)
        {
            // Stops reward cycling started by OnCurrencyRewardElementsFinishedAnimating; skipped
            // when results were never prepared.
            Elements.StopCyclingRewards(_allRewardElements);
        }

        // Restores top-bar settings this popup can change: premium currency is hidden for King of
        // the Hill events and navigation is turned off on the last nexus node.
        GlobalUi.Instance.Top.PremiumCurrencyVisible = true;
        GlobalUi.Instance.Top.AllowNavigationAwayByStaminaAndEnergyPopups = true;
        
        return base.UIC_Destroy(callback);
    }

	//----------------------------------------------------------------------------------------------
	public override bool UIC_LoadState(UIC_Callback callback) 
	{
		// Precondition: the transition info must hold a BattleTransitionInfo under this key, since
		// mode, map and outcome are read from it at once and almost every later method uses it.
		_battleTransitionInfo = GetTransitionInfoItem(BATTLE_TRANSITION_INFO) as BattleTransitionInfo;
		_currentMode = _battleTransitionInfo.BattleMode;
		_map = _battleTransitionInfo.Map;
        // Only WIN counts as victory; any other outcome is treated as a loss throughout.
        _isVictory = (_battleTransitionInfo.Outcome == Protos.Outcome.WIN);
		
		return base.UIC_LoadState(callback);
	}

    //----------------------------------------------------------------------------------------------
    // This should be moved to UIC_Show when the new camera system is in place
    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();
        
        // Each handler is wrapped by BlockInput; the ally button uses AsyncBlockInput because its
        // dialog unblocks input itself when answered.
        Elements.shopButton.clickUpCallback = BlockInput(HandleShopButtonClicked);
        Elements.AllyButton.clickUpCallback = AsyncBlockInput(AllyButtonClicked);
        Elements.retryBattleButton.clickUpCallback = BlockInput(HandleRetryBattleButtonClicked);
        Elements.newBattleButton.clickUpCallback = BlockInput(HandleNewBattleButtonClicked);
        Elements.pvpContinueButton.clickUpCallback = BlockInput(HandleReturnToEventClicked);
        Elements.heroesButton.clickUpCallback = BlockInput(HandleHeroesButtonClicked);
        
        Elements.pveContinueButton.clickUpCallback = BlockInput(HandlePveContinueButtonClicked);
        Elements.mapButton.clickUpCallback = BlockInput(HandlePVEMapButtonClicked);
        // this button doesn't exist in the inspector for pve and pvp, so needs a safety check, unlike the others
        if (Elements.NexusMapButton != null)
        {
            Elements.NexusMapButton.clickUpCallback = BlockInput(HandleMapButtonClicked);
        }
       
        Elements.TitleLabel.label.text = _localizationManager.Localize("BATTLERESULTS_TITLE");
        
        //can't click on these buttons for this view for last node of Nexus Map
        bool isOnLastNexusMapNode = NexusMapDO.IsOnLastNodeOfNexusMap(_battleTransitionInfo);
        // On the last nexus map node, shop, ally and heroes are disabled so the player goes
        // through the nexus completion flow instead.
        Elements.shopButton.enabled = !isOnLastNexusMapNode;
        Elements.AllyButton.enabled = !isOnLastNexusMapNode;
        Elements.heroesButton.enabled = !isOnLastNexusMapNode;

        
        // Map button choice by mode: PvP-style modes use the nexus map button (off on the last
        // nexus node), PVE_NEXUS disables both map buttons, and plain PVE uses the PVE map button.
        if(_currentMode != BattleMode.PVE_NEXUS && _currentMode != BattleMode.PVE)
        {
            //for PVP/KotH, use either of them
            if (Elements.NexusMapButton!= null)
            {
                Elements.NexusMapButton.enabled = !isOnLastNexusMapNode;
                
            }
            Elements.mapButton.enabled = false;
           
        }
        else if(_currentMode == BattleMode.PVE_NEXUS)
        {
            //for PVE_NEXUS, use nexus
            if (Elements.NexusMapButton != null)
            {
                Elements.NexusMapButton.enabled = false;
            }
            Elements.mapButton.enabled = false;
           
        }
        else
        {
            Elements.mapButton.enabled = !isOnLastNexusMapNode; //player may have completed last node (aka, the nexus) a long with a PVE battle
            //for PVE, use map
            if (Elements.NexusMapButton != null)
            {
                Elements.NexusMapButton.enabled = false;
            }

        }
        
        // Home is rerouted to OnHome while this popup is up; UIC_Hide restores the default action.
        GlobalUi.Instance.Top.Home = OnHome;

        GlobalUi.Instance.Top.AllowNavigationAwayByStaminaAndEnergyPopups = !isOnLastNexusMapNode;
    }

    //----------------------------------------------------------------------------------------------

    public override void UIC_OnFadeInComplete()
    {
        //set passive input mode to present the nexus finalization view when applicable
        GlobalUi.Instance.Top.SetPassiveInputMode(_battleTransitionInfo.BattleMode == BattleMode.PVE_NEXUS && (_battleTransitionInfo.Map.SelectedStep == _battleTransitionInfo.Map.NodeCount && _isVictory
            || !((NexusMapDO)_map).NexusEvent.CurrentlyActive));
        
        // Base fade-in completion runs after the passive mode is set.
        base.UIC_OnFadeInComplete();
    }

    //----------------------------------------------------------------------------------------------
    private void OnHome()
    {
        // A home press while the ally dialog is open is swallowed so the dialog's callbacks still
        // find this view.
        if (_showingAddAllyWindow)
        {
            return;
        }

        if (!NexusMapDO.IsOnLastNodeOfNexusMap(_battleTransitionInfo))
        {
            // Away from the last nexus node, home behaves normally.
            GlobalUi.Instance.Top.DefaultHomeAction();
        }
        else
        {
            //this will show the completion popup on top of the battle results popup...
            Hashtable data = new Hashtable();
            // On the last nexus node, home goes to the main screen and asks it to open the nexus
            // celebration popup for this map.
            data.Add("initMainScreenPopup", "NexusCelebrationPopup");
            data.Add("NexusMapDOKey", _battleTransitionInfo.Map);
            _stateController.EnterState<MainScreenState>(data, BusyOverlay.BusyOverlayMode.rotatingTips);
        }
    }
    
    /// <summary>
    /// Sends one event with the total XP gained, an event detail and the battle mode, then one
    /// event per awarded unit and per awarded rune carrying its definition id and the mode.
    /// </summary>
    private void HandleTelemetry()
    {
        string eventSpecificInformation = string.Empty;
        
        //if pvp event, then event is eventId
        
        if (_battleTransitionInfo.BattleMode == BattleMode.PVP_EVENT)
        {
            // PvP event battles report the event id; a null id is replaced by the fallback text.
            eventSpecificInformation = _battleTransitionInfo.PvpEvent.Id == null ? "No Event Specific Info" : _battleTransitionInfo.PvpEvent.Id;
        }
        //otherwise, event is map id
        else
        {
            // All other modes report the map id, or the fallback text when there is no map.
            eventSpecificInformation = _battleTransitionInfo.Map == null ? "No Event Specific Info" : _battleTransitionInfo.Map.Id;
        }
        // The reported XP is base plus rune bonus, so it is "0" when PrepareResults saw no XP
        // change.
        _synergyProxy.SendGameTelemetryEvent(
            70008,
            (SynergyTrackingEventKey) 15,
            (_baseXpGain + _bonusXpGain).ToString(),
            (SynergyTrackingEventKey) 15,
            eventSpecificInformation,
            (SynergyTrackingEventKey) 15,
            _battleTransitionInfo.BattleMode.ToString());
        
        // Unit and rune reward lists may be null, in which case nothing more is sent for them.
        if (_domain.BattleResult.UnitRewards != null)
        {
            foreach (var unitDO in _domain.BattleResult.UnitRewards)
            {
                _synergyProxy.SendGameTelemetryEvent(
                    2386,
                    (SynergyTrackingEventKey) 15,
                    unitDO.UnitDef.Id.ToString(),
                    (SynergyTrackingEventKey) 15,
                    _battleTransitionInfo.BattleMode.ToString(),
                    (SynergyTrackingEventKey) 14,
                    "Awarded");
            }
        }
        
        if (_domain.BattleResult.RuneRewards != null)
        {
            foreach (var runeDO in _domain.BattleResult.RuneRewards)
            {
                _synergyProxy.SendGameTelemetryEvent(
                    2386,
                    (SynergyTrackingEventKey) 15,
                    runeDO.RuneDef.Id.ToString(),
                    (SynergyTrackingEventKey) 15,
                    _battleTransitionInfo.BattleMode.ToString(),
                    (SynergyTrackingEventKey) 14,
                    "Awarded");
            }
        }
    }

    //----------------------------------------------------------------------------------------------
    public override bool UIC_Show(UIC_Callback callback)
    {
        // Both Wait steps must be called before OnFinished runs; the rate/invite step runs first
        // because it sets _willShowOverlaidPopup, which PrepareResults reads to decide whether to
        // animate rewards right away.
        _showWaiter
            .Wait(SmartObjectsReady)
            .Wait(ResourcesLoaded)
            .OnFinished(() =>
            {
                PrepareRateMyAppAndSocialInvite();
                PrepareResults(_currentMode);
                HandleTelemetry();
                // The caller's callback is invoked here, not passed to the base UIC_Show, so
                // showing completes only once both loads finish.
                callback(this, true);
            });

        // Top bar updates are enabled but currency animations are held so totals do not jump
        // before the reward tally plays.
        GlobalUi.Instance.Top.AutoUpdateOnDomainChange(true);
        GlobalUi.Instance.Top.EnableUpdateOnPlayerDomainChange(true);
        GlobalUi.Instance.Top.HoldPremiumCurrencyAnimation();
        GlobalUi.Instance.Top.HoldSoftCurrencyAnimation();

        if(_battleTransitionInfo.BattleScreen != null)
        {
            // The mission ids are taken and cleared on the battle system so they are handled only
            // by this popup.
            _updatedMissionIds = _battleTransitionInfo.BattleScreen._battleSystem.UpdatedMissonsIds;
            _battleTransitionInfo.BattleScreen._battleSystem.UpdatedMissonsIds = null;
        }

        // With BattleMode.NONE no resources or pool are requested, so neither waiter step is ever
        // called and the show callback above never fires.
        if(_currentMode != BattleMode.NONE)
        {
            List<string> itemKeys = new List<string>();

            // Count up how many rewards exist to know many rows to place into the list.
            int currencyRewardCount = GetTotalCurrencyRewardCount();
            // Distinct currency types from GetTotalCurrencyRewardCount, then one more for an XP
            // change, one for a PvP trophy change, and one per unit, rune and gear reward.
            int numberOfRewards = currencyRewardCount;

            numberOfRewards += (_domain.Leveling.PlayerXpPost == _domain.Leveling.PlayerXpPre) ? 0 : 1;
            numberOfRewards += (_currentMode == BattleMode.PVP || _currentMode == BattleMode.PVP_EVENT) &&
                _domain.BattleResult.TrophyDelta != 0 ? 1 : 0;

            numberOfRewards += _domain.BattleResult.UnitRewards == null ? 0 : _domain.BattleResult.UnitRewards.Count;
            numberOfRewards += _domain.BattleResult.RuneRewards == null ? 0 : _domain.BattleResult.RuneRewards.Count;
            numberOfRewards += _domain.BattleResult.GearRewards == null ? 0 : _domain.BattleResult.GearRewards.Count;

            // One unit smart object per levelled unit, in unit order, so GetUnitPrefab(i) finds
            // the object for unit i.
            for (int i = 0; i < _domain.Leveling.Units.Count; ++i)
            {
                itemKeys.Add(BATTLE_RESULTS_UNIT_SMART);
            }
           


            // The rate reminder object is always loaded, whether or not the dialog will show.
            itemKeys.Add(BATTLE_RESULTS_REMINDER_SMART);

            // Success stores the collection and reports ResourcesLoaded to the waiter; failure
            // logs and sends the player back to the main screen.
            ResourceCache.Instance.GetResources(itemKeys, (resCollection, payload) =>
            {
                _resources = resCollection;
                ResourcesLoaded();
            },
            null,
            (resError, payload) =>
            {
                this.LogError("Could not load smart objects for RunesScreenView!");
                Injector.Instance.Get<StateController>().EnterState<MainScreenState>();
            });


            SmartObjectPool.GetOrCreateSmartObjectPool(BATTLE_RESULTS_REWARD_SMART, pool =>
            {
                // The list is reset when the pool is ready, so GetRewardPrefab records only
                // objects taken from this pool.
                _loadedRewardSmartObjects = new List<GameObject>();
                _rewardPool = pool;

                SmartObjectsReady();
            });
            


           
        }

        // Starts a camera transition toward the matchmaking screen's camera setup.
        CameraTransitionManager.Instance.BeginTransition("PVPMatchmakingScreenView", Camera.main, null, null);

        Enabled = true;
        Elements.pveContinueButton.passive = false;
        // Ally requests are offered only when the battle result allows one.
        Elements.AllyButton.enabled = _domain.BattleResult.CanRequestAlly;
        // Example: a loss with RetryCount 2 keeps retry enabled; with RetryCount 3, or after any
        // win, it is disabled.
        Elements.retryBattleButton.enabled = !_isVictory && _battleTransitionInfo.RetryCount < RETRY_DUEL_LIMIT;

        // A loss offer interstitial is shown only when the result names one.
        if (!string.IsNullOrEmpty(_domain.BattleResult.LossOfferInterstitialId))
        {
            _interstitialManager.ShowInterstitial(_domain.BattleResult.LossOfferInterstitialId);
        }

        // Unlocks achievements for the mission ids taken above; UIC_Hide calls this again, which
        // does nothing once the ids are cleared.
        UnlockAchievements();

        return base.UIC_Show(null);
    }

    private void SmartObjectsReady()
    {
        // Marks this step done on the waiter; the method itself is the key passed to Wait.
        _showWaiter.Called(SmartObjectsReady);
    }

    private void ResourcesLoaded()
    {
        // Marks this step done on the waiter; the method itself is the key passed to Wait.
        _showWaiter.Called(ResourcesLoaded);
    }

    /// <summary>
    /// Decides whether the rate-app dialog or the social invite popup overlays the results and
    /// records that choice in _willShowOverlaidPopup.
    /// </summary>
    private void PrepareRateMyAppAndSocialInvite()
    {
        // While an FTUE overrides input no overlay is prepared, and _willShowOverlaidPopup keeps
        // its previous value.
        if (FTUEManager.Instance.IsFtueOverridingInput())
        {
            return;
        }

        bool willShowAppRateDialog = false;

        // The reminder is allocated only once per show; if it already exists,
        // willShowAppRateDialog stays false and it is hidden.
        if (rateMyAppDialog == null)
        {
            GameObject rateMyAppDialogObject = (GameObject) _resources.GetFirst(BATTLE_RESULTS_REMINDER_SMART).Get();
            rateMyAppDialogObject.SetActive(true);
            rateMyAppDialog = Elements.BattleResultsContainer.PushListItemWithAllocatedElement<RateReminderSmartElements>(rateMyAppDialogObject);

            // The dialog shows only when the server asks for a rating, the element agrees it
            // should show, and the platform has rate dialogs enabled.
            willShowAppRateDialog = _domain.BattleResult.RateThisApp && rateMyAppDialog.ShouldShowRateReminderMessage && _platformSupportPlugin.IsRateAppDialogEnabled();
        }

        if (willShowAppRateDialog)
        {
            if (rateMyAppDialog != null)
            {
                // Dismissing the dialog starts the reward animation and tally sound through
                // RateMyAppOrSocialInvitePopupDismissed.
                rateMyAppDialog.Show(RateMyAppOrSocialInvitePopupDismissed);
            }
        }
        else
        {
            if (rateMyAppDialog != null)
            {
                // The reminder stays in the container but hidden, so nothing overlays the rewards.
                rateMyAppDialog.Hide();
            }

            // This is here for the case where we are hiding the dialog. Otherwise, the callback RateMyAppOrSocialInvitePopupDismissed will make it play.
            PlayTallySoundEffect();
        }

        // Check if we should show the social invite friends popup
        bool willShowSocialInviteFriends = false;
        bool lastNodeOfNexusMap = NexusMapDO.IsOnLastNodeOfNexusMap(_battleTransitionInfo);
        // The invite popup is considered only when the rate dialog is not showing and this is not
        // the last nexus node, so at most one overlay shows.
        if (!willShowAppRateDialog && !lastNodeOfNexusMap)
        {
            willShowSocialInviteFriends = _socialInviteTriggers.IsValidToShowInviteCTA;
            if (willShowSocialInviteFriends)
            {
                Hashtable transitionInfo = new Hashtable();
                Action dismissCallback = RateMyAppOrSocialInvitePopupDismissed;
                // The invite popup receives the same dismiss callback, so rewards animate after
                // either overlay closes.
                transitionInfo.Add("DismissedCallbackAction", dismissCallback);
                UIC.ShowView<SocialInviteFriendsPopupView>(transitionInfo);
            }            
        }

        _willShowOverlaidPopup = willShowAppRateDialog || willShowSocialInviteFriends;
    }

    /// <summary>
    /// True only for King of the Hill events; false for battles with no PvP event.
    /// </summary>
    private bool CurrentPVPEventForcesReturnToLeaderboard()
    {
        if (_battleTransitionInfo.PvpEvent == null)
        {
            return false;
        }

        // King of the Hill swaps the retry/new battle buttons for a single return-to-event button.
        return _battleTransitionInfo.PvpEvent.GameEventType.Equals(GameEventDO.GameType.KING_OF_THE_HILL);
    }

    /// <summary>
    /// True only for King of the Hill events; those results get no trophy or banner tile.
    /// </summary>
    private bool CurrentPVPEventHidesTrophiesAndBanners()
    {
        if (_battleTransitionInfo.PvpEvent == null)
        {
            return false;
        }

        // Same test as CurrentPVPEventForcesReturnToLeaderboard; the two outcomes are driven by
        // separate methods.
        return _battleTransitionInfo.PvpEvent.GameEventType.Equals(GameEventDO.GameType.KING_OF_THE_HILL);
    }

    /// <summary>
    /// Fills the title, reward tiles, mode-specific buttons and roster from the battle result; must
    /// run after the reward pool and resources are ready, since it pulls tiles from both.
    /// </summary>
    private void PrepareResults(BattleMode battleMode)
    {
        List<CurrencyRewardDO> matches = _domain.BattleResult.Opponent.CurrencyRewards.FindAll(currencyRewardDO => currencyRewardDO.RewardReason == CurrencyRewardDO.RewardReasonCode.BATTLE_AWARD);

        // Recreated on every prepare; the sort, animation, cycling and destroy steps all use this
        // list.
        _allRewardElements = new List<BattleResultsPopupElements.RewardAnimationInfo>();

        #region Title
        if(battleMode == BattleMode.PVP || battleMode == BattleMode.PVP_EVENT)
        {
            // The opponent name for the title comes from the matchmaking entry picked by the
            // current opponent's index.
            OpponentsDO opp = _domain.Matchmaking.Opponents[_domain.CurrentPVPOpponent.MatchmakingOpponentsIndex];

            string battleResults;
            if(_isVictory)
            {
                Elements.battleResultsTitle.setLabelColor(Color.white);
                battleResults = string.Format(_localizationManager.Localize("BUTTON_BATTLERESULTS_WIN_FORMAT"), opp.Opponent.Name);
            }
            else
            {
                Elements.battleResultsTitle.setLabelColor(UIUtils.StyleRed);
                battleResults = string.Format(_localizationManager.Localize("BUTTON_BATTLERESULTS_LOSE_FORMAT"), opp.Opponent.Name);
            }

            // Deal with the max width between the buttons
            var titleLabelRect = Elements.battleResultsTitle.rect;
            var allyButtonRect = Elements.AllyButton.rect;

            // Worked example: title width 800, title right edge 20 past the ally button's right
            // edge, ally width 100; the available width is 800 - 40 = 760, and with the ally
            // button enabled 760 - (200 + 20) = 540.
            float closestButtonGap = titleLabelRect.xMax - allyButtonRect.xMax;
            float availWidth = titleLabelRect.width - (2.0f * closestButtonGap);


            // Exclude these buttons from the width
            if (Elements.AllyButton.enabled)
            {
                availWidth -= (2 * allyButtonRect.width) + closestButtonGap;
            }

            // Truncates the opponent title with an ellipsis when it is wider than the space
            // between the buttons.
            FitLabelText(Elements.battleResultsTitle, battleResults, (int)availWidth);


            // Special handling for PVP KOTH event (which doesn't really count as a "non event" battle mode)
            // They have completely different buttons/behaviors that need to function (the continue button, when win or lose, works like the event retry button)
            //  and they have various trophy banner interactions, so we're hiding those little widget bits and pieces on battle results.
            if (CurrentPVPEventForcesReturnToLeaderboard())
            {
                Elements.pvpContinueButton.label.text = _localizationManager.Localize("KOTH_BATTLE_RESULTS_CONTINUE_BUTTON");

                Elements.pvpButtonsReturnToEventContainer.setEnabled(true);
                Elements.pvpButtonsMatchmakeContainer.setEnabled(false);
               
            }
            else
            {
                Elements.retryBattleButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_RETRYDUEL");
                Elements.newBattleButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_NEWDUEL");

                Elements.pvpButtonsReturnToEventContainer.setEnabled(false);
                Elements.pvpButtonsMatchmakeContainer.setEnabled(true);
            }

            if (CurrentPVPEventHidesTrophiesAndBanners())
            {
                // KoTH purposefully doesn't award trophies ever

                GlobalUi.Instance.Top.PremiumCurrencyVisible = false;
                GlobalUi.Instance.Top.PVPProgressMode = GlobalTopUiView.PVPProgressDisplayMode.LeaderboardRank;

            }
            else
            {
                // Plain PvP shows a trophy tile and PvP events show a banner tile, only when the
                // delta is non-zero; the delta is animated rather than set as a fixed quantity.
                int trophyDelta = _domain.BattleResult.TrophyDelta;
                if (trophyDelta != 0)
                {
                    BattleResultsRewardSmartElements trophyReward = Elements.BattleResultsPopup_rewardsContainer.PushListItemWithAllocatedElement<BattleResultsRewardSmartElements>(GetRewardPrefab());
                    trophyReward.SetData(battleMode == BattleMode.PVP ? "tex.trophy" : "tex.ico_banner", 0, true);
                    trophyReward.Show();

                    _allRewardElements.Add(new BattleResultsPopupElements.RewardAnimationInfo()
                    {
                        _element = trophyReward,
                        _ordering = BattleResultsPopupElements.RewardAnimationInfoOrdering.TrophyOrBanner,
                        _animateBaseAmount = trophyDelta,
                    });
                }
            }
        }
        else
        {
            // PVE titles show victory or defeat; the new battle button reads Next or Retry, and
            // the retry button is relabelled as the map button.
            if(_isVictory)
            {
                Elements.battleResultsTitle.setLabelColor(Color.white);
                Elements.battleResultsTitle.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_VICTORY");
                Elements.newBattleButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_NEXT");
            }
            else
            {
                Elements.battleResultsTitle.setLabelColor(UIUtils.StyleRed);
                Elements.battleResultsTitle.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_DEFEATED");
                Elements.newBattleButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_RETRY");
            }

            Elements.retryBattleButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_MAP");
        }
        #endregion

        #region Xp
        // An XP tile appears only when player XP changed in this battle.
        if (_domain.Leveling.PlayerXpPost != _domain.Leveling.PlayerXpPre)
        {
            // Example: pre 100, post 160, rune bonus 10, banner bonus 5 gives base 45 and bonus
            // 10; the banner bonus is left out of both.
            _baseXpGain = _domain.Leveling.PlayerXpPost - _domain.Leveling.PlayerXpPre - _domain.BattleResult.XpRuneBonus - _domain.BattleResult.XpBannerAwardBonus;
            _bonusXpGain = _domain.BattleResult.XpRuneBonus;
            
            BattleResultsRewardSmartElements xpReward = Elements.BattleResultsPopup_rewardsContainer.PushListItemWithAllocatedElement<BattleResultsRewardSmartElements>(GetRewardPrefab());
            // The prefix only renames the GameObject; display order comes from _ordering, sorted
            // in SortAndPositionRewardsElements.
            xpReward.gameObject.name = "3-" + xpReward.gameObject.name;

            xpReward.SetData(XP_ICON, 0, true);
            xpReward.Show();
            
            _allRewardElements.Add(new BattleResultsPopupElements.RewardAnimationInfo()
            {
                _element = xpReward,
                _animateBaseAmount = _baseXpGain,
                _animateBonusAmount = _bonusXpGain,
            });
        }
        #endregion

        #region Rewards
        int totalSoftCurrAwardFromBattle = 0;
        int totalSoftCurrBonusFromRunes = 0;
        var itemsWithDisplayData = new List<BattleResultsRewardSmartElements.InventoryAwardDisplayData>();
        var packVouchersWithDisplayData = new List<BattleResultsRewardSmartElements.InventoryAwardDisplayData>();
        // Gold is summed into one tile below; other known currencies get one tile per reward
        // entry; unknown type ids are matched against nexus keys, then pack vouchers, and
        // otherwise skipped with a warning.
        foreach (CurrencyRewardDO awardedCurrency in _domain.BattleResult.Opponent.CurrencyRewards)
        {
            if (awardedCurrency.CurrencyType == (int)CurrencyEnum.Gold)
            {
                // Battle, challenge and grind gold form the base amount; rune bonus gold forms the
                // bonus amount; gold with any other reason is not counted.
                if (awardedCurrency.RewardReason == CurrencyRewardDO.RewardReasonCode.BATTLE_AWARD ||
                        awardedCurrency.RewardReason == CurrencyRewardDO.RewardReasonCode.CHALLENGE_AWARD ||
                        awardedCurrency.RewardReason == CurrencyRewardDO.RewardReasonCode.GRIND_AWARD)
                {
                    totalSoftCurrAwardFromBattle += awardedCurrency.Quantity;
                }
                else if (awardedCurrency.RewardReason == CurrencyRewardDO.RewardReasonCode.RUNE_BONUS)
                {
                    totalSoftCurrBonusFromRunes += awardedCurrency.Quantity;
                }
            }
            else if (Enum.IsDefined(typeof(CurrencyEnum), awardedCurrency.CurrencyType))
            {
                BattleResultsRewardSmartElements awardedCurrencyReward = Elements.BattleResultsPopup_rewardsContainer.PushListItemWithAllocatedElement<BattleResultsRewardSmartElements>(GetRewardPrefab());
                awardedCurrencyReward.gameObject.name = "1-" + awardedCurrencyReward.gameObject.name;

                awardedCurrencyReward.SetData(CurrencyEnumHelper.GetIconFromInventoryId(awardedCurrency.CurrencyType,true), awardedCurrency.Quantity, false);
                awardedCurrencyReward.Show();
                
                // Gems are marked cool and premium, revive potions soft, and every other defined
                // currency uses the Other ordering with default settings.
                if (awardedCurrency.CurrencyType == (int)CurrencyEnum.Gems)
                {
                    _allRewardElements.Add(new BattleResultsPopupElements.RewardAnimationInfo()
                    {
                        _element = awardedCurrencyReward,
                        _coolness = BattleResultsPopupElements.RewardCoolness.COOL,
                        _currencyType = BattleResultsPopupElements.RewardCurrency.PREMIUM,
                        _ordering = BattleResultsPopupElements.RewardAnimationInfoOrdering.Gem
                    });
                }
                else if (awardedCurrency.CurrencyType == (int)CurrencyEnum.Revive_Potion)
                {
                    _allRewardElements.Add(new BattleResultsPopupElements.RewardAnimationInfo()
                    {
                        _element = awardedCurrencyReward,
                        _currencyType = BattleResultsPopupElements.RewardCurrency.SOFT,
                        _ordering = BattleResultsPopupElements.RewardAnimationInfoOrdering.Potion,
                    });
                }
                else
                {
                    _allRewardElements.Add(new BattleResultsPopupElements.RewardAnimationInfo()
                    {
                        _element = awardedCurrencyReward,
                        _ordering = BattleResultsPopupElements.RewardAnimationInfoOrdering.Other,
                    });
                }
            }
            else
            {
                // Type ids outside CurrencyEnum are tried as nexus key definitions first, which
                // carry an icon and a tint.
                NexusKeyDefinitionDO keyDef = _domain.NexusKeyDefinitions.GetKeyDefinition(awardedCurrency.CurrencyType);
                if (keyDef != null)
                {
                    itemsWithDisplayData.Add(new BattleResultsRewardSmartElements.InventoryAwardDisplayData
                    {
                        IconName = keyDef.SmallIcon,
                        Quantity = awardedCurrency.Quantity,
                        TintColor = keyDef.TintColor
                    });
                }
                else
                {
                    PackVoucherDefinitionDO packVoucherDef = _domain.PackVoucherDefinitions.GetVoucherDefinition(awardedCurrency.CurrencyType);
                    if (packVoucherDef != null)
                    {
                        packVouchersWithDisplayData.Add(new BattleResultsRewardSmartElements.InventoryAwardDisplayData
                        {
                            IconName = packVoucherDef.SmallIcon,
                            Quantity = awardedCurrency.Quantity
                        });
                    }
                    else
                    {
                        this.LogWarning("Skipping display of battle result award.  Inventory Item type = " + awardedCurrency.CurrencyType +
                            ", quantity = " + awardedCurrency.Quantity + ", reason = " + awardedCurrency.RewardReason);
                    }
                }
            }
        }

        // All awarded nexus keys share one tile, and all pack vouchers share another.
        if (itemsWithDisplayData.Count > 0)
        {
            BattleResultsRewardSmartElements keysElements = Elements.BattleResultsPopup_rewardsContainer.PushListItemWithAllocatedElement<BattleResultsRewardSmartElements>(GetRewardPrefab());
            keysElements.gameObject.name = "4-" + keysElements.gameObject.name;

            keysElements.SetData(itemsWithDisplayData);
            keysElements.Show();

            _allRewardElements.Add(new BattleResultsPopupElements.RewardAnimationInfo()
            {
                _element = keysElements,
                _ordering = BattleResultsPopupElements.RewardAnimationInfoOrdering.NexusKey
            });
        }

        if (packVouchersWithDisplayData.Count > 0)
        {
            BattleResultsRewardSmartElements packElements = Elements.BattleResultsPopup_rewardsContainer.PushListItemWithAllocatedElement<BattleResultsRewardSmartElements>(GetRewardPrefab());
            packElements.gameObject.name = "5-" + packElements.gameObject.name;

            packElements.SetData(packVouchersWithDisplayData);
            packElements.Show();

            _allRewardElements.Add(new BattleResultsPopupElements.RewardAnimationInfo()
            {
                _element = packElements,
                _ordering = BattleResultsPopupElements.RewardAnimationInfoOrdering.PackVoucher
            });
        }

        int totalCritRewardQuantity = 0;
        // Crit, opposing-faction and surviving-unit rewards are summed without checking their
        // currency type, and each sum is added to the gold bonus.
        foreach (CurrencyRewardDO critReward in _domain.BattleResult.Opponent.CritRewards.Values)
        {
            totalCritRewardQuantity += critReward.Quantity;
        }
        if (totalCritRewardQuantity > 0)
        {
            totalSoftCurrBonusFromRunes += totalCritRewardQuantity;
        }

        int totalWeakRewardQuantity = 0;
        foreach (CurrencyRewardDO weakReward in _domain.BattleResult.Opponent.OpposingFactionRewards.Values)
        {
            totalWeakRewardQuantity += weakReward.Quantity;
        }
        if (totalWeakRewardQuantity > 0)
        {
            totalSoftCurrBonusFromRunes += totalWeakRewardQuantity;
        }

        int totalSurviveRewardQuantity = 0;
        foreach (CurrencyRewardDO surviveReward in _domain.BattleResult.Opponent.SurvivingUnitRewards)
        {
            totalSurviveRewardQuantity += surviveReward.Quantity;
        }
        if (totalSurviveRewardQuantity > 0)
        {
            totalSoftCurrBonusFromRunes += totalSurviveRewardQuantity;
        }

        // The gold tile appears when either the base or the bonus is positive; both amounts are
        // animated rather than shown as a fixed quantity.
        if (totalSoftCurrAwardFromBattle > 0 || totalSoftCurrBonusFromRunes > 0)
        {
            BattleResultsRewardSmartElements goldReward = Elements.BattleResultsPopup_rewardsContainer.PushListItemWithAllocatedElement<BattleResultsRewardSmartElements>(GetRewardPrefab());
            goldReward.gameObject.name = "2-" + goldReward.gameObject.name;

            goldReward.SetData(CurrencyEnumHelper.GetIconFromEnum(CurrencyEnum.Gold), 0, true);
            goldReward.Show();
            
            _allRewardElements.Add(new BattleResultsPopupElements.RewardAnimationInfo()
            {
                _element = goldReward,
                _currencyType = BattleResultsPopupElements.RewardCurrency.SOFT,
                _ordering = BattleResultsPopupElements.RewardAnimationInfoOrdering.Gold,
                _animateBaseAmount = totalSoftCurrAwardFromBattle,
                _animateBonusAmount = totalSoftCurrBonusFromRunes,
            });
        }
        // Units, runes and gear each get one grouped tile with quantity 1 per item, marked
        // awesome; an empty non-null list adds no tile.
        if (_domain.BattleResult.UnitRewards != null)
        {
            var unitsWithDisplayData = new List<BattleResultsRewardSmartElements.InventoryAwardDisplayData>();
            foreach (var unitReward in _domain.BattleResult.UnitRewards)
            {
                unitsWithDisplayData.Add(new BattleResultsRewardSmartElements.InventoryAwardDisplayData
                {
                    IconName = unitReward.UnitDef.ThumbImage,
                    Quantity = 1,
                });
            }

            if (unitsWithDisplayData.Count > 0)
            {
                BattleResultsRewardSmartElements unitReward = Elements.BattleResultsPopup_rewardsContainer.PushListItemWithAllocatedElement<BattleResultsRewardSmartElements>(GetRewardPrefab());
                unitReward.gameObject.name = "1-" + unitReward.gameObject.name;

                unitReward.SetData(unitsWithDisplayData, true);
                unitReward.Show();

                _allRewardElements.Add(new BattleResultsPopupElements.RewardAnimationInfo()
                {
                    _element = unitReward,
                    _coolness = BattleResultsPopupElements.RewardCoolness.AWESOME,
                    _ordering = BattleResultsPopupElements.RewardAnimationInfoOrdering.Unit,
                });
            }
        }
        if (_domain.BattleResult.RuneRewards != null)
        {
            var runesWithDisplayData = new List<BattleResultsRewardSmartElements.InventoryAwardDisplayData>();
            foreach (var runeReward in _domain.BattleResult.RuneRewards)
            {
                runesWithDisplayData.Add(new BattleResultsRewardSmartElements.InventoryAwardDisplayData
                {
                    IconName = runeReward.Icon,
                    Quantity = 1,
                });
            }

            if (runesWithDisplayData.Count > 0)
            {
                BattleResultsRewardSmartElements runeReward = Elements.BattleResultsPopup_rewardsContainer.PushListItemWithAllocatedElement<BattleResultsRewardSmartElements>(GetRewardPrefab());
                runeReward.gameObject.name = "1-" + runeReward.gameObject.name;

                runeReward.SetData(runesWithDisplayData, true, RUNE_ASPECT_RATIO);
                runeReward.Show();

                _allRewardElements.Add(new BattleResultsPopupElements.RewardAnimationInfo()
                {
                    _element = runeReward,
                    _coolness = BattleResultsPopupElements.RewardCoolness.AWESOME,
                    _ordering = BattleResultsPopupElements.RewardAnimationInfoOrdering.Rune,
                });
            }
        }

        if (_domain.BattleResult.GearRewards != null)
        {
            var gearWithDisplayData = new List<BattleResultsRewardSmartElements.InventoryAwardDisplayData>();
            foreach (var gearReward in _domain.BattleResult.GearRewards)
            {
                gearWithDisplayData.Add(new BattleResultsRewardSmartElements.InventoryAwardDisplayData
                {
                    IconName = gearReward.Icon,
                    Quantity = 1,
                });
            }

            if (gearWithDisplayData.Count > 0)
            {
                BattleResultsRewardSmartElements gearReward = Elements.BattleResultsPopup_rewardsContainer.PushListItemWithAllocatedElement<BattleResultsRewardSmartElements>(GetRewardPrefab());
                gearReward.gameObject.name = "1-" + gearReward.gameObject.name;

                gearReward.SetData(gearWithDisplayData, true);
                gearReward.Show();

                _allRewardElements.Add(new BattleResultsPopupElements.RewardAnimationInfo()
                {
                    _element = gearReward,
                    _coolness = BattleResultsPopupElements.RewardCoolness.AWESOME,
                    _ordering = BattleResultsPopupElements.RewardAnimationInfoOrdering.Gear,
                });
            }
        }

        // Sorting and placement must happen before animation so the animated order matches the
        // on-screen order.
        SortAndPositionRewardsElements(_allRewardElements);

        if (!_willShowOverlaidPopup)
        {
            // Animation starts now only when no overlay covers the results; otherwise the
            // container stays disabled until the dismiss callback.
            Elements.AnimatedRewardCurrencyElements(_allRewardElements, OnCurrencyRewardElementsFinishedAnimating);
        }
        else
        {
            Elements.BattleResultsPopup_rewardsContainer.enabled = false;
        }

        #endregion
        
        if(battleMode == BattleMode.PVE || battleMode == BattleMode.PVE_NEXUS)
        {
            Elements.pveButtonsContainer.setEnabled(true);
            Elements.pvpButtonsContainer.setEnabled(false);

            // Nexus victory labels: before the final node the player goes to the next quest, on
            // the final node they claim rewards; a loss offers retry.
            if (battleMode == BattleMode.PVE_NEXUS)
            {
                if (_isVictory)
                {
                    if (_map.SelectedNode.Step < _map.NodeCount)
                    {
                        Elements.pveContinueButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_NEXTQUEST");
                    }
                    else
                    {
                        Elements.pveContinueButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_CLAIMREWARDS");
                    }
                }
                else
                {
                    Elements.pveContinueButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_RETRYQUEST");
                }
            }
            else
            {
                // Example with WinsToMaster 3: after the first win or the third win the label is
                // Next Quest, after the second it is Continue, and from the fourth on it is
                // Repeat.
                if (_isVictory && (_map.SelectedNode.Wins == 1 || _map.SelectedNode.Wins == _map.SelectedNode.WinsToMaster)
                    && _map.SelectedNode.Step <= _map.NodeCount)
                {
                    Elements.pveContinueButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_NEXTQUEST");
                }
                else if (_isVictory)
                {
                    if (_domain.PVEStatus.CurrentMap.SelectedNode.Wins > _domain.PVEStatus.CurrentMap.SelectedNode.WinsToMaster)
                    {
                        Elements.pveContinueButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_REPEATQUEST");
                    }
                    else
                    {
                        Elements.pveContinueButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_CONTINUEQUEST");
                    }
                }
                else
                {
                    Elements.pveContinueButton.label.text = _localizationManager.Localize("BUTTON_BATTLERESULTS_RETRYQUEST");
                }
            }
        }
        else
        {
            Elements.pveButtonsContainer.setEnabled(false);
            Elements.pvpButtonsContainer.setEnabled(true);
        }

        #region Build Roster
        int unitCount = _domain.Leveling.Units.Count;

        // A giant unit is set aside during the loop and pushed after all others so it sits at the
        // end of the roster.
        UnitLevelingDO bunkerUnit = null;
        int iBunkerIndex = 0;

        for (int i = 0; i < unitCount; ++i)
        {
            var unitData = _domain.Leveling.Units[i];
            // Assumes every levelled unit id is found in the roster, since its definition is read
            // at once.
            UnitDO curUnitInfo = _domain.Roster.GetUnitByUuid(unitData.id);


            if (curUnitInfo.UnitDef.Giant)
            {
                bunkerUnit = unitData;
                iBunkerIndex = i;
            }
            else
            {
                // The unit's own loop index picks its loaded smart object, keeping object and data
                // matched.
                BattleResultsUnitSmartElements unitElements = Elements.BattleResultsPopup_rosterContainer.PushListItemWithAllocatedElement<BattleResultsUnitSmartElements>(GetUnitPrefab(i));
                unitSmartObjects.Add(unitElements);
                unitElements.SetData(unitData);
            }
        }

        if (bunkerUnit != null)
        {
            BattleResultsUnitSmartElements unitElements = Elements.BattleResultsPopup_rosterContainer.PushListItemWithAllocatedElement<BattleResultsUnitSmartElements>(GetUnitPrefab(iBunkerIndex));
            unitSmartObjects.Add(unitElements);
            unitElements.SetData(bunkerUnit);
        }

        // Roster width is unit count times row height; for example 4 units with height 100 give
        // width 400. UIC_Update keeps this in sync.
        Elements.BattleResultsPopup_rosterContainer.setWidth(unitCount * Elements.BattleResultsPopup_rosterContainer.rect.height);
        Elements.BattleResultsContainer.refreshRect();
        #endregion
    }

    /// <summary>
    /// Sorts tiles by their ordering value, splits them into rows of up to three and sets each
    /// tile's normalized position and height in the layout.
    /// </summary>
    private void SortAndPositionRewardsElements(List<BattleResultsPopupElements.RewardAnimationInfo> rewardElements)
    {
        rewardElements.Sort(delegate(BattleResultsPopupElements.RewardAnimationInfo a, BattleResultsPopupElements.RewardAnimationInfo b)
        {
            return a.Ordering.CompareTo(b.Ordering);
        });

        // Figure out number of reward lines we will need 
        int maximumEntriesOnFirstLine = NUMBER_OF_REWARDS_PER_LINE;
        // Both limits are 3, so this test cannot pass and the first line always allows three
        // entries.
        if (rewardElements.Count > MAXIMUM_FIRST_REWARD_LINE_LENGTH && rewardElements.Count <= NUMBER_OF_REWARDS_PER_LINE)
        {
            maximumEntriesOnFirstLine = MAXIMUM_FIRST_REWARD_LINE_LENGTH;
        }

        // Examples: 5 tiles give (4 / 3) + 1 = 2 rows; 3 tiles give 1 row; 0 tiles give 1 row
        // whose entry count works out to 0, so nothing is placed.
        int numberOfRewardLines = ((rewardElements.Count - 1) / maximumEntriesOnFirstLine) + 1;
        float rewardElementHeight = (numberOfRewardLines == 1) ? REWARD_HEIGHT_FOR_SINGLE_ROW : REWARD_HEIGHT_FOR_MULTIPLE_ROWS;

        // Figure out the number of rewards on this row and how much dead space we'll need to insert
        for (int rewardLine = 0; rewardLine < numberOfRewardLines; rewardLine++)
        {
            int entriesOnCurrentLine = maximumEntriesOnFirstLine;
            int firstEntryOnLine = rewardLine * maximumEntriesOnFirstLine;
            // The last row may be partial; for 5 tiles the second row starts at index 3 and holds
            // 2 entries.
            if (firstEntryOnLine + entriesOnCurrentLine > rewardElements.Count)
            {
                entriesOnCurrentLine = rewardElements.Count - firstEntryOnLine;
            }

            // For the number of rewards on this line, set the position such that they are cenetered within their space
            for (int positionInLine = 0; positionInLine < entriesOnCurrentLine; positionInLine++)
            {
                int rewardIndex = firstEntryOnLine + positionInLine;
                BattleResultsPopupElements.RewardAnimationInfo reward = rewardElements[rewardIndex];

                // Setting position
                float linePosition = 0f;
                // A lone tile is centred; two tiles sit at 0.25 and 0.75; three use column 0, 1 or
                // 2 divided by 2, which is 0, 0.5 or 1.
                if (entriesOnCurrentLine == 1)
                {
                    linePosition = 0.5f;
                }
                else if (entriesOnCurrentLine == 2)
                {
                    linePosition = QUARTERWAY_THROUGH_REWARD_LIST_VIEW + (HALFWAY_THROUGH_REWARD_LIST_VIEW * positionInLine);
                }
                else
                {
                    // Rows of three always start at a multiple of three, so rewardIndex % 3 equals
                    // positionInLine here.
                    linePosition = (float)(rewardIndex % entriesOnCurrentLine) / (NUMBER_OF_REWARDS_PER_LINE - 1);
                }

                // X is mirrored, so the first sorted tile is on the right. Y is 0.5 for one row;
                // otherwise row index over (rows - 1.1), so with 2 rows, row 0 is at 0 and row 1
                // at about 1.11.
                Vector2 layoutElementPosition = new Vector2(1f - linePosition, (numberOfRewardLines == 1 ? 0.5f : (rewardIndex / NUMBER_OF_REWARDS_PER_LINE) / (numberOfRewardLines - 1.1f)));
                reward._element.battleResultsLayoutContainer.setPosition(layoutElementPosition);
                reward._element.battleResultsLayoutContainer.setHeight(rewardElementHeight);

                // Each tile's inner container is reset to the origin and that origin is saved as
                // the tile's original position.
                reward._originalPosition = Vector3.zero;
                reward._element.battleResultsRewardContainer.setPosition((Vector2)reward._originalPosition); 
            }
        }
    }

    /// <summary>
    /// Each frame, re-applies the roster width rule whenever the container's height or width has
    /// drifted from unit count times height.
    /// </summary>
    public override void UIC_Update()
    {
        int unitCount = _domain.Leveling.Units.Count;
        if (Elements.BattleResultsPopup_rosterContainer.rect.width != unitCount * Elements.BattleResultsPopup_rosterContainer.rect.height)
        {
            Elements.BattleResultsPopup_rosterContainer.setWidth(unitCount * Elements.BattleResultsPopup_rosterContainer.rect.height);
            Elements.BattleResultsContainer.refreshRect();
        }
    }
    
    /// <summary>
    /// Tears down the results: restores home, unlocks pending achievements, releases battle
    /// textures unless passed on, destroys the battle system and returns pooled and loaded objects.
    /// </summary>
    public override bool UIC_Hide(UIC_Callback callback)
	{
        GlobalUi.Instance.Top.Home = GlobalUi.Instance.Top.DefaultHomeAction;
        UnlockAchievements();

        // Textures are kept only when a retry or new battle handed them to the next state through
        // AddMessagesToHash; the flag is cleared for the next show.
        if (!_saveBattleTextures)
        {
            ReleaseBattleTextures();
        }

        _saveBattleTextures = false;

        // The world scene is reactivated only when a battle screen existed to destroy.
        if(_battleTransitionInfo.BattleScreen != null)
        {
            _battleTransitionInfo.BattleScreen.DestroyBattleSystem();
            WorldSceneSystem.Instance.SetWorldElementsActive(true);
            WorldSceneSystem.Instance.SetCurrentSceneActive(true);
        }
        else
        {
            this.LogWarning("BattleResultsPopupView Failed to DestroyBattleSystem");
        }

        if (_resources != null)
        {
            _resources.ReleaseAll();
            _resources = null;
        }

        if (_rewardPool != null)
        {
            // Every object taken by GetRewardPrefab is cleaned back into the pool before the pool
            // reference is dropped.
            foreach (var go in _loadedRewardSmartObjects)
            {
                _rewardPool.CleanElement(go);
            }
            _loadedRewardSmartObjects.Clear();
            _rewardPool = null;
        }
        

        rateMyAppDialog = null;
        _updatedMissionIds = null;
        unitSmartObjects.Clear();
        // Clears currency animations still pending in the elements so none run after hiding.
        Elements.ReleasePendingCurrencyAnimations();

		return base.UIC_Hide(callback);
	}

    //----------------------------------------------------------------------------------------------
    public override bool OnBackPressed()
    {
        // Back presses are always consumed; when visible, they close the ally flow guard, dismiss
        // the rate reminder as "later", or navigate by mode, in that order of priority.
        if (Visible)
        {
            if (_showingAddAllyWindow)
            {
                this.Log("Filtered back button since ally window was still loading");
            }
            else if (rateMyAppDialog != null && rateMyAppDialog.IsShown())
            {
                rateMyAppDialog.RateReminderButtonLaterClicked();
            }
            else if (_currentMode == BattleMode.PVE)
            {
                // Plain PVE goes to the PVE hub, passing the nexus expiry check first.
                HandleMapButtonClicked();
            }
            else if (_currentMode == BattleMode.PVE_NEXUS)
            {
                // PVE_NEXUS behaves like the continue button.
                HandlePveContinueButtonClicked();
            }
            else
            {
                _stateController.EnterState<MainScreenState>();
            }
        }

        return true;
    }
    
    //---------------------------------------------------------------------------------
    public override void SetPassiveInputMode(bool passive)
    {
        // Applies the same passive flag to every navigation button; the nexus map button exists
        // only in some layouts, hence the null check.
        Elements.shopButton.passive = passive; 
        Elements.AllyButton.passive = passive;
        Elements.retryBattleButton.passive = passive;
        Elements.newBattleButton.passive = passive;
        Elements.heroesButton.passive = passive;
        Elements.pveContinueButton.passive = passive;
        Elements.mapButton.passive = passive;
        if (Elements.NexusMapButton != null)
        {
            Elements.NexusMapButton.passive = passive;
        }
        
    }
    
    //---------------------------------------------------------------------------------
    private int GetTotalCurrencyRewardCount()
    {
        // Counts distinct currency type ids across the four reward sources; for example gold as a
        // battle award, gold as a crit bonus and gems give 2.
        List<int> awardedCurrencies = new List<int>();

        // Checking first one for all awards
        foreach (CurrencyRewardDO awardedCurrency in _domain.BattleResult.Opponent.CurrencyRewards)
        {
            if (!awardedCurrencies.Contains(awardedCurrency.CurrencyType))
            {
                awardedCurrencies.Add(awardedCurrency.CurrencyType);
            }
        }
        // Checking for crit bonus awards
        foreach (CurrencyRewardDO critAward in _domain.BattleResult.Opponent.CritRewards.Values)
        {
            if (!awardedCurrencies.Contains(critAward.CurrencyType))
            {
                awardedCurrencies.Add(critAward.CurrencyType);
            }
        }
        // Checking for opposing faction awards
        foreach (CurrencyRewardDO opposingFaction in _domain.BattleResult.Opponent.OpposingFactionRewards.Values)
        {
            if (!awardedCurrencies.Contains(opposingFaction.CurrencyType))
            {
                awardedCurrencies.Add(opposingFaction.CurrencyType);
            }
        }
        // Checking for surviving unit awards
        foreach (CurrencyRewardDO survivingUnit in _domain.BattleResult.Opponent.SurvivingUnitRewards)
        {
            if (!awardedCurrencies.Contains(survivingUnit.CurrencyType))
            {
                awardedCurrencies.Add(survivingUnit.CurrencyType);
            }
        }

        return awardedCurrencies.Count;
    }


    //----------------------------------------------------------------------------------------------    
    private void FitLabelText(iGUI.iGUILabel label, string fullTxt, int availWidth)
	{
		// Shrinks text to fit availWidth, measured with the label's GUIStyle.
		string txtToDisplay = fullTxt;
		
		GUIStyle curStyle = label.style;
		Vector2 size = curStyle.CalcSize(new GUIContent(fullTxt));
		if(size.x > availWidth)
		{
			// Example: "Hello" too wide becomes "Hello...", then the character just before the
			// dots is removed each pass: "Hell...", "Hel..." and so on until it fits or only "..."
			// remains.
			txtToDisplay = txtToDisplay + "...";
			
			while(txtToDisplay.Length > 3 && curStyle.CalcSize(new GUIContent(txtToDisplay)).x > availWidth)
			{
				txtToDisplay = txtToDisplay.Remove(txtToDisplay.Length-4, 1);
			}
		}
		
		label.label.text = txtToDisplay;
	}

    //----------------------------------------------------------------------------------------------
    
    public void RateMyAppOrSocialInvitePopupDismissed()
    {
        // Called when either overlay is dismissed: re-enables the reward container that
        // PrepareResults disabled, then starts the animation and tally sound.
        Elements.BattleResultsPopup_rewardsContainer.enabled = true;
        Elements.AnimatedRewardCurrencyElements(_allRewardElements, OnCurrencyRewardElementsFinishedAnimating);

        PlayTallySoundEffect();
    }

    private void OnCurrencyRewardElementsFinishedAnimating()
    {
        // Once the tally animation ends, tiles begin cycling; UIC_Destroy stops this.
        Elements.CycleRewards(_allRewardElements);
    }

    //----------------------------------------------------------------------------------------------
    private void PlayTallySoundEffect()
    {
        // Plays only when some XP was gained, choosing the win or loss tally by outcome.
        if ((_baseXpGain + _bonusXpGain) > 0)
        {
            if (_isVictory)
            {
                AudioPoolSystem.Instance.PlaySoundEffect(AudioPoolSystem.Instance.UITallyWin);
            }
            else
            {
                AudioPoolSystem.Instance.PlaySoundEffect(AudioPoolSystem.Instance.UITallyLoss);
            }
        }
    }

    //----------------------------------------------------------------------------------------------

	private void AllyButtonClicked(iGUI.iGUIElement caller = null)
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
        // Set before the dialog opens so back and home presses are ignored until either answer
        // clears it.
        _showingAddAllyWindow = true;
        _messageManager.ShowConfirmMessage(_localizationManager.Localize("ALLY_SEND_REQUEST_HEADER"),
                                           _localizationManager.Localize("ALLY_SEND_REQUEST_MESSAGE"),
                                           // Input stays blocked until the dialog is answered; a click outside it answers no.
                                           () => { _showingAddAllyWindow = false; UnblockInput(); AllyRequestConfirmed(); },
                                           () => { _showingAddAllyWindow = false; UnblockInput(); },
                                           "CONFIRM_DIALOG_YES",
                                           "CONFIRM_DIALOG_NO");
    }

	//----------------------------------------------------------------------------------------------
	public void AllyRequestConfirmed()
	{
		// The button is disabled before the request is sent, so it cannot be sent twice; the
		// target is the current PvP opponent.
		Elements.AllyButton.enabled = false;
		Services.RequestAlly(
            new ServiceActions(completed: () => {}, succeeded: AllyRequestSuccess, failed: AllyRequestFailed),
            new Protos.AllyChangeRequest { AllyId = _domain.CurrentPVPOpponent.PlayerId });
	}
	
	public void AllyRequestSuccess()
	{
        // On success, telemetry is sent and a confirmation message shows; its close callback does
        // nothing.
        AllyUtil.TriggerRequestAllianceTelemetry("pvp", "0");
		_messageManager.ShowMessage( _localizationManager.Localize("ALLY_REQUEST_SENT_TITLE_TEXT"),
			_localizationManager.Localize("ALLY_CODE_REQUEST_SENT_MESSAGE_TEXT"),
			AllyRequestConfirmationClosed, string.Empty, false, false);
	}

    /// <summary>
    /// Failure is ignored; the ally button stays disabled.
    /// </summary>
    public void AllyRequestFailed(string msg)
    {
    }
	
	public void AllyRequestConfirmationClosed()
	{
	}

    //--BUTTON HANDLERS-------------------------------------------------------------------------------------------
    public void HandleShopButtonClicked(iGUI.iGUIElement caller = null)
    {
        AudioPoolSystem.Instance.PlayUIBigButtonClick();
        // Runs the navigation only if no nexus expiry popup takes over; in that case the popup
        // receives the same action.
        IsExpiredNexusEventNotified(() =>
        {
            Hashtable transitionInfo = new Hashtable();
            transitionInfo.Add("initMainScreenPopup", typeof(StoreTabsPopupView).Name);
            if (_ftueManager.IsFtueScriptInPlay())
            {
                // During an FTUE script the store opens on the units tab.
                transitionInfo.Add("OpenTabKey", "UNITS");
            }
            _stateController.EnterState<MainScreenState>(transitionInfo);
        });
    }

    private void HandleHeroesButtonClicked(iGUI.iGUIElement caller = null)
    {
        AudioPoolSystem.Instance.PlayUIBigButtonClick();
        IsExpiredNexusEventNotified(() =>
        {
            _stateController.EnterState<EditFormationScreenState>();
        });
    }
    
    public void HandlePveContinueButtonClicked(iGUI.iGUIElement caller = null)
    {
        AudioPoolSystem.Instance.PlayUIButtonClick();

        // Made passive at once so a second press cannot trigger another state change.
        Elements.pveContinueButton.passive = true;

        int currentStep = _battleTransitionInfo.Map.SelectedStep;

        if (_currentMode == BattleMode.PVE)
        {
            // First win or exact mastery of a PVE node goes to the map screen; anything else goes
            // back to matchmaking for the same mode.
            if (_isVictory && (_domain.PVEStatus.CurrentMap.SelectedNode.Wins == 1 || _domain.PVEStatus.CurrentMap.SelectedNode.Wins == _domain.PVEStatus.CurrentMap.SelectedNode.WinsToMaster))
            {
                // Transition info is built before the step reset below, so it uses the step the
                // battle was played on.
                Hashtable transitionInfo = GetTransitionInfoForMapScreen();

                if (_domain.PVEStatus.CurrentMap.SelectedStep >= _domain.PVEStatus.CurrentMap.NodeCount)
                {
                    // At or past the last node the selected step wraps back to 1.
                    _domain.PVEStatus.CurrentMap.SelectedStep = 1;
                }

                _stateController.EnterState<BattleMapScreenState>(transitionInfo);
            }
            else
            {
                // The progress bar animates only on a win while the node is not yet past mastery;
                // steps are 1-based, hence the index minus one.
                bool animateProgressBar = _isVictory && !(_domain.PVEStatus.CurrentMap.GetNodeAtIndex(currentStep - 1).Wins > _domain.PVEStatus.CurrentMap.GetNodeAtIndex(currentStep - 1).WinsToMaster);
                var transitionInfo = new Hashtable() 
                {
                    { "shouldAnimateProgressBar", animateProgressBar },
                    { "battleMode", _currentMode },
                };
                _stateController.EnterState<BattleMatchmakingScreenState>(transitionInfo);
            }
        }
        else if (_currentMode == BattleMode.PVE_NEXUS)
        {
            //don't show this popup if this is the last node of the nexus event. (user might have just tapped the last node.)
            if ((_map.SelectedStep == _map.NodeCount && _isVictory) || !_nexusTimeoutHelper.ShowExpiredPopupIfNecessary(((NexusMapDO) _map).NexusEvent, _nexusTimeoutHelper.DefaultContinueCallback()))
            {
                    
                Hashtable transitionInfo = new Hashtable();

                if (_isVictory)
                {
                   
                    transitionInfo.Add(NexusScreenView.SELECTED_NEXUS_MAP, _battleTransitionInfo.Map);
                    
                    //no need to check here, since nexus screen view will do it all
                    //to animate progress, nexus smart object is told to show progress..

                    if (_map.SelectedNode.Step == _map.NodeCount )
                    {
                        // Tells the nexus screen the final node was completed.
                        transitionInfo.Add(NexusScreenView.FINAL_NODE_COMPLETED, true);
                    }
                    
                    _stateController.EnterState<NexusScreenState>(transitionInfo);

                }
                else
                {
                    // A nexus loss returns to matchmaking for the same map without a progress
                    // animation.
                    transitionInfo.Add("battleMode", _currentMode);
                    //"shouldAnimateProgressBar" not added since it was a lose. no progress made.
                    transitionInfo.Add("map", _battleTransitionInfo.Map);
                
                    _stateController.EnterState<BattleMatchmakingScreenState>(transitionInfo);

                }
            }
            
         
        }
    }

    /// <summary>
    /// Returns true when a nexus expiry popup was shown and given continueCallback; otherwise runs
    /// continueCallback directly and returns false.
    /// </summary>
    private bool IsExpiredNexusEventNotified(Action continueCallback)
    {
        // The expiry check applies only in PVE_NEXUS and is skipped after winning the final step.
        bool isOnLastNexusMapNode = _currentMode == BattleMode.PVE_NEXUS && (_map.SelectedStep != _map.NodeCount || !_isVictory);
        
        
        bool expirationEventNotified = false;
        if (isOnLastNexusMapNode)
        {
            expirationEventNotified = _nexusTimeoutHelper.ShowExpiredPopupIfNecessary(
                ((NexusMapDO) _map).NexusEvent,
                continueCallback);
        }

        if (!expirationEventNotified && continueCallback != null)
        {
            continueCallback();
        }

        return expirationEventNotified;
    }

    private Hashtable GetTransitionInfoForMapScreen()
    {
        Hashtable transitionInfo = new Hashtable();

        // First win or exact mastery moves the map start forward; otherwise the map opens at the
        // current map and step.
        if (_isVictory && (_domain.PVEStatus.CurrentMap.SelectedNode.Wins == 1 || _domain.PVEStatus.CurrentMap.SelectedNode.Wins == _domain.PVEStatus.CurrentMap.SelectedNode.WinsToMaster))
        {
            if (_domain.PVEStatus.CurrentMap.SelectedStep < _domain.PVEStatus.CurrentMap.NodeCount)
            {
                transitionInfo.Add(BattleMapScreenView.START_AT_MAP_ID_INFO_KEY, _domain.PVEStatus.CurrentMap.Id);
                // Example: step 3 of 5 opens at step 4 of the same map.
                transitionInfo.Add(BattleMapScreenView.START_AT_NODE_STEP_INFO_KEY, _domain.PVEStatus.CurrentMap.SelectedStep + 1);
            }
            else if (_domain.PVEStatus.CurrentMapStep < _domain.PVEStatus.MapStatuses.Count)
            {
                // After the last node, the map at CurrentMapStep opens at step 1 when the status
                // list reaches that far; otherwise the current step is kept.
                transitionInfo.Add(BattleMapScreenView.START_AT_MAP_ID_INFO_KEY, _domain.PVEStatus.MapStatuses[_domain.PVEStatus.CurrentMapStep].Id);
                transitionInfo.Add(BattleMapScreenView.START_AT_NODE_STEP_INFO_KEY, 1);
            }
            else
            {
                transitionInfo.Add(BattleMapScreenView.START_AT_MAP_ID_INFO_KEY, _domain.PVEStatus.CurrentMap.Id);
                transitionInfo.Add(BattleMapScreenView.START_AT_NODE_STEP_INFO_KEY, _domain.PVEStatus.CurrentMap.SelectedStep);
            }
        }
        else
        {
            transitionInfo.Add(BattleMapScreenView.START_AT_MAP_ID_INFO_KEY, _domain.PVEStatus.CurrentMap.Id);
            transitionInfo.Add(BattleMapScreenView.START_AT_NODE_STEP_INFO_KEY, _domain.PVEStatus.CurrentMap.SelectedStep);
        }

        return transitionInfo;
    }
    
    private void HandleMapButtonClicked(iGUI.iGUIElement caller = null)
    {
        AudioPoolSystem.Instance.PlayUIBigButtonClick();
        IsExpiredNexusEventNotified(() =>
        {
            var transitionInfo = new Hashtable();
            transitionInfo.Add("initMainScreenPopup", "SHOW_PVE_HUB_KEY");
            _stateController.EnterState<MainScreenState>(transitionInfo);
        });
    }
    
    private void HandlePVEMapButtonClicked(iGUI.iGUIElement caller = null)
    {
        AudioPoolSystem.Instance.PlayUIBigButtonClick();

        // Goes straight to the PVE map without the nexus expiry check.
        Hashtable transitionInfo = GetTransitionInfoForMapScreen();
        _stateController.EnterState<BattleMapScreenState>(transitionInfo);
    }
    
    private void HandleRetryBattleButtonClicked(iGUI.iGUIElement caller = null)
    {
        AudioPoolSystem.Instance.PlayUIButtonClick();

        // Without a mode the matchmaking state cannot be set up, so the click is only logged.
        if(_currentMode == BattleMode.NONE)
        {
            this.LogError("Battle results missing battle mode in transition data.");
            return;
        }

        var transitionInfo = new Hashtable() { { "battleMode", _currentMode } };

        if (_currentMode == BattleMode.PVP || _currentMode == BattleMode.PVP_EVENT)
        {
            transitionInfo.Add("opponentId", _domain.CurrentPVPOpponent.PlayerId);
            // Pre-increment stores the new count on the transition info as well; for example 2
            // becomes 3 and is passed on.
            transitionInfo.Add("retryCount", ++_battleTransitionInfo.RetryCount);
            transitionInfo.Add("current-game-event", _battleTransitionInfo.PvpEvent);
        }

        // Battle message textures travel with the retry, so UIC_Hide keeps them loaded.
        AddMessagesToHash(ref transitionInfo);
        _stateController.EnterState<BattleMatchmakingScreenState>(transitionInfo);
    }
    
    private void HandleNewBattleButtonClicked(iGUI.iGUIElement caller = null)
    {
        AudioPoolSystem.Instance.PlayUIButtonClick();

        // The PvP event may be null for non-event battles; it is passed as is.
        var transitionInfo = new Hashtable
        {
            { "current-game-event", _battleTransitionInfo.PvpEvent },
            { "battleMode", _currentMode }
        };
        AddMessagesToHash(ref transitionInfo);
        _stateController.EnterState<BattleMatchmakingScreenState>(transitionInfo);
    }

    private void HandleReturnToEventClicked(iGUI.iGUIElement caller = null)
    {
        // Returns to the main screen with the King of the Hill leaderboard open for this event.
        var transitionInfo = new Hashtable
        {
            { "current-game-event", _battleTransitionInfo.PvpEvent },
            { "initMainScreenPopup", typeof(KoTHLeaderboardView).Name }
        };

        _stateController.EnterState< MainScreenState> (transitionInfo);
    }

    private GameObject GetRewardPrefab()
    {
        // Each pooled object is recorded so UIC_Hide can return it; requires the pool callback to
        // have run.
        GameObject newReward = _rewardPool.GetElement();
        _loadedRewardSmartObjects.Add(newReward);

        BattleResultsRewardSmartElements component = newReward.GetComponent<BattleResultsRewardSmartElements>();
        if (component != null)
        {
            // The tile starts hidden before it is activated; callers call Show after SetData.
            component.Hide();
        }
        else
        {
            this.LogWarning("Not able to find an instance of BattleResultsRewardSmartElements on " + newReward.name);
        }
        newReward.SetActive(true);
        return newReward;
    }

    private GameObject GetUnitPrefab(int index)
    {
        // Takes the index-th loaded unit object; index must be below the number of levelled units
        // requested in UIC_Show.
        GameObject newReward = _resources.Get(BATTLE_RESULTS_UNIT_SMART)[index].Get() as GameObject;
        newReward.SetActive(true);
        return newReward;
    }

    private void AddMessagesToHash(ref Hashtable transitionInfo)
    {
        // Marks the battle message textures as handed on, so UIC_Hide does not release them.
        _saveBattleTextures = true;
        ResourceCollection _battleMessagesTextures = (ResourceCollection)GetTransitionInfoItem("BattleMessageTextures");
        transitionInfo.Add("BattleMessageTextures", _battleMessagesTextures);
    }

    private void ReleaseBattleTextures()
    {
        // Releases the battle message textures from this popup's transition info when present.
        ResourceCollection battleMesseageTextures = (ResourceCollection)GetTransitionInfoItem("BattleMessageTextures");
        if (battleMesseageTextures != null)
        {
            battleMesseageTextures.ReleaseAll();
            battleMesseageTextures = null;
        }
    }
    
    private void UnlockAchievements()
    {
        // Unlocks only when ids are pending, then clears them so later calls do nothing.
        if (_updatedMissionIds != null && _updatedMissionIds.Count > 0)
        {
            _missionsHelper.UnlockAchievementsForMissionIds(_updatedMissionIds);
            _updatedMissionIds = null;
        }
    }

    public override MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType)
	{
        // Maps FTUE highlight ids to the continue and shop buttons; any other id returns null.
        if (elementType == FtueHighlightedElements.BattleResultsPopup_NextQuestButton)
        {
            return Elements.pveContinueButton;
        }
        else if (elementType == FtueHighlightedElements.BattleResultsPopup_StoreButton)
        {
            return Elements.shopButton;
        }
        return null;
    }

    // Just one of the FTUE's is used here... the tutorialization one that helps players get to the store.
    // Next Quest/Continue Button for the nexus ftue also lives in here, but that couldn't use this system, but is maintained here as well.
    public override bool TriggerButtonEvent(FtueHighlightedElements elementType)
    {
        // Runs the matching button handler directly; always reports the event as handled.
        if (elementType == FtueHighlightedElements.BattleResultsPopup_NextQuestButton)
        {
            HandlePveContinueButtonClicked();
        }
        else if (elementType == FtueHighlightedElements.BattleResultsPopup_StoreButton)
        {
            HandleShopButtonClicked();
        }
        return true;
    }
}
