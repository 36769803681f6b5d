/*
 * Runs the allies popup, whose three tabs list current allies, list pending ally requests, and let
 * the player add allies by a typed numeric code, a Facebook invite, email or SMS. Loading has two
 * stages: UIC_LoadState fetches the ally list from the server, then UIC_LoadUIResources builds two
 * AllyListController instances and loads the incentive icon while a Waiter collects their
 * completion calls before reporting back. UIC_OnReadyToShow wires the buttons and the email and
 * SMS plugin listeners, UIC_Show picks the starting tab and fills the labels, and UpdateUI
 * repopulates both lists after each successful server change. Server calls go through Services and
 * injected services with ServiceActions callbacks, and many of them call UnblockInput when the
 * request completes. Fields carry state from a click to its later callback, such as the ally
 * awaiting removal, the chosen opponent id and the share type of the invite in progress.
 */
using Protos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class AllyPopupView : PopupView
{
    /// <summary>
    /// Resource name loaded together with ALLY_LIST_SMART by LoadPrefabs.
    /// </summary>
    public static readonly string ALLY_REQUEST_LIST_SMART = "ui.AllyRequestListSmart";

    /// <summary>
    /// Resource name that both list controllers load in UIC_LoadUIResources before they are
    /// initialized.
    /// </summary>
    public static readonly string ALLY_LIST_SMART         = "AllyListSmart";

    /// <summary>
    /// Separators for the Facebook dialog result query; because the query starts with '?',
    /// splitting gives an empty first piece, which matches no parameter name and is skipped.
    /// </summary>
    private static readonly char[] FACEBOOK_DIALOG_RESULT_URI_SPLIT_CHARS = new char[] { '?', '&' };

    private const int ALLYLIST_MAX_LINE_ITEMS = 400;    

    /// <summary>
    /// Add-allies subpage last shown, 0 for the Facebook page and 1 for code entry; UIC_Show passes
    /// it back to SetAddAlliesPage so the same subpage opens again.
    /// </summary>
    private int lastAllyPageViewed = 0;

    /// <summary>
    /// Results of ValidateAllyCode; only Ok makes the redeem button active.
    /// </summary>
    protected enum AllyCodeEntryErrorCode
    {
        Ok = 0, TooLong, TooShort, NotAllNumbers, ThisIsYourCode
    }

    /// <summary>
    /// Outcomes of an ally request; ShowAllyCodeRedemptionStatusMessage maps each one to a title
    /// key and a message key.
    /// </summary>
    protected enum AllyCodeRedemptionStatus
    {
        Success, GenericError, YourListIsFull, AllyNotFound, AlreadyAnAlly, YouAlreadySentRequest, TheyHaveSentRequest
    }

    /// <summary>
    /// Key that UIC_Show reads from TransitionInfo; its value should be one of the three tab keys
    /// below, and any other value is logged and leaves the tab choice to UpdateUI.
    /// </summary>
    public const string OPEN_TAB_KEY     = "AllyPopupView.OpenTabWhenViewOpens";
    public const string ALLY_LIST_TAB_KEY     = "AllyPopupView.AllyListTab";
    public const string ADD_ALLY_TAB_KEY     = "AllyPopupView.AddAllyTab";
    public const string ALLY_REQUESTS_TAB_KEY     = "AllyPopupView.AllyRequestsTab";

    // Localization Keys.
    private const string ALLY_BUTTON_LOC_STRING                   = "ALLY_BUTTON";
    private const string ALLY_ADD_FROM_CODE_BUTTON_LOC_STRING     = "ALLY_ADD_FROM_CODE_BUTTON";
    private const string ALLY_ADD_BUTTON_LOC_STRING               = "ALLY_ADD_BUTTON";
    private const string ALLY_ADD_SCREEN_INSTRUCTIONS_LOC_STRING  = "ALLY_ADD_SCREEN_INSTRUCTIONS";
    private const string ALLY_ADD_TEXT_BOX_INSTRUCTIONS_LOC_STRING  = "ALLY_ADD_TEXT_BOX_INSTRUCTIONS";
    private const string ALLY_CODE_MY_ALLY_CODE_LOC_STRING        = "ALLY_CODE_MY_ALLY_CODE";
    private const string ALLY_COULD_NOT_GENERATE_YOUR_CODE_LOC_STRING        = "ALLY_COULD_NOT_GENERATE_YOUR_CODE";
    private const string ALLY_REQUEST_BUTTON_LOC_STRING           = "ALLY_REQUEST_BUTTON";
    private const string SOCIAL_HUB_TITLE_LOC_STRING              = "SOCIAL_HUB_TITLE";
    private const string ALLY_NAME_LOC_STRING                     = "LEADERBOARD_NAME";
    private const string ALLY_RANK_LOC_STRING                     = "LEADERBOARD_RANK";
    private const string ALLY_TROPHIES_LOC_STRING                 = "LEADERBOARD_TROPHIES";
    private const string ALLY_INVITE_CTA_WITH_INCENTIVES_LOC_STRING = "ALLY_INVITE_CTA_WITH_INCENTIVES";
    private const string ALLY_CODE_INVITE_CTA_WITHOUT_INCENTIVES_LOC_STRING = "ALLY_CODE_INVITE_CTA_WITHOUT_INCENTIVES";
    private const string ALLY_INVITE_FACEBOOK_BUTTON_LOC_STRING = "ALLY_INVITE_FACEBOOK_BUTTON";
    private const string ALLY_INVITE_SMS_BUTTON_LOC_STRING = "ALLY_INVITE_SMS_BUTTON";
    private const string ALLY_INVITE_EMAIL_BUTTON_LOC_STRING = "ALLY_INVITE_EMAIL_BUTTON";
    private const string ALLY_INVITE_FACEBOOK_TITLE_TEXT_LOC_STRING = "ALLY_INVITE_FACEBOOK_TITLE_TEXT";
    private const string ALLY_INVITE_FACEBOOK_MESSAGE_TEXT_LOC_STRING = "ALLY_INVITE_FACEBOOK_MESSAGE_TEXT";
    private const string ALLY_INVITE_EMAIL_TITLE_TEXT_LOC_STRING = "ALLY_INVITE_EMAIL_TITLE_TEXT";
    private const string ALLY_INVITE_EMAIL_MESSAGE_TEXT_LOC_STRING = "ALLY_INVITE_EMAIL_MESSAGE_TEXT";
    private const string ALLY_INVITE_SMS_MESSAGE_TEXT_LOC_STRING = "ALLY_INVITE_SMS_MESSAGE_TEXT";
    private const string ALLY_CODE_INVITE_SMS_MESSAGE_TEXT = "ALLY_CODE_INVITE_SMS_MESSAGE_TEXT";
    private const string ALLY_CODE_INVITE_EMAIL_MESSAGE_TEXT = "ALLY_CODE_INVITE_EMAIL_MESSAGE_TEXT";
    private const string ALLY_INVITE_CONFIRM_TITLE_TEXT_LOC_STRING = "ALLY_INVITE_CONFIRM_TITLE_TEXT";
    private const string ALLY_INVITE_CONFIRM_MESSAGE_TEXT_LOC_STRING = "ALLY_INVITE_CONFIRM_MESSAGE_TEXT";
    private const string PRIVACY_POLICY_URL_LOC_STRING = "PP_URL";

    private const string ALLY_CODE_REDEEM_STATUS_SUCCESS_TITLE_LOC_STRING = "ALLY_REQUEST_SENT_TITLE_TEXT";
    private const string ALLY_CODE_REDEEM_STATUS_SUCCESS_MESSAGE_LOC_STRING = "ALLY_CODE_REQUEST_SENT_MESSAGE_TEXT";

    private const string ALLY_CODE_REDEEM_STATUS_GENERIC_ERROR_TITLE_LOC_STRING = "CONNECTION_ERROR_TITLE";
    private const string ALLY_CODE_REDEEM_STATUS_GENERIC_ERROR_MESSAGE_LOC_STRING = "CONNECTION_ERROR_MESSAGE";

    private const string ALLY_CODE_REDEEM_STATUS_YOURLISTFULL_TITLE_LOC_STRING = "ALLY_LIST_FULL_WARNING_TITLE";
    private const string ALLY_CODE_REDEEM_STATUS_YOURLISTFULL_MESSAGE_LOC_STRING = "ALLY_LIST_FULL_WARNING_MESSAGE";

    private const string ALLY_CODE_REDEEM_STATUS_ALLYNOTFOUND_TITLE_LOC_STRING = "ALLY_CODE_REDEEM_STATUS_ALLYNOTFOUND_TITLE";
    private const string ALLY_CODE_REDEEM_STATUS_ALLYNOTFOUND_MESSAGE_LOC_STRING = "ALLY_CODE_REDEEM_STATUS_ALLYNOTFOUND_MESSAGE";

    private const string ALLY_CODE_REDEEM_STATUS_ALREADYANALLY_TITLE_LOC_STRING = "ALLY_CODE_REDEEM_STATUS_ALREADYANALLY_TITLE";
    private const string ALLY_CODE_REDEEM_STATUS_ALREADYANALLY_MESSAGE_LOC_STRING = "ALLY_CODE_REDEEM_STATUS_ALREADYANALLY_MESSAGE";

    private const string ALLY_CODE_REDEEM_STATUS_YOUSENTREQUEST_TITLE_LOC_STRING = "ALLY_CODE_REDEEM_STATUS_YOUSENTREQUEST_TITLE";
    private const string ALLY_CODE_REDEEM_STATUS_YOUSENTREQUEST_MESSAGE_LOC_STRING = "ALLY_CODE_REDEEM_STATUS_YOUSENTREQUEST_MESSAGE";

    private const string ALLY_CODE_REDEEM_STATUS_THEYSENTREQUEST_TITLE_LOC_STRING = "ALLY_CODE_REDEEM_STATUS_THEYSENTREQUEST_TITLE";
    private const string ALLY_CODE_REDEEM_STATUS_THEYSENTREQUEST_MESSAGE_LOC_STRING = "ALLY_CODE_REDEEM_STATUS_THEYSENTREQUEST_MESSAGE";
    
    private const string FACEBOOK_INVITE_SUCCESS_MESSAGE_LOC_STRING = "FACEBOOK_INVITE_SUCCESS_MESSAGE";

    private const string INVITE = "INVITE_1";
    private const string CONNECT = "CONNECT_1";
    private const string MORE = "MORE_1";
    private const string BACK = "BACK_1";
    private const string INVITE_A_FACEBOOK_FRIEND = "INVITE_A_FACEBOOK_FRIEND";
    private const string CONNECT_TO_FACEBOOK_TO_INVITE = "CONNECT_TO_FACEBOOK_TO_INVITE";
    private const string LEARN_MORE_WAYS_TO_INVITE = "LEARN_MORE_WAYS_TO_INVITE";
    private const string CONNECT_AND_BATTLE_WITH_FACEBOOK_FRIENDS = "CONNECT_AND_BATTLE_WITH_FACEBOOK_FRIENDS";
    private const string FB_INVITE_FRIENDS_EXPLINATION = "FB_INVITE_FRIENDS_EXPLINATION";
    private const string ALLY_INVITE_FACEBOOK_REQUEST_PARAM = "request";

    private const string FB_INVITE_FRIENDS_DIALOG_MESSAGE = "FB_INVITE_FRIENDS_DIALOG_MESSAGE";

    /// <summary>
    /// Adds a plus sign and group separators to the incentive quantity, e.g. 1500 becomes "+1,500"
    /// under a culture that groups with commas.
    /// </summary>
    private const string INCENTIVE_REWARD_FORMAT = "+{0:N0}";

    [Inject]
    private AudioPoolSystem _audioPoolSystem;

    [Inject]
    private MissionsHelper _missionsHelper;

    [Inject]
    private IEmailAndSmsPlugin _emailAndSmsPlugin;

    [Inject]
    private PrototypeSynergyService _synergyProxy;

    [Inject]
    private IGameServicePlugin _gameServicePlugin;
    [Inject]
    private IPlatformSupportPlugin _platformSupportPlugin;
    [Inject]
    private RequestAllyByFacebookIdService _requestAllyByFacebookIdService;
    [Inject]
    private FinalizeFacebookAlliancesService _finalizeFacebookAlliancesService;


    /// <summary>
    /// Collection loaded by LoadPrefabs; UIC_Destroy releases it and clears the field.
    /// </summary>
    private ResourceCollection _resources;
    /// <summary>
    /// Incentive icon handle set in UIC_LoadUIResources; while it is null, ShowInviteBanner hides
    /// the icon and uses the text without an incentive.
    /// </summary>
    private ResourceHandle     _inviteIncentive;

    /// <summary>
    /// Ally picked in OnRemoveAllyRequest, kept here until the player confirms and
    /// OnRemoveAllyConfirm sends its id to the server.
    /// </summary>
    private AllyDO _allyAwaitingConfirm = null;
    /// <summary>
    /// Opponent id saved on a battle click so that EnemyPlayerCallback, which takes no arguments,
    /// can pass it to the matchmaking state.
    /// </summary>
    private string _selectedPlayerId = string.Empty;
    /// <summary>
    /// Zero-based position of the player among allies; FillPlayerLeaderboardFields shows it plus
    /// one.
    /// </summary>
    private int _playerLeaderboardPosition = 0;

    /// <summary>
    /// Shortest code ValidateAllyCode accepts, counted after spaces and dashes are removed; the
    /// longest comes from config.
    /// </summary>
    private const int minAllyCodeLength = 9;

    /// <summary>
    /// Controller for the main ally list box; its sibling below drives the request list box.
    /// </summary>
    AllyListController _allyListController;
    AllyListController _allyRequestListController;
    /// <summary>
    /// Mission ids from the latest MissionStatusUpdatedEvent; UnlockAchievements consumes them when
    /// the view hides.
    /// </summary>
    private List<string> _updatedMissionIds = null;
    
    /// <summary>
    /// Share type of the email or SMS invite in progress; HandleInvitationSuccess reads it for
    /// telemetry and the cancel or fail handler resets it to OTHER.
    /// </summary>
    private Protos.ShareType _clickedIncentiveShareType = Protos.ShareType.OTHER;

    /// <summary>
    /// Created anew on each UIC_LoadUIResources call; PrefabsLoaded, PopulateIncentives and
    /// OnListControllerReady report to it through Called.
    /// </summary>
    private Waiter _loadUIResourcesWaiter = null;

    /// <summary>
    /// Overlay shown when an email or SMS invite starts and hidden by the plugin result handlers.
    /// </summary>
    private BusyOverlay _inviteCC = new BusyOverlay();

    private AllyPopupElements Elements { get { return (AllyPopupElements)_elements; } }

    public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab("AllyPopupV");
        return base.UIC_Initialize(callback);
    }

    /// <summary>
    /// Releases loaded resources, resets both list controllers, empties both list boxes and removes
    /// the plugin listeners; each step is guarded so fields left null by a failed load are skipped.
    /// </summary>
    public override bool UIC_Destroy(UIC_Callback callback)
    {
        if (_resources != null)
        {
            _resources.ReleaseAll();
            _resources = null;
        }

        if (_inviteIncentive != null)
        {
            _inviteIncentive.Release();
            _inviteIncentive = null;
        }

        if (_allyListController != null)
        {
            _allyListController.Reset();
        }

        if (_allyRequestListController != null)
        {
            _allyRequestListController.Reset();
        }

        if (Elements.AllyPopup_MainListBox != null)
        {
            Elements.AllyPopup_MainListBox.removeAll();
        }

        if (Elements.AllyPopup_AllyRequestList != null)
        {
            Elements.AllyPopup_AllyRequestList.removeAll();
        }

        // Pairs with the seven registrations in UIC_OnReadyToShow; nulling the field afterwards
        // makes a repeated destroy skip this block.
        if (_emailAndSmsPlugin != null)
        {
            _emailAndSmsPlugin.DeregisterEmailSentEventListener(HandleInvitationSuccessNoResult);
            _emailAndSmsPlugin.DeregisterEmailFailedEventListener(HandleInvitationCancelledOrFailedNoResult);
            _emailAndSmsPlugin.DeregisterEmailCancelledEventListener(HandleInvitationCancelledOrFailedNoResult);
            _emailAndSmsPlugin.DeregisterEmailSavedEventListener(HandleInvitationCancelledOrFailedNoResult);

            _emailAndSmsPlugin.DeregisterTextMessageSentEventListener(HandleInvitationSuccessNoResult);
            _emailAndSmsPlugin.DeregisterTextMessageCancelledEventListener(HandleInvitationCancelledOrFailedNoResult);
            _emailAndSmsPlugin.DeregisterTextMessageFailedEventListener(HandleInvitationCancelledOrFailedNoResult);
            _emailAndSmsPlugin = null;
        }

        return base.UIC_Destroy(callback);
    }

    // SERVER REQUESTS
    public override bool UIC_LoadState(UIC_Callback callback)
    {
        // Success or failure is reported only when the ally list request answers, so the later
        // resource stage builds its lists from fetched data; the base call gets null so it reports
        // nothing itself.
        Services.GetAllyList(new ServiceActions(
                                succeeded: () => { callback(this, true); },
                                failed: (string msg) => { callback(this, false); }));

        return base.UIC_LoadState(null);
    }

    public override bool UIC_LoadUIResources(UIC_Callback callback = null)
    {
        if (base.UIC_LoadUIResources() == false)
        {
            return false;
        }

        // The waiter expects OnListControllerReady twice, once per list controller, and
        // PopulateIncentives once; the closure given to OnFinished reports success to the caller.
        _loadUIResourcesWaiter = new Waiter();
        _loadUIResourcesWaiter.Wait(OnListControllerReady, 2)
            .Wait(PopulateIncentives)
            .OnFinished(() =>
        {
            if (callback != null)
            {
                callback(this, true);
            }
        } );
       
        // Only a non-empty incentive collection triggers the icon load; with more than one entry,
        // a warning is logged and only the first is used.
        if (_domain.Player.ViralIncentives != null && _domain.Player.ViralIncentives.Count > 0)
        {
            if (_domain.Player.ViralIncentives.Count > 1)
            {
                this.LogWarning("There are " + _domain.Player.ViralIncentives.Count + "incentives available but we can only show 1 here.");
            }

            // The enumerator is advanced once to reach the first entry, whose key picks the large
            // currency icon.
            var viralIncentiveEnumerator = _domain.Player.ViralIncentives.GetEnumerator();
            viralIncentiveEnumerator.MoveNext();
            int incentiveKey = viralIncentiveEnumerator.Current.Key;

            // On success the handle is stored and PopulateIncentives reports to the waiter; on
            // failure the error is logged and the game returns to the main screen.
            this._resourceCache.GetResource( CurrencyEnumHelper.GetIconFromInventoryId(incentiveKey, smallIcon:false),
                (ResourceHandle handle, List<object> extraPayload) =>
                { 
                    _inviteIncentive = handle;
                    PopulateIncentives();
                }, 
                null,
                (ResourceError error, List<object> extraPayload) =>
                { 
                    this.LogError("Couldn't get incentive reward texture " + error);
                    _stateController.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.darkenedScreen);
                });
        }
        else
        {
            // No icon is loaded in this branch, so the incentive step is reported at once rather
            // than from a load callback.
            _loadUIResourcesWaiter.Called(PopulateIncentives);
        }
       
        // Each controller reports OnListControllerReady only after its resource has loaded and
        // Initialize has bound it to its list box and row button handlers.
        _allyListController = new AllyListController();
        _allyListController.LoadResource(ALLY_LIST_SMART, delegate ()
        {            
            // The main list gets a one-element array holding the default AllyStatus value, while
            // the request list below is given the three request statuses.
            _allyListController.Initialize(_domain, _localizationManager, Elements.AllyPopup_MainListBox,
                OnRemoveAllyRequest, OnBattleButtonClicked, ListFullWarning, OnAcceptAllyRequest, OnResendAllyRequest,
                new AllyStatus[1]);
            OnListControllerReady();
        });

        _allyRequestListController = new AllyListController();
        _allyRequestListController.LoadResource(ALLY_LIST_SMART, delegate ()
        {
            _allyRequestListController.Initialize(_domain, _localizationManager, Elements.AllyPopup_AllyRequestList,
                OnRemoveAllyRequest, OnBattleButtonClicked, ListFullWarning, OnAcceptAllyRequest, OnResendAllyRequest,
                new AllyStatus[] { AllyStatus.REQUEST_SENT, AllyStatus.REQUEST_RECEIVED, AllyStatus.REQUEST_EXPIRED });
            OnListControllerReady();
        });

        return true;
    }

    /// <summary>
    /// Loads both list resources as one collection; success stores it and reports PrefabsLoaded,
    /// and failure logs and returns to the main screen.
    /// </summary>
    private void LoadPrefabs()
    {
        List<string> resources = new List<string>() { ALLY_REQUEST_LIST_SMART, ALLY_LIST_SMART};

        _resourceCache.GetResources(
            resources,
            delegate(ResourceCollection resCollection, List<object> payload)
            {
                GetPrefabsSuccess(resCollection, payload);
            },
            null,
            delegate(ResourceError resError, List<object> payload)
            {
                this.LogError("Could not load ally screen assets for pve map! Quit!");
                _stateController.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.darkenedScreen);
            });
    }

    private void GetPrefabsSuccess(ResourceCollection resCollection, List<object> payload)
    {
        _resources = resCollection;
        PrefabsLoaded();
    }
    
    /// <summary>
    /// Reports this step to the current waiter; _loadUIResourcesWaiter must already exist, as
    /// UIC_LoadUIResources creates it.
    /// </summary>
    private void PrefabsLoaded()
    {
        _loadUIResourcesWaiter.Called(PrefabsLoaded);
    }

    private void PopulateIncentives()
    {
        _loadUIResourcesWaiter.Called(PopulateIncentives);
    }

    private void OnListControllerReady()
    {
        _loadUIResourcesWaiter.Called(OnListControllerReady);
    }

    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        // Mission updates are only recorded while the view is shown; UIC_Hide removes this
        // subscription.
        _domain.MissionStatus.MissionStatusUpdatedEvent += HandleMissionsUpdated;
        // These seven listeners route every email and SMS outcome to the success or the
        // cancel-or-fail handler; UIC_Destroy removes the same seven.
        _emailAndSmsPlugin.RegisterEmailSentEventListener(HandleInvitationSuccessNoResult);
        _emailAndSmsPlugin.RegisterEmailFailedEventListener(HandleInvitationCancelledOrFailedNoResult);
        _emailAndSmsPlugin.RegisterEmailCancelledEventListener(HandleInvitationCancelledOrFailedNoResult);
        _emailAndSmsPlugin.RegisterEmailSavedEventListener(HandleInvitationCancelledOrFailedNoResult);
        _emailAndSmsPlugin.RegisterTextMessageSentEventListener(HandleInvitationSuccessNoResult);
        _emailAndSmsPlugin.RegisterTextMessageCancelledEventListener(HandleInvitationCancelledOrFailedNoResult);
        _emailAndSmsPlugin.RegisterTextMessageFailedEventListener(HandleInvitationCancelledOrFailedNoResult);
                
        Elements.AllyPopup_CloseButton.clickUpCallback = Back;
        Elements.AllyPopup_InviteEmailButton.clickUpCallback = OnInviteButtonClicked;
        Elements.AllyPopup_InviteSMSButton.clickUpCallback = OnInviteButtonClicked;
        Elements.button1.clickUpCallback = OnInviteBannerClicked;
        Elements.AllyPopup_AllyListButton.clickUpCallback = OnAllyListTabHit;
        Elements.AllyPopup_AddAlliesButton.clickUpCallback = OnAddAllyTabHit;
        Elements.AllyPopup_AllyRequestButton.clickUpCallback = OnAllyRequestTabHit;
        // The redeem click runs through AsyncBlockInput; each path in OnRedeemAllyCode ends in
        // UnblockInput, either through ShowAllyCodeRedemptionStatusMessage or through the
        // service's completed callback.
        Elements.AllyPopup_RedeemAllyCodeButton.clickUpCallback = AsyncBlockInput(OnRedeemAllyCode);        
        Elements.AllyPopup_EnterAllyCodeBox.keyboardType = TouchScreenKeyboardType.NumberPad;
        // Each edit of the code box is cleaned, regrouped and validated by
        // OnCharacterTypedIntoAllyCodeField.
        Elements.AllyPopup_EnterAllyCodeBox.valueChangeCallback = OnCharacterTypedIntoAllyCodeField;
    }

    public override bool UIC_Show(UIC_Callback callback)
    {
        // defaultTabSet records whether TransitionInfo chose a tab; it is passed inverted to
        // UpdateUI so an explicit choice is not overridden by the automatic one.
        bool defaultTabSet = false;
        string openTab;
        if (TransitionInfo != null && TransitionInfo.ContainsKey(OPEN_TAB_KEY))
        {
            defaultTabSet = true;
            openTab = (string)TransitionInfo[OPEN_TAB_KEY];
            switch (openTab)
            {
                case ALLY_LIST_TAB_KEY:
                    OnAllyListTabHit();
                    break;
                case ADD_ALLY_TAB_KEY:
                    OnAddAllyTabHit();
                    // With Facebook already signed in, opening straight to the add-ally tab also
                    // opens the Facebook invite dialog.
                    if (_gameServicePlugin.HasFacebookBeenAuthenticated)
                    {
                        OnFBInviteButtonClicked();
                    }
                    break;
                case ALLY_REQUESTS_TAB_KEY:
                    OnAllyRequestTabHit();
                    break;
                // An unknown value is logged and defaultTabSet drops back to false, so UpdateUI
                // picks the tab.
                default:
                    this.LogError("While transitioning to AllyPopupView, we found an unsupported transition tab: " + openTab);
                    defaultTabSet = false;
                    break;
            }
        }

        // These counts come from the list boxes' item counts; UpdateUI later overwrites both
        // labels with counts from the domain ally list.
        Elements.AllyPopup_AllyListButton.label.text = _localizationManager.Localize(ALLY_BUTTON_LOC_STRING) + " (" + Elements.AllyPopup_MainListBox.itemCount + ")";
        Elements.AllyPopup_AddAlliesButton.label.text = _localizationManager.Localize(ALLY_ADD_FROM_CODE_BUTTON_LOC_STRING);
        Elements.AllyPopup_NoAllyCodeMessageLabel.label.text = _localizationManager.Localize(ALLY_COULD_NOT_GENERATE_YOUR_CODE_LOC_STRING);
        Elements.AllyPopup_CodeEntryBoxExplanation.label.text = _localizationManager.Localize(ALLY_ADD_TEXT_BOX_INSTRUCTIONS_LOC_STRING);
        this.Log("" + Elements.AllyPopup_AllyRequestButton + " " + Elements.AllyPopup_AllyRequestList);
        Elements.AllyPopup_AllyRequestButton.label.text = _localizationManager.Localize(ALLY_REQUEST_BUTTON_LOC_STRING) + " (" + Elements.AllyPopup_AllyRequestList.itemCount + ")";
        Elements.AllyPopup_TitleLabel.label.text = _localizationManager.Localize(SOCIAL_HUB_TITLE_LOC_STRING);
        Elements.AllyPopup_TitleNameLabel.label.text = _localizationManager.Localize(ALLY_NAME_LOC_STRING);
        Elements.AllyPopup_TitleRankLabel.label.text = _localizationManager.Localize(ALLY_RANK_LOC_STRING);
        Elements.AllyPopup_TitleTrophiesLabel.label.text = _localizationManager.Localize(ALLY_TROPHIES_LOC_STRING);
        Elements.AllyPopup_InviteEmailButton.label.text = _localizationManager.Localize(ALLY_INVITE_EMAIL_BUTTON_LOC_STRING);
        Elements.AllyPopup_InviteSMSButton.label.text = _localizationManager.Localize(ALLY_INVITE_SMS_BUTTON_LOC_STRING);
        ShowInviteBanner();

        // A negative code is logged and shown as 0 by GetAllyCodeAsString.
        long playerAllyCode = _domain.Player.AllyCode;
        string playerAllyCodeString = GetAllyCodeAsString(playerAllyCode);

        Elements.AllyPopup_RedeemAllyCodeButton.label.text = _localizationManager.Localize(ALLY_ADD_BUTTON_LOC_STRING);
        Elements.AllyPopup_AllyCodeInformationLabel.label.text = _localizationManager.Localize(ALLY_ADD_SCREEN_INSTRUCTIONS_LOC_STRING);
        // The player's own code is grouped in threes, so 123456789 appears as 123-456-789.
        Elements.AllyPopup_MyAllyCodeLabel.label.text = string.Format(_localizationManager.Localize(ALLY_CODE_MY_ALLY_CODE_LOC_STRING), PrettifyAllyCode(playerAllyCodeString));

        SetAddAlliesPage(lastAllyPageViewed);
        // SMS and email containers show only when the plugin reports it can send, and never in web
        // player mode.
        Elements.AllyPopup_InviteSMSContainer.enabled = _emailAndSmsPlugin.CanSendTextMessages();
        Elements.AllyPopup_InviteEmailContainer.enabled = _emailAndSmsPlugin.CanSendEmail();
        if (WebPlayerSettings.IsWebPlayerMode)
        {
            Elements.AllyPopup_InviteSMSContainer.enabled = false;
            Elements.AllyPopup_InviteEmailContainer.enabled = false;
        }
        // The code box starts empty and the redeem button passive until
        // OnCharacterTypedIntoAllyCodeField sees a valid code.
        Elements.AllyPopup_EnterAllyCodeBox.value = string.Empty;
        Elements.AllyPopup_RedeemAllyCodeButton.passive = true;

        this.UpdateUI(!defaultTabSet);

        Profile.EndProfile(this.GetType().Name);
        return base.UIC_Show(callback);
    }

    /// <summary>
    /// The invite banner asks for invitations, with the first viral incentive's icon and quantity
    /// when the player has one.
    /// </summary>
    private void ShowInviteBanner()
    {
        // The icon shows only when UIC_LoadUIResources obtained an incentive handle; the quantity
        // comes from the first value in ViralIncentives.
        bool hasIncentive = _inviteIncentive != null;
        Elements.image1.setEnabled(hasIncentive);
        if (hasIncentive)
        {
            Elements.image1.image = _inviteIncentive.Get() as Texture;
            Elements.AllyPopup_InviteCTALabel.label.text = _localizationManager.LocalizeAndFormat(ALLY_INVITE_CTA_WITH_INCENTIVES_LOC_STRING, string.Format(INCENTIVE_REWARD_FORMAT, _domain.Player.ViralIncentives.Values.First()));
        }
        else
        {
            Elements.AllyPopup_InviteCTALabel.label.text = _localizationManager.Localize(ALLY_CODE_INVITE_CTA_WITHOUT_INCENTIVES_LOC_STRING);
        }
    }

    /// <summary>
    /// Page 1 shows code entry; 0 and every other value fall to the default branch, the Facebook
    /// page; the page is saved first so UIC_Show can restore it.
    /// </summary>
    private void SetAddAlliesPage(int page = 0)
    {
        lastAllyPageViewed = page;
        switch(page)
        {
            default:
                Elements.AllyPopup_AddAllyViaFBTabContents.enabled = true;
                Elements.AllyPopup_AddAllyViaCodeTabContents.enabled = false;
                // The main Facebook button invites when Facebook is already signed in and starts a
                // Facebook login otherwise, with labels to match.
                if (_gameServicePlugin.HasFacebookBeenAuthenticated)
                {
                    Elements.AllyPopup_FBFreeHeroImage.enabled = true;
                    Elements.AllyPopup_InviteFBFriendsButton.label.text = _localizationManager.Localize(INVITE);
                    Elements.AllyPopup_AddAllyViaFBExplanationLabel.label.text = _localizationManager.Localize(INVITE_A_FACEBOOK_FRIEND);
                    Elements.AllyPopup_InviteFBFriendsButton.clickUpCallback = OnFBInviteButtonClicked;
                }
                else
                {
                    Elements.AllyPopup_FBFreeHeroImage.enabled = false;
                    Elements.AllyPopup_InviteFBFriendsButton.label.text = _localizationManager.Localize(CONNECT);
                    Elements.AllyPopup_AddAllyViaFBExplanationLabel.label.text = _localizationManager.Localize(CONNECT_TO_FACEBOOK_TO_INVITE);
                    Elements.AllyPopup_InviteFBFriendsButton.clickUpCallback = OnFBConnectButtonClicked;
                }
                Elements.AllyPopup_AddAllyViaFBHelpButton.clickUpCallback =  OnFBInviteHelpClicked;

                // The Facebook page always opens with its controls shown and its help text hidden;
                // OnFBInviteHelpClicked swaps the two.
                Elements.AllyPopup_AddAllyViaFBControlsContainer.enabled = true;
                Elements.AllyPopup_InviteAllyViaFBInformationContainer.enabled = false;
                Elements.AllyPopup_InviteAllyViaFBInformationLabel.label.text = _localizationManager.Localize(FB_INVITE_FRIENDS_EXPLINATION);

                Elements.AllyPopup_AddAlliesMoreInviteOptionsButton.label.text = _localizationManager.Localize(MORE);
                // The same bottom button moves between subpages: MORE leads to code entry here,
                // and BACK returns to the Facebook page in case 1.
                Elements.AllyPopup_AddAlliesMoreInviteOptionsButton.clickUpCallback = ShowAllyCodesPage;
                Elements.AllyPopup_AddAlliesMoreInviteOptionsExplinationLabel.label.text =  _localizationManager.Localize(LEARN_MORE_WAYS_TO_INVITE);
                break;

            case 1:
                Elements.AllyPopup_AddAllyViaFBTabContents.enabled = false;
                Elements.AllyPopup_AddAllyViaCodeTabContents.enabled = true;

                Elements.AllyPopup_AddAllyHelpButton.clickUpCallback = OnAddAllyHelpClicked;

                // Code entry always opens on the redeem controls, with the help text hidden.
                Elements.AllyPopup_RedeemAllyCodeContainer.enabled = true;
                Elements.AllyPopup_AllyCodeInformationContainer.enabled = false;
                                
                Elements.AllyPopup_AddAlliesMoreInviteOptionsButton.label.text = _localizationManager.Localize(BACK);
                Elements.AllyPopup_AddAlliesMoreInviteOptionsButton.clickUpCallback = ShowFBInvitePage;
                Elements.AllyPopup_AddAlliesMoreInviteOptionsExplinationLabel.label.text =  _localizationManager.Localize(CONNECT_AND_BATTLE_WITH_FACEBOOK_FRIENDS);            
                break;
        }
    }

    private void ShowFBInvitePage(iGUI.iGUIElement caller)
    {
        SetAddAlliesPage(0);
    }

    private void ShowAllyCodesPage(iGUI.iGUIElement caller)
    {
        SetAddAlliesPage(1);
    }

    public override bool UIC_Hide(UIC_Callback callback)
    {
        // Achievements are unlocked from the recorded mission ids before the event subscription is
        // removed and the list cleared.
        UnlockAchievements();
        _domain.MissionStatus.MissionStatusUpdatedEvent -= HandleMissionsUpdated;
        _updatedMissionIds = null;

        return base.UIC_Hide(callback);
    }

    /// <summary>
    /// Programmatic calls pass no caller, so the tab sound plays only for a click that opens a tab
    /// not already shown; the three tab handlers differ only in which tab they enable and
    /// highlight.
    /// </summary>
    private void OnAllyListTabHit(iGUI.iGUIElement caller = null)
    {
        if (caller != null && !Elements.AllyPopup_AllyTabContents.enabled)
        {
            AudioPoolSystem.Instance.PlayUITabSound();
        }

        Elements.AllyPopup_AllyTabContents.enabled = true;

        Elements.AllyPopup_AddAllyTabContents.enabled = false;
        Elements.AllyPopup_NoAllyCodeMessageContainer.enabled = false;
        Elements.AllyPopup_AllyRequestTabContents.enabled = false;

        Elements.AllyPopup_AllyListButton.setColor(Color.white);
        Elements.AllyPopup_AddAlliesButton.setColor(Color.gray);
        Elements.AllyPopup_AllyRequestButton.setColor(Color.gray);

        Elements.AllyPopup_AllyTabBackground.enabled = true;
        Elements.AllyPopup_AddAlliesTabBackground.enabled = false;
        Elements.AllyPopup_AllyRequestsTabBackground.enabled = false;
    }

    private void OnAddAllyTabHit(iGUI.iGUIElement caller = null)
    {
        if (caller != null && !Elements.AllyPopup_AddAllyTabContents.enabled)
        {
            AudioPoolSystem.Instance.PlayUITabSound();
        }
        // A code of 0 or below means the player has none yet, so the add-ally contents are
        // replaced by the no-code message.
        bool hasAllyCode = _domain.Player.AllyCode > 0;
        Elements.AllyPopup_AllyTabContents.enabled = false;

        if (hasAllyCode)
        {
            Elements.AllyPopup_AddAllyTabContents.enabled = true;
            Elements.AllyPopup_NoAllyCodeMessageContainer.enabled = false;
        }
        else
        {
            Elements.AllyPopup_AddAllyTabContents.enabled = false;
            Elements.AllyPopup_NoAllyCodeMessageContainer.enabled = true;
        }

        Elements.AllyPopup_AllyRequestTabContents.enabled = false;

        Elements.AllyPopup_AllyListButton.setColor(Color.gray);
        Elements.AllyPopup_AddAlliesButton.setColor(Color.white);
        Elements.AllyPopup_AllyRequestButton.setColor(Color.gray);

        Elements.AllyPopup_AllyTabBackground.enabled = false;
        Elements.AllyPopup_AddAlliesTabBackground.enabled = true;
        Elements.AllyPopup_AllyRequestsTabBackground.enabled = false;

        ShowFreeRareHeroIcon();

        // Reopening the tab always resets the code help back to the redeem controls.
        Elements.AllyPopup_AllyCodeInformationContainer.enabled = false;
        Elements.AllyPopup_RedeemAllyCodeContainer.enabled = true;
    }

    private void OnAllyRequestTabHit(iGUI.iGUIElement caller = null)
    {
        if (caller != null && !Elements.AllyPopup_AllyRequestTabContents.enabled)
        {
            AudioPoolSystem.Instance.PlayUITabSound();
        }
        
        Elements.AllyPopup_AllyTabContents.enabled = false;
        Elements.AllyPopup_AddAllyTabContents.enabled = false;
        Elements.AllyPopup_NoAllyCodeMessageContainer.enabled = false;
        Elements.AllyPopup_AllyRequestTabContents.enabled = true;

        Elements.AllyPopup_AllyRequestButton.setColor(Color.white);
        Elements.AllyPopup_AddAlliesButton.setColor(Color.gray);
        Elements.AllyPopup_AllyListButton.setColor(Color.gray);

        Elements.AllyPopup_AllyTabBackground.enabled = false;
        Elements.AllyPopup_AddAlliesTabBackground.enabled = false;
        Elements.AllyPopup_AllyRequestsTabBackground.enabled = true;
    }

    private void ShowFreeRareHeroIcon()
    {
        Elements.AllyPopup_FreeRareHeroImage.enabled = _domain.Player.IsIncentiveForAllyCodeEntryAvailable;
    }

    private void OnFBInviteHelpClicked(iGUI.iGUIElement caller = null)
    {
        if (caller != null)
        {
            AudioPoolSystem.Instance.PlayUIButtonClick();
        }

        this.Log("OnFBInviteHelpClicked!");

        // The help container and the controls container swap each click: if help is showing it
        // hides and the controls return, and the reverse.
        bool help = Elements.AllyPopup_InviteAllyViaFBInformationContainer.enabled;
        Elements.AllyPopup_InviteAllyViaFBInformationContainer.enabled = !help;
        Elements.AllyPopup_AddAllyViaFBControlsContainer.enabled = help;
    }

    private void OnAddAllyHelpClicked(iGUI.iGUIElement caller = null)
    {
        if (caller != null)
        {
            AudioPoolSystem.Instance.PlayUIButtonClick();
        }
        this.Log("OnAddAllyHelpClicked!");

        bool help = Elements.AllyPopup_AllyCodeInformationContainer.enabled;
        Elements.AllyPopup_AllyCodeInformationContainer.enabled = !help;
        Elements.AllyPopup_RedeemAllyCodeContainer.enabled = help;
    }

    /// <summary>
    /// Parses the typed code, answers locally when it cannot parse or the ally list already holds
    /// that code, and otherwise asks the server for an alliance.
    /// </summary>
    private void OnRedeemAllyCode(iGUI.iGUIElement caller = null)
    {
        if (caller != null)
        {
            AudioPoolSystem.Instance.PlayUIButtonClick();
        }

        long allyCode = GetAllyCodeFromString(GetAllyCode());

        // GetAllyCodeFromString returns -1 on any parse failure, reported the same as an unknown
        // ally.
        if (allyCode < 0)
        {
            ShowAllyCodeRedemptionStatusMessage(AllyCodeRedemptionStatus.AllyNotFound);
            return;
        }

        this.Log("Attempting to redeem ally code " + allyCode);

        // The local ally list is checked first so that allied or pending codes get a specific
        // message without a server call.
        AllyDO existingAlly = _domain.AllyList.GetAllyDOInListWithAllyCode(allyCode);
        if (existingAlly != null)
        {
            switch (existingAlly.AllyStatus)
            {
                case AllyStatus.ALLIED:
                    ShowAllyCodeRedemptionStatusMessage(AllyCodeRedemptionStatus.AlreadyAnAlly);
                    return;
                case AllyStatus.REQUEST_SENT:
                    ShowAllyCodeRedemptionStatusMessage(AllyCodeRedemptionStatus.YouAlreadySentRequest);
                    return;
                case AllyStatus.REQUEST_RECEIVED:
                    ShowAllyCodeRedemptionStatusMessage(AllyCodeRedemptionStatus.TheyHaveSentRequest);
                    return;
                // An expired request is sent again, and any status not listed here also falls
                // through to the server request.
                case AllyStatus.REQUEST_EXPIRED:
                    this.Log("Resending expired ally request for ally code " + allyCode);
                    break;
            }            
        }

        // Input is released on completion whether the request succeeds or fails; success passes
        // the code as text for telemetry.
        Services.RequestAllyByAllyCode(new ServiceActions(
                                            completed: () => { UnblockInput(); },
                                            succeeded: () => { AllyRequestSuccess(allyCode.ToString()); },
                                            failed: AllyRequestFailed),
                                        
                                        new Protos.AllyChangeRequest { AllyId = allyCode.ToString() });
    }

    /// <summary>
    /// After a code request succeeds, telemetry is sent, the lists are refreshed and either the
    /// reward popup or the success message follows.
    /// </summary>
    public void AllyRequestSuccess(string newAllyAllyCode)
    {        
        this.Log("Ally Request Successfully Completed!");
        AllyUtil.TriggerRequestAllianceTelemetry("enterAllyCode", newAllyAllyCode);
        this.UpdateUI();
        ShowPostInvitePopup(false);
    }

    /// <summary>
    /// The invited Facebook friends are asked as allies and the alliances finalized; the ally list
    /// is then fetched again.
    /// </summary>
    public void AllyRequestSuccess(string[] alliesList)
    {
        this.Log("Ally Request Successfully Completed!");
        _requestAllyByFacebookIdService.Call(new ServiceActions(succeeded: FinalizeFacebookAlliances), new FacebookAllyRequest());
    }

    /// <summary>
    /// Runs the rest of the Facebook chain: finalize on the server, fetch the ally list again, then
    /// FacebookAlliancesFinalized refreshes the UI; only success handlers are supplied at each
    /// step.
    /// </summary>
    private void FinalizeFacebookAlliances()
    {
        _finalizeFacebookAlliancesService.Call(new ServiceActions(succeeded: () => Services.GetAllyList(new ServiceActions(succeeded: FacebookAlliancesFinalized))),
            new FinalizeFacebookAlliancesRequest());
    }

    private void FacebookAlliancesFinalized()
    {
        this.UpdateUI();
        ShowPostInvitePopup(true);
    }

    private void ShowPostInvitePopup(bool isFacebookInvite)
    {
        // Inbox messages present after an ally request are treated as a reward waiting to be
        // claimed.
        if (_domain.InboxMessages.InboxMessages.Count > 0)
        {
            // The mail server gave us a gift in the response to the ally request!
            this.Log("Redeeming an ally code yielded us a reward!  Prompting the player to claim it.");
            ShowWaitingIncentiveRewardPopup(isFacebookInvite);
        }
        else
        {
            this.Log("Redeeming the ally code was successful and generated no reward.  Showing congratulations popup.");
            ShowAllyCodeRedemptionStatusMessage(AllyCodeRedemptionStatus.Success, isFacebookInvite);
        }
    }

    /// <summary>
    /// The incentive popup claims the reward when dismissed; the free hero image and its player
    /// flag are cleared as soon as the popup shows.
    /// </summary>
    private void ShowWaitingIncentiveRewardPopup(bool isFacebookInvite)
    {
        // Received a reward incentive from the invite!
        var AddAllyIncentvePopupView = UIC.ShowView<AddAllyIncentivePopupView>();
        if (AddAllyIncentvePopupView != null)
        {
            AddAllyIncentvePopupView.SetPopupMessage(isFacebookInvite);
            AddAllyIncentvePopupView.SetDismissCallback(ClaimWaitingIncentiveReward);
            SetFreeHeroIncentiveImage(false);
        }
        else
        {
            this.LogError("Could not summon view " + typeof(AddAllyIncentivePopupView) + " while claiming incentive reward.");
        }
    }

    /// <summary>
    /// The player flag is written only when the image state actually changes, e.g. enabled true
    /// with enable false sets both to false, while an already hidden image leaves the flag alone.
    /// </summary>
    private void SetFreeHeroIncentiveImage(bool enable)
    {
        if (Elements.AllyPopup_FreeRareHeroImage.enabled != enable)
        {
            Elements.AllyPopup_FreeRareHeroImage.enabled = enable;
            _domain.Player.IsIncentiveForAllyCodeEntryAvailable = enable;
        }
    }

    /// <summary>
    /// The server hears the reward is claimed, then it is handed out.
    /// </summary>
    private void ClaimWaitingIncentiveReward()
    {
        Services.ClaimAllyCodeIncentive(new ServiceActions(succeeded: HandOutWaitingIncentiveReward), new Protos.ClaimAllyCodeIncentiveRequest());
    }

    private void HandOutWaitingIncentiveReward()
    {
        // Get all units that were sent in the inbox.
        List<UnitDO> units = _domain.InboxMessages.AggregateClaimableUnitsInInbox();

        // Clear the inbox messages so they do not get redelivered.
        _domain.InboxMessages.ClearInboxMessages();

        // Proceed to play the pop opening cinematic and give the player the units.
        Hashtable h = new Hashtable();
        // OPEN_TAB_KEY set to ADD_ALLY_TAB_KEY is the same pair UIC_Show reads to open the
        // add-ally tab.
        h.Add("PackOpeningScreenView.ReturnToAddAllyScreen", true);
        h.Add(OPEN_TAB_KEY, ADD_ALLY_TAB_KEY);
        PackOpeningScreenState.TransitionToWithUnits(units, h);
    }

    /// <summary>
    /// Also serves as the Facebook invite failure callback; the error code is the text before the
    /// first space or dash, and codes not matched stay GenericError.
    /// </summary>
    public void AllyRequestFailed(string msg)
    {
        this.LogWarning("Ally Request through ally code failed with message \"" + msg + "\"");
        AllyCodeRedemptionStatus status = AllyCodeRedemptionStatus.GenericError;

        // Split with a char array breaks on each space and each dash, not on the three-character
        // sequence; "RECORDNOTFOUND - details" gives first piece "RECORDNOTFOUND", mapped to
        // AllyNotFound, while "INVALIDDATA" maps to YourListIsFull.
        string[] resultPieces = msg.Split(" - ".ToCharArray());
        if (resultPieces.Length > 0)
        {
            string errorCode = resultPieces[0];
            switch (errorCode)
            {
                case "RECORDNOTFOUND":
                    status = AllyCodeRedemptionStatus.AllyNotFound;
                    break;
                case "INVALIDDATA":
                    status = AllyCodeRedemptionStatus.YourListIsFull;
                    break;
            }
        }

        ShowAllyCodeRedemptionStatusMessage(status);
    }

    private string GetAllyCodeAsString(long code)
    {
        // A negative code is logged and formatted as "0" instead.
        if (code < 0)
        {
            this.LogError("Invalid Ally code : " + code);
            code = 0;
        }

        return code.ToString();
    }

    /// <summary>
    /// Dashes are removed and the rest parsed as a long; empty, non-numeric or too large input
    /// throws and gives -1, and null fails at Replace and gives -1 too.
    /// </summary>
    private long GetAllyCodeFromString(string code)
    {
        long ret;

        try
        {
            code = code.Replace("-", string.Empty);
            ret = Convert.ToInt64(code);
        }
        catch (Exception e)
        {
            this.LogError(e.Message + " : " + e.StackTrace);
            ret = -1;
        }

        return ret;
    }


    private string GetAllyCode()
    {
        return Elements.AllyPopup_EnterAllyCodeBox.value;
    }

    private bool TypedAllyCodeIsValid()
    {
        string enteredAllyCode = GetAllyCode();
        return ValidateAllyCode(enteredAllyCode).Equals(AllyCodeEntryErrorCode.Ok);
    }

    /// <summary>
    /// Spaces and dashes are removed, then the rules run in order: digits 1 to 9 only, then minimum
    /// length, then config maximum, then not the player's own code. With a maximum of 9,
    /// "123-456-789" is Ok, "12-345" is TooShort, "103" is NotAllNumbers, and empty text is
    /// TooShort.
    /// </summary>
    private AllyCodeEntryErrorCode ValidateAllyCode(string allyCode)
    {
        int maxAllyCodeLength = _config.GetMaxNumDigitsInAllyCode();

        allyCode = allyCode.Replace(" ", string.Empty);
        allyCode = allyCode.Replace("-", string.Empty);

        for (int i = 0; i < allyCode.Length; ++i)
        {
            // A '0' is rejected here exactly as a letter would be, matching
            // RemoveInvalidCharactersFromAllyCodeField, which drops zeros as typed.
            if (!char.IsDigit(allyCode[i]) || allyCode[i].Equals('0'))
            {
                return AllyCodeEntryErrorCode.NotAllNumbers;
            }
        }

        if (allyCode.Length < minAllyCodeLength)
        {
            return AllyCodeEntryErrorCode.TooShort;
        }

        if (allyCode.Length > maxAllyCodeLength)
        {
            return AllyCodeEntryErrorCode.TooLong;
        }

        // Compared as text against the player's code, after dashes are gone.
        if (allyCode.Equals(_domain.Player.AllyCode.ToString()))
        {
            return AllyCodeEntryErrorCode.ThisIsYourCode;
        }

        return AllyCodeEntryErrorCode.Ok;
    }

    /// <summary>
    /// Keeps only digits 1 to 9 and stops at the config maximum; with a maximum of 9, "12a3-405"
    /// becomes "12345", and dashes from earlier grouping are dropped as well.
    /// </summary>
    private void RemoveInvalidCharactersFromAllyCodeField()
    {
        int maxAllyCodeLength = _config.GetMaxNumDigitsInAllyCode();

        StringBuilder sb = new StringBuilder();
        string currentlyEnteredAllyCode = Elements.AllyPopup_EnterAllyCodeBox.value;
        int digitsLeftToKeep = maxAllyCodeLength;

        foreach (char c in currentlyEnteredAllyCode)
        {
            if (char.IsDigit(c) && !c.Equals('0'))
            {
                sb.Append(c);

                digitsLeftToKeep--;
                if (digitsLeftToKeep == 0)
                {
                    break;
                }
            }
        }

        Elements.AllyPopup_EnterAllyCodeBox.value = sb.ToString();
    }

    /// <summary>
    /// Puts a dash before every third character after the first: "123456789" gives "123-456-789"
    /// and "1234" gives "123-4".
    /// </summary>
    private string PrettifyAllyCode(string allyCode)
    {
        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < allyCode.Length; ++i)
        {
            if (i > 0 && i % 3 == 0)
            {
                sb.Append("-");
            }

            sb.Append(allyCode[i]);
        }

        return sb.ToString();
    }

    private void MoveCursorToTheEndOfAllyCodeEntryBox()
    {
        Elements.AllyPopup_EnterAllyCodeBox.focus();
    }

    /// <summary>
    /// Cleaning first removes earlier dashes, so regrouping never doubles them; validity is then
    /// checked on the grouped text, which ValidateAllyCode ungroups.
    /// </summary>
    private void OnCharacterTypedIntoAllyCodeField(iGUI.iGUIElement caller = null)
    {
        RemoveInvalidCharactersFromAllyCodeField();
        Elements.AllyPopup_EnterAllyCodeBox.value = PrettifyAllyCode(Elements.AllyPopup_EnterAllyCodeBox.value);
        Elements.AllyPopup_RedeemAllyCodeButton.passive = !TypedAllyCodeIsValid();
        MoveCursorToTheEndOfAllyCodeEntryBox();
    }

    private void ShowAllyCodeRedemptionStatusMessage(AllyCodeRedemptionStatus status, bool isFacebookInvite = false)
    {
        string messageTitle = string.Empty;
        string message = string.Empty;

        // Each status picks a title key and a message key; a successful Facebook invite uses its
        // own success message with the shared title.
        switch (status)
        {
            case AllyCodeRedemptionStatus.Success:
                messageTitle = ALLY_CODE_REDEEM_STATUS_SUCCESS_TITLE_LOC_STRING;
                message = !isFacebookInvite ? ALLY_CODE_REDEEM_STATUS_SUCCESS_MESSAGE_LOC_STRING : FACEBOOK_INVITE_SUCCESS_MESSAGE_LOC_STRING;
                break;
            case AllyCodeRedemptionStatus.GenericError:
                messageTitle = ALLY_CODE_REDEEM_STATUS_GENERIC_ERROR_TITLE_LOC_STRING;
                message = ALLY_CODE_REDEEM_STATUS_GENERIC_ERROR_MESSAGE_LOC_STRING;
                break;
            case AllyCodeRedemptionStatus.YourListIsFull:
                messageTitle = ALLY_CODE_REDEEM_STATUS_YOURLISTFULL_TITLE_LOC_STRING;
                message = ALLY_CODE_REDEEM_STATUS_YOURLISTFULL_MESSAGE_LOC_STRING;
                break;
            case AllyCodeRedemptionStatus.AllyNotFound:
                messageTitle = ALLY_CODE_REDEEM_STATUS_ALLYNOTFOUND_TITLE_LOC_STRING;
                message = ALLY_CODE_REDEEM_STATUS_ALLYNOTFOUND_MESSAGE_LOC_STRING;
                break;
            case AllyCodeRedemptionStatus.AlreadyAnAlly:
                messageTitle = ALLY_CODE_REDEEM_STATUS_ALREADYANALLY_TITLE_LOC_STRING;
                message = ALLY_CODE_REDEEM_STATUS_ALREADYANALLY_MESSAGE_LOC_STRING;
                break;
            case AllyCodeRedemptionStatus.YouAlreadySentRequest:
                messageTitle = ALLY_CODE_REDEEM_STATUS_YOUSENTREQUEST_TITLE_LOC_STRING;
                message = ALLY_CODE_REDEEM_STATUS_YOUSENTREQUEST_MESSAGE_LOC_STRING;
                break;
            case AllyCodeRedemptionStatus.TheyHaveSentRequest:
                messageTitle = ALLY_CODE_REDEEM_STATUS_THEYSENTREQUEST_TITLE_LOC_STRING;
                message = ALLY_CODE_REDEEM_STATUS_THEYSENTREQUEST_MESSAGE_LOC_STRING;
                break;
            default:
                this.LogError("Unhandled ally code redemption type " + status.ToString());
                return;
        }

        // Input is released here because OnRedeemAllyCode's local early returns reach this method
        // without a server callback.
        UnblockInput();

        this._messageManager.ShowMessage(this._localizationManager.Localize(messageTitle), this._localizationManager.Localize(message));

        // The code box is cleared after every status message, success or failure.
        Elements.AllyPopup_EnterAllyCodeBox.setValue(string.Empty);
    }

    public override void UIC_OnScrimClicked()
    {
        Back();
    }

    private void Back(iGUI.iGUIElement caller = null)
    {
        // Ignore back while the on-screen keyboard is visible.
        if (TouchScreenKeyboard.visible)
        {
            return;
        }

        AudioPoolSystem.Instance.PlayPopupCloseSound();
        
        // The main screen's ally badge is refreshed, when that view exists, before this view is
        // destroyed.
        MainScreenView view = UIC.GetView<MainScreenView>(false, false);
        if (view != null)
        {
            view.UpdateAllyBadge();
        }

        Destroy();
    }

    /// <summary>
    /// Refreshes both lists and the player's row, sets tab counts and makes a tab button passive
    /// when it has nothing to show; with allowTabChange, requests win over allies, and allies over
    /// the add tab.
    /// </summary>
    private void UpdateUI(bool allowTabChange = true)
    {
        // Both list boxes have their rects refreshed a frame later, after Populate has refilled
        // them.
        SmartObjectUtil.RefreshRectAfterOneFrame(Elements.AllyPopup_MainListBox);
        SmartObjectUtil.RefreshRectAfterOneFrame(Elements.AllyPopup_AllyRequestList);
        _allyListController.Populate();
        _allyRequestListController.Populate();

        _playerLeaderboardPosition = _allyListController.GetPlayerIndex();
        FillPlayerLeaderboardFields();
        // The request count sums pending requests and received requests, the same total shown on
        // the request tab label.
        int numberOfAllyRequests = _domain.AllyList.NumberOfPendingAllies + _domain.AllyList.NumberOfRequestsReceived;

        Elements.AllyPopup_AllyListButton.passive = _domain.AllyList.NumberOfAllies == 0;
        Elements.AllyPopup_AllyRequestButton.passive = numberOfAllyRequests == 0;
        
        Elements.AllyPopup_AllyListButton.label.text = this._localizationManager.Localize(ALLY_BUTTON_LOC_STRING) + " (" + _domain.AllyList.NumberOfAllies + ")";
        Elements.AllyPopup_AllyRequestButton.label.text = this._localizationManager.Localize(ALLY_REQUEST_BUTTON_LOC_STRING) + " (" + numberOfAllyRequests + ")";

        if (allowTabChange)
        {
            // Transition to the page that has requests pending! Do them first!
            if (numberOfAllyRequests > 0)
            {
                OnAllyRequestTabHit();
            }
            else if (_domain.AllyList.NumberOfAllies > 0)
            {
                OnAllyListTabHit();
            }
            else
            {
                OnAddAllyTabHit();
            }
        }
    }

    private void FillPlayerLeaderboardFields()
    {
        Elements.AllyPopup_PlayerNameLabel.label.text = _domain.Player.Name;
        Elements.AllyPopup_PlayerTrophyCountLabel.label.text = _domain.Player.Trophies.ToString();
        // The zero-based index is shown one-based, so index 0 reads as rank 1.
        Elements.AllyPopup_PlayerRankLabel.label.text = (_playerLeaderboardPosition + 1).ToString();
    }

    private void HidePlayerLeaderboardFields()
    {
        Elements.AllyPopup_AllyTabContents.enabled = false;
    }

    /// <summary>
    /// Keeps only ALLIED entries, orders them by trophies from most to fewest, replaces the
    /// caller's list through ref and returns the player's position in that order.
    /// </summary>
    private int SortAllyByTrophyCount(ref List<AllyDO> sortedAllyInfo)
    {       
        var sortedList = sortedAllyInfo.Where(ally => ally.AllyStatus == AllyStatus.ALLIED).OrderByDescending(ally => ally.TrophyCount);
        sortedAllyInfo = sortedList.ToList<AllyDO>();
        return FindPlayersRank(sortedAllyInfo);
    }

    /// <summary>
    /// OrderBy is a stable sort, so entries the comparer ranks equal keep their original order.
    /// </summary>
    private void SortAllyRequestsByType(ref List<AllyDO> sortedAllyRequests)
    {
        var sortedList = sortedAllyRequests.OrderBy(a => a, new AllyRequestComparer());
        sortedAllyRequests = sortedList.ToList<AllyDO>();
    }

    protected class AllyRequestComparer : IComparer<AllyDO>
    {
        /// <summary>
        /// Received requests sort first and expired ones last, others in between; for x sent and y
        /// received it returns 1, so the received request comes first.
        /// </summary>
        public int Compare(AllyDO x, AllyDO y)
        {
            if (x.AllyStatus == y.AllyStatus)
            {
                return 0;
            }
            else if (x.AllyStatus == AllyStatus.REQUEST_RECEIVED || y.AllyStatus == AllyStatus.REQUEST_EXPIRED)
            {
                return -1;
            }
            else if (x.AllyStatus == AllyStatus.REQUEST_EXPIRED || y.AllyStatus == AllyStatus.REQUEST_RECEIVED)
            {
                return 1;
            }
            return 0;
        }
    }

    /// <summary>
    /// Returns the index of the first ally with no more trophies than the player, or the list
    /// length when every ally has more. For allies 500, 300, 100 and a player with 300, the result
    /// is 1; ties put the player ahead.
    /// </summary>
    private int FindPlayersRank(List<AllyDO> sortedAllyInfo)
    {
        int trophyCount = _domain.Player.Trophies;
        
        int position = 0;
        foreach (AllyDO ally in sortedAllyInfo)
        {
            if (trophyCount >= ally.TrophyCount)
            {
                return position;
            }

            position++;
        }

        return position;
    }

    private void ListFullWarning(iGUI.iGUIElement element)
    {
        this._messageManager.ShowMessage(this._localizationManager.Localize(ALLY_CODE_REDEEM_STATUS_YOURLISTFULL_TITLE_LOC_STRING), this._localizationManager.Localize(ALLY_CODE_REDEEM_STATUS_YOURLISTFULL_MESSAGE_LOC_STRING));
    }

    private void OnAcceptAllyRequest(iGUI.iGUIElement element)
    {
        AudioPoolSystem.Instance.PlayUIButtonClick();
        // On request rows, userData carries the AllyDO whose id goes to the server.
        AllyDO ally = element.userData as AllyDO;

        // Input is released whether approval succeeds or fails; only success sends telemetry and
        // refreshes the UI.
        Services.ApproveAlly(new ServiceActions(
                                completed: () => { UnblockInput(); },
                                succeeded: () => { OnAllyRequestWasAccepted(ally); },
                                failed: (string error) => { this.Log("AllyApproveFailed " + error); }),
                             
                             new Protos.AllyChangeRequest { AllyId = ally.AllyId });
    }

    private void OnAllyRequestWasAccepted(AllyDO newAlly)
    {
        AllyUtil.TriggerAllyAcceptOrRejectRequestTelemetry(true, newAlly);

        this.UpdateUI();
    }

    private void OnRemoveAllyRequest(iGUI.iGUIElement element)
    {
        _allyAwaitingConfirm = element.userData as AllyDO;
        string messageTitle = this._localizationManager.Localize("ALLY_REMOVE_TITLE");
        string messageBody = this._localizationManager.Localize("ALLY_REMOVE_BODY");

        // Withdrawing a request the player sent uses cancel wording instead of the removal text.
        if (_allyAwaitingConfirm.AllyStatus == AllyStatus.REQUEST_SENT)
        {
            messageTitle = this._localizationManager.Localize("ALLY_PEDING_CANCEL_TITLE");
            messageBody = this._localizationManager.Localize("ALLY_PEDING_CANCEL_BODY");
        }

        AudioPoolSystem.Instance.PlayUIErrorSound();
        _messageManager.ShowConfirmMessage(messageTitle,
                                          messageBody,
                                          OnRemoveAllyConfirm);
    }

    /// <summary>
    /// Asks for confirmation first; the ally is read from the row's userData only once the player
    /// confirms, and success refreshes the UI.
    /// </summary>
    private void OnResendAllyRequest(iGUI.iGUIElement element)
    {
        AudioPoolSystem.Instance.PlayUIButtonClick();

        _messageManager.ShowConfirmMessage(_localizationManager.Localize("ALLY_SEND_REQUEST_HEADER"),
                                           _localizationManager.Localize("ALLY_SEND_REQUEST_MESSAGE"),
            delegate ()
            {  
                AllyDO ally = element.userData as AllyDO;

                this.LogWarning("Resending ally request to " + ally.AllyId);

                Services.RequestAlly(new ServiceActions(
                                completed: UnblockInput,
                                succeeded: () => { UpdateUI(); },
                                failed: (string error) => { this.Log("RequestAlly failed"); }),
                    
                    new Protos.AllyChangeRequest { AllyId = ally.AllyId });
        });
    }

    private void OnRemoveAllyConfirm()
    {
        // Uses the ally saved by OnRemoveAllyRequest; success sends reject telemetry and refreshes
        // the lists.
        Services.RemoveAlly(new ServiceActions(
                                completed: () => { UnblockInput(); },
                                succeeded: () => { OnAllyRequestWasRejected(_allyAwaitingConfirm); },
                                failed: (string error) => { this.Log("AllyRemoveFailed " + error); }),

                            new Protos.AllyChangeRequest { AllyId = _allyAwaitingConfirm.AllyId });
    }

    private void OnAllyRequestWasRejected(AllyDO rejectedAlly)
    {
        AllyUtil.TriggerAllyAcceptOrRejectRequestTelemetry(false, rejectedAlly);
        this.UpdateUI();
    }

    private void OnBattleButtonClicked(iGUI.iGUIElement element)
    {
		AudioPoolSystem.Instance.PlayPopupCloseSound();
        Hashtable toPass = new Hashtable();
        toPass.Add("battleMode", BattleMode.PVP);

        // On battle buttons, userData is the opponent's player id as a string, not an AllyDO.
        _selectedPlayerId = element.userData as string;

        // Matchmaking starts only after the enemy player fetch succeeds.
        Services.GetEnemyPlayer(new ServiceActions(succeeded: EnemyPlayerCallback),
                                new MatchMakingRequest { EnemyPlayerId = _selectedPlayerId });
    }

    private void EnemyPlayerCallback()
    {
		Hashtable h = new Hashtable();
		h.Add("battleMode", BattleMode.PVP);
		h.Add("opponentId", _selectedPlayerId);
		_stateController.EnterState<BattleMatchmakingScreenState>(h, BusyOverlay.BusyOverlayMode.rotatingTips, 0.0f, "CLICKCATCHER_WAIT");
    }

    /// <summary>
    /// After login, ReopenAllyPopupView builds a fresh view so the Facebook subpage reflects the
    /// new login state.
    /// </summary>
    private void OnFBConnectButtonClicked(iGUI.iGUIElement caller)
    {
        AudioPoolSystem.Instance.PlayUIButtonClick();

        //Facebook logs in and then re-opens the AllyPopupView async.
        _platformSupportPlugin.DoFacebookLogin(true, ReopenAllyPopupView);
    }

    private void ReopenAllyPopupView()
    {
        // This view is destroyed first; the new instance loads the ally list again through
        // UIC_LoadState, and the busy overlay holds input until its show callback runs.
        this.Destroy();

        // Make sure some kind of overlay block input exists.
        ShowAsyncBlockInputBO(BusyOverlay.BusyOverlayMode.darkenedScreen);
        UIC_Callback callback = new UIC_Callback(
            delegate (IView view, bool result)
            {
                // Allow input again.
                HideAsyncBlockInputBO();
            }
        );
        UIC.ShowView<AllyPopupView>(callback: callback);
    }

    /// <summary>
    /// Facebook invite results go to UnblockInput, AllyRequestSuccess and AllyRequestFailed; the
    /// AllyRequestSuccess overload used is the one matching the plugin's callback type.
    /// </summary>
    private void OnFBInviteButtonClicked(iGUI.iGUIElement caller = null)
    {       
        _gameServicePlugin.DoFacebookInvite(LocalizationManager.Instance.Localize(FB_INVITE_FRIENDS_DIALOG_MESSAGE),
                                            UnblockInput,
                                            AllyRequestSuccess,
                                            AllyRequestFailed);
    }

    /// <summary>
    /// Opens the incentive popup with this view passed in, then sends banner telemetry with the
    /// player's level.
    /// </summary>
    private void OnInviteBannerClicked(iGUI.iGUIElement caller)
    {
        if( caller != null )
        {
            _audioPoolSystem.PlayUIButtonClick();
        }
        var socialIncentivePopupView = UIC.ShowView<SocialIncentivePopupView>();
        if (socialIncentivePopupView != null)
        {
            socialIncentivePopupView.InitPopup( this );
        }
        _synergyProxy.SendGameTelemetryEvent(20007, SynergyTrackingEventKey.productName, "Ally Invite Banner",
            SynergyTrackingEventKey.productName, "Yes", SynergyTrackingEventKey.productName, _domain.Player.Level.ToString() );
    }

    private void OnInviteButtonClicked(iGUI.iGUIElement caller)
    {
        // The overlay is shown before the plugin dialog opens; the email and SMS listeners hide it
        // when the plugin reports an outcome.
        _inviteCC.Show();
        AudioPoolSystem.Instance.PlayUIButtonClick();
        if (caller == Elements.AllyPopup_InviteEmailButton)
        {
            CallInvitationPlugin(Protos.ShareType.EMAIL);
        }
        else if (caller == Elements.AllyPopup_InviteSMSButton)
        {
            CallInvitationPlugin(Protos.ShareType.SMS);
        }

    }

    /// <summary>
    /// The share type is stored before sending so the result handlers can attribute the invite; the
    /// code is grouped in threes for the message text.
    /// </summary>
    public void CallInvitationPlugin(Protos.ShareType shareType)
    {
		_clickedIncentiveShareType = shareType;
		string prettifiedAllyCode = PrettifyAllyCode(_domain.Player.AllyCode.ToString());

		if (_clickedIncentiveShareType == Protos.ShareType.EMAIL)
		{
			SendEmailInvite(prettifiedAllyCode);
		}
		else if (_clickedIncentiveShareType == Protos.ShareType.SMS)
		{
			SendSMSInvite(prettifiedAllyCode);
		}
    }

    private void SendSMSInvite(string allyCode)
    {
        // A nonzero code goes into the message with the invite link; with code 0 a generic message
        // with only the link is sent and a warning logged.
        if (_domain.Player.AllyCode != 0)
        {
            _emailAndSmsPlugin.PresentTextMessageDialog(string.Format(_localizationManager.Localize(ALLY_CODE_INVITE_SMS_MESSAGE_TEXT), allyCode, _config.GetViralUrlAllySmsInvite()));
        }
        else
        {
            _emailAndSmsPlugin.PresentTextMessageDialog(string.Format(_localizationManager.Localize(ALLY_INVITE_SMS_MESSAGE_TEXT_LOC_STRING), _config.GetViralUrlAllySmsInvite()));
            this.LogWarning("Ally code returned with 0 in CallInvitationPlugin()");
        }
    }

    private void SendEmailInvite(string allyCode)
    {
        // Same choice as SendSMSInvite, with the privacy policy link appended to both message
        // forms.
        if (_domain.Player.AllyCode != 0)
        {
            this._emailAndSmsPlugin.PresentEmailMessageDialog(this._localizationManager.Localize(ALLY_INVITE_EMAIL_TITLE_TEXT_LOC_STRING), string.Format(_localizationManager.Localize(ALLY_CODE_INVITE_EMAIL_MESSAGE_TEXT), allyCode, _config.GetViralUrlAllyEmailInvite(), _localizationManager.Localize(PRIVACY_POLICY_URL_LOC_STRING)));
        }
        else
        {
            this._emailAndSmsPlugin.PresentEmailMessageDialog(this._localizationManager.Localize(ALLY_INVITE_EMAIL_TITLE_TEXT_LOC_STRING), string.Format(_localizationManager.Localize(ALLY_INVITE_EMAIL_MESSAGE_TEXT_LOC_STRING), _config.GetViralUrlAllyEmailInvite(), _localizationManager.Localize(PRIVACY_POLICY_URL_LOC_STRING)));
            this.LogWarning("Ally code returned with 0 in CallInvitationPlugin()");
        }
    }

    /// <summary>
    /// Null or empty results count as cancelled; otherwise any query parameter starting with
    /// "request" means success, e.g. a query "?request=12&amp;to=34" splits into "", "request=12"
    /// and "to=34". An unparsable URI is logged and also ends as cancelled.
    /// </summary>
    private void HandleFacebookInvitationCompleted(string resultURLString)
    {
        this.Log("HandleFacebookInvitationCompleted " + resultURLString);
        if (string.IsNullOrEmpty(resultURLString))
        {
            HandleInvitationCancelledOrFailed(resultURLString);
            return;
        }
        
        try
        {
            System.Uri resultURL = new Uri(resultURLString);
            string[] queryParameters = resultURL.Query.Split(FACEBOOK_DIALOG_RESULT_URI_SPLIT_CHARS);
            foreach (string queryParameter in queryParameters)
            {
                this.Log("Processing pair: " + queryParameter);
                if (queryParameter.StartsWith(ALLY_INVITE_FACEBOOK_REQUEST_PARAM))
                {
                    this.Log("FB result completed successfully " + queryParameter);
                    HandleInvitationSuccess(resultURLString);
                    return;
                }
            }
        }
        catch
        {
            this.LogWarning("URL passed back from facebook is invalid " + resultURLString);
        }

        // No request ids were returned by facebook.
        HandleInvitationCancelledOrFailed(resultURLString);
    }

    /// <summary>
    /// Plugin events carry no payload, so a fixed placeholder text is passed on.
    /// </summary>
    private void HandleInvitationSuccessNoResult()
    {
        HandleInvitationSuccess("no result");
    }

    private void HandleInvitationSuccess(string result)
    {
        // Telemetry uses the lower-case share type name recorded by CallInvitationPlugin.
        AllyUtil.TriggerAllyViralInvitationTelemetry(_clickedIncentiveShareType.ToString().ToLower());

        // If the plugin now reports it cannot send for the chosen type, a confirmation message is
        // shown; either way the overlay is hidden.
        if ((_clickedIncentiveShareType == Protos.ShareType.EMAIL && !_emailAndSmsPlugin.CanSendEmail()) ||
            (_clickedIncentiveShareType == Protos.ShareType.SMS && !_emailAndSmsPlugin.CanSendTextMessages()))
        {
            this._messageManager.ShowMessage(this._localizationManager.Localize(ALLY_INVITE_CONFIRM_TITLE_TEXT_LOC_STRING), this._localizationManager.Localize(ALLY_INVITE_CONFIRM_MESSAGE_TEXT_LOC_STRING));
        }

        _inviteCC.Hide();
    }

    private void HandleMissionsUpdated(List<string> updatedMissionIds)
    {
        // Each event replaces the previous list rather than adding to it.
        _updatedMissionIds = updatedMissionIds;
    }

    private void HandleInvitationCancelledOrFailedNoResult()
    {
        HandleInvitationCancelledOrFailed("no result");
    }

    private void HandleInvitationCancelledOrFailed(string error)
    {
        // Clearing the share type means a later success event without a new CallInvitationPlugin
        // call is reported as OTHER.
        _clickedIncentiveShareType = Protos.ShareType.OTHER;
        _inviteCC.Hide();
    }

    private void UnlockAchievements()
    {
        // Runs only for a non-empty list and clears it after, so ids are unlocked once.
        if (_updatedMissionIds != null && _updatedMissionIds.Count > 0)
        {
            _missionsHelper.UnlockAchievementsForMissionIds(_updatedMissionIds);
            _updatedMissionIds = null;
        }
    }

    public override bool OnBackPressed()
    {
        // The hardware back button follows the same path as the close button and returns true.
        Back();
        return true;
    }
}
