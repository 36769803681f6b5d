/*
 * Shows the popup that ends or resumes a Nexus map run, driven by a QuitMode passed in the
 * transition info along with the map, an optional continue callback and optional battle info.
 * UIC_OnReadyToShow enables the buttons that belong to the mode, picks localized texts by whether
 * any loot was won, and wires each button to a handler. Retreating, either from NORMAL or from
 * CONFIRM after this view reopens itself from REVIVE, calls the reset-progress service, then
 * resets the map locally and moves on through ContinueToNextState; EXPIRED skips the service.
 * Reviving opens a purchase popup when potions are short, otherwise it calls the pay-to-continue
 * service and then opens NexusReviveConfirmationPopupView.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Checks if in the middle of a Nexus Event or not, show appropriate
/// message or exit without a message if in the middle of an event
/// </summary>
public class NexusQuitMapPopupView : PopupView
{
    /// <summary>
    /// Selects the buttons, texts and handlers: NORMAL offers retreat or stay, REVIVE offers a
    /// potion revive or retreat, EXPIRED only acknowledges an expired map, and CONFIRM asks yes or
    /// no before retreating from REVIVE. NORMAL is the zero value, so it applies when no
    /// QUIT_MODE_KEY is passed.
    /// </summary>
    public enum QuitMode
    {
        NORMAL,
        REVIVE,
        EXPIRED,
        CONFIRM
    }

    private const string NEXUS_QUIT_MAP_POPUP = "NexusQuitMapPopupV";
    /// <summary>
    /// Transition-info keys read by UIC_OnReadyToShow; NEXUS_MAP_KEY must be present, or the popup
    /// skips straight to the next state.
    /// </summary>
    public const string NEXUS_MAP_KEY = "NEXUS_MAP";
    public const string QUIT_MODE_KEY = "QUIT_MODE";
    public const string CONTINUE_CALLBACK_KEY = "CONTINUE_CALLBACK_KEY";

    public static readonly string SELECTED_NEXUS_MAP = "SELECTED_NEXUS_MAP";
    public static readonly string AFTER_CONFIRM_QUIT_TRANSITION_TO_EVENT = "AFTER_CONFIRM_QUIT_TRANSITION_TO_EVENT";

    public const string CONFIRMATION_MESSAGE = "NEXUS_QUIT_SCREEN_TITLE";

    private const string NEXUS_QUIT_MAP_TITLE = "NEXUS_QUIT_SCREEN_TITLE";
    private const string NEXUS_QUIT_MAP_BODY = "NEXUS_QUIT_SCREEN_BODY";
    private const string NEXUS_QUIT_MAP_BODY_NO_LOOT = "NEXUS_QUIT_LOSE_ENERGY_BODY";
    private const string NEXUS_QUIT_MAP_RETREAT_BUTTON = "NEXUS_QUIT_SCREEN_RETREAT_BUTTON";
    private const string NEXUS_QUIT_MAP_STAY_BUTTON = "NEXUS_QUIT_SCREEN_STAY_BUTTON";
    private const string NEXUS_QUIT_MAP_REVIVE_TITLE = "NEXUS_HAVE_REVIVE_SCREEN_TITLE";
    private const string NEXUS_QUIT_MAP_REVIVE_BODY = "NEXUS_HAVE_REVIVE_SCREEN_BODY";
    private const string NEXUS_QUIT_MAP_REVIVE_BODY_NO_LOOT = "NEXUS_QUIT_LOSE_ENERGY_BODY";
    private const string NEXUS_QUIT_MAP_REVIVE_BUTTON = "NEXUS_REVIVE_UI_BUTTON";
    private const string NEXUS_QUIT_MAP_REVIVE_RETREAT_BUTTON = "CONFIRM_DIALOG_NO";
    private const string NEXUS_MAP_EXPIRED_TITLE = "NEXUS_MAP_EXPIRED_TITLE";
    private const string NEXUS_MAP_EXPIRED_BODY = "NEXUS_MAP_EXPIRED_BODY";
    private const string NEXUS_MAP_EXPIRED_CONFIRM = "NEXUS_MAP_EXPIRED_OK";

    /// <summary>
    /// Used by SetLootContainerItems: the row's x starts at 0.5, and each of the four slots left
    /// empty shifts it by half an item width so the filled items stay centered.
    /// </summary>
    private const float LOOT_ITEMS_START_OFFSET = 0.5f;
    private const float HALF_LOOT_ITEM_WIDTH = 0.125f;
    private const float MAX_NUMBER_OF_LOOT_ITEMS = 4f;

    [Inject]
    private ResetMapProgressService _resetMapProgressService;

    [Inject]
    private PayToContinueService _payToContinueService;

    [Inject]
    private WorldSceneSystem _worldSceneSystem;

    [Inject]
    private UIController _uiController;

    [Inject]
    private GlobalUi _globalUi;

    [Inject]
    private PrototypeSynergyService _synergyProxy;

    /// <summary>
    /// Set in UIC_OnReadyToShow and then used without null checks by the revive, expiry and reset
    /// paths.
    /// </summary>
    private NexusMapDO _nexusMap;
    private MapLootElements _mapLootElements;

    /// <summary>
    /// Stays NORMAL until UIC_OnReadyToShow reads QUIT_MODE_KEY. It also decides teardown in
    /// PerformQuitMap and routing in ContinueToNextState and OnBackPressed.
    /// </summary>
    private NexusQuitMapPopupView.QuitMode _quitMode;

    /// <summary>
    /// Kept so it can be forwarded when this view reopens itself in another mode, and passed on to
    /// the revive confirmation popup.
    /// </summary>
    private BattleTransitionInfo _battleTransitionInfo;

    /// <summary>
    /// REVIVE is the only mode treated as a death; it alone shows the potion counter and the revive
    /// button.
    /// </summary>
    public bool IsDueToDeath() { return _quitMode == NexusQuitMapPopupView.QuitMode.REVIVE; }

    /// <summary>
    /// Optional, from CONTINUE_CALLBACK_KEY. When set, ContinueToNextState hands the screen change
    /// to the caller instead of entering MainScreenState.
    /// </summary>
    private System.Action _continueCallback;

    private NexusQuitMapElements Elements
    {
        get { return (NexusQuitMapElements)_elements; }
    }

    private StoreItemDO _itemToPurchase;

    /// <summary>
    /// Set by OnRevive and cleared by OnQuitMapWithConfirmation. UIC_OnRevealed resumes a revive
    /// purchase only while it is true.
    /// </summary>
    private bool _lastClickedRevive;

    public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab(NEXUS_QUIT_MAP_POPUP);
        return base.UIC_Initialize(callback);
    }

    /// <summary>
    /// The home button is hidden in REVIVE and CONFIRM, so the player can leave only through this
    /// popup's buttons.
    /// </summary>
    public override bool GU_TopUIHomeButtonEnabled()
    {
        return _quitMode != NexusQuitMapPopupView.QuitMode.REVIVE && _quitMode != NexusQuitMapPopupView.QuitMode.CONFIRM;
    }

    /// <summary>
    /// Same rule as GU_TopUIHomeButtonEnabled, applied to the whole top bar.
    /// </summary>
    public override bool GU_TopUIEnabled()
    {
        return _quitMode != NexusQuitMapPopupView.QuitMode.REVIVE && _quitMode != NexusQuitMapPopupView.QuitMode.CONFIRM;
    }

    /// <summary>
    /// Loads the map into the loot row and snapshots its loot. A missing MapLootElements component
    /// is only logged; every later use of _mapLootElements checks for null.
    /// </summary>
    private void SetMapLootElements()
    {
        _mapLootElements = this.Elements.LootContainer.GetComponent<MapLootElements>();
        if(_mapLootElements != null)
        {
            _mapLootElements.SetData(_nexusMap);
            _mapLootElements.TakeLootSnapshot(_nexusMap);
        }
        else
        {
            this.LogWarning("MapLootElements came back Null");
        }
    }

    private void SetLootContainerItems()
    {
        if (_mapLootElements != null)
        {
            int numberOfItems = _mapLootElements.NumberOfLootTypesWon();
            // Example: 2 loot types won gives x = 0.5 + (4 - 2) * 0.125 = 0.75, and all 4 gives
            // 0.5. With 0 the row would sit at 1.0, but the row is disabled further down in that
            // case.
            this.Elements.LootContainer.positionAndSize.x = LOOT_ITEMS_START_OFFSET + (MAX_NUMBER_OF_LOOT_ITEMS - numberOfItems) * HALF_LOOT_ITEM_WIDTH;
        }
    }

    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        // The callback is read before the map check so that even the missing-map early exit can
        // hand control back to the caller.
        if(HasTransitionInfoItem(CONTINUE_CALLBACK_KEY))
        {
            _continueCallback = (System.Action) GetTransitionInfoItem(CONTINUE_CALLBACK_KEY);
        }

        if(HasTransitionInfoItem(NEXUS_MAP_KEY))
        {
            _nexusMap = (NexusMapDO)GetTransitionInfoItem(NEXUS_MAP_KEY);
        }
        else
        {
            this.LogError("NexusQuitMapPopupView should always be passed a transitionInfo containing the Nexus map");
            // _quitMode is still NORMAL at this point, so without a callback this enters
            // MainScreenState and destroys the popup.
            ContinueToNextState();
            return;
        }

        // Loot must be loaded before the row is positioned and before doesPlayerHaveLoot is
        // computed below.
        SetMapLootElements();
        SetLootContainerItems();

        if(HasTransitionInfoItem(QUIT_MODE_KEY))
        {
            _quitMode = (NexusQuitMapPopupView.QuitMode)GetTransitionInfoItem(QUIT_MODE_KEY);
        }

        // Each button is enabled only in the modes whose switch case below wires its click
        // handler. QuitMapButton serves both NORMAL and REVIVE, with different handlers.
        this.Elements.PotionsContainer.setEnabled(IsDueToDeath());
        this.Elements.ReviveButtonContainer.setEnabled(IsDueToDeath());
        this.Elements.StayButton.setEnabled(_quitMode == NexusQuitMapPopupView.QuitMode.NORMAL);
        this.Elements.QuitMapButton.setEnabled(_quitMode == NexusQuitMapPopupView.QuitMode.REVIVE || _quitMode == NexusQuitMapPopupView.QuitMode.NORMAL);
        this.Elements.ConfirmButton.setEnabled(_quitMode == NexusQuitMapPopupView.QuitMode.EXPIRED);
        this.Elements.ConfirmYesButton.setEnabled(_quitMode == NexusQuitMapPopupView.QuitMode.CONFIRM);
        this.Elements.ConfirmNoButton.setEnabled(_quitMode == NexusQuitMapPopupView.QuitMode.CONFIRM);

        // Chooses both the loot row or the no-loot panel, and the normal or no-loot body text in
        // the cases below.
        bool doesPlayerHaveLoot = _mapLootElements != null && _mapLootElements.NumberOfLootTypesWon() > 0;
        this.Elements.LootContainer.setEnabled(doesPlayerHaveLoot);
        this.Elements.NoLootContainer.setEnabled(!doesPlayerHaveLoot);

        switch(_quitMode)
        {
            case NexusQuitMapPopupView.QuitMode.CONFIRM:
                // "No" in CONFIRM does not close anything; OnImNotSure reopens this view in REVIVE
                // mode.
                this.Elements.ConfirmNoButton.clickUpCallback = OnImNotSure;
                this.Elements.ConfirmYesButton.clickUpCallback = OnQuitMapConfirmation;
                this.Elements.QuitMapTitle.label.text = _localizationManager.Localize(NEXUS_QUIT_MAP_TITLE);
                string bodyKeyQuit = doesPlayerHaveLoot ? NEXUS_QUIT_MAP_BODY : NEXUS_QUIT_MAP_BODY_NO_LOOT;
                this.Elements.QuitMapBody.label.text = _localizationManager.Localize(bodyKeyQuit);
                this.Elements.ConfirmNoButton.label.text = _localizationManager.Localize(NEXUS_QUIT_MAP_REVIVE_RETREAT_BUTTON);
                this.Elements.ConfirmYesButton.label.text = _localizationManager.Localize("CONFIRM_DIALOG_YES");
                break;
            case NexusQuitMapPopupView.QuitMode.EXPIRED:
                // An expired map only needs acknowledging. The body is formatted with the map's
                // localized title.
                this.Elements.ConfirmButton.clickUpCallback = OnQuitMapSilent;
                this.Elements.QuitMapTitle.label.text = _localizationManager.Localize(NEXUS_MAP_EXPIRED_TITLE);
                this.Elements.QuitMapBody.label.text = _localizationManager.LocalizeAndFormat(NEXUS_MAP_EXPIRED_BODY,_localizationManager.Localize(_nexusMap.TitleKey));
                this.Elements.ConfirmButton.label.text = _localizationManager.Localize(NEXUS_MAP_EXPIRED_CONFIRM);
                break;
            case NexusQuitMapPopupView.QuitMode.REVIVE:
                // Retreating from REVIVE goes through a second CONFIRM step instead of quitting at
                // once.
                this.Elements.QuitMapButton.clickUpCallback = OnQuitMapWithConfirmation;
                this.Elements.ReviveButton.clickUpCallback = OnRevive;
                this.Elements.QuitMapTitle.label.text = _localizationManager.Localize(NEXUS_QUIT_MAP_REVIVE_TITLE);
                string bodyKeyRevive = doesPlayerHaveLoot ? NEXUS_QUIT_MAP_REVIVE_BODY : NEXUS_QUIT_MAP_REVIVE_BODY_NO_LOOT;
                this.Elements.QuitMapBody.label.text = _localizationManager.Localize(bodyKeyRevive);
                this.Elements.QuitMapButton.label.text = _localizationManager.Localize(NEXUS_QUIT_MAP_REVIVE_RETREAT_BUTTON);
                this.Elements.ReviveLabel.label.text = _localizationManager.Localize(NEXUS_QUIT_MAP_REVIVE_BUTTON);
                // The selected node's cost is shown as a negative, e.g. a cost of 3 becomes "-3".
                // The next line shows potions on hand against the event cap, such as "2 / 10".
                this.Elements.ReviveCostLabel.label.text = string.Concat("-",_nexusMap.SelectedNode.PotionCost.ToString());
                this.Elements.PotionsLabel.label.text = string.Format("{0} / {1}", _domain.Player.CurrencyOnHand(CurrencyType.PremiumEnergy), _domain.NexusMapEventCollection.PotionMaxCap);
                break;
            default:
                this.Elements.QuitMapButton.clickUpCallback = OnQuitMap;
                this.Elements.StayButton.clickUpCallback = OnClose;
                this.Elements.QuitMapTitle.label.text = _localizationManager.Localize(NEXUS_QUIT_MAP_TITLE);
                string bodyKeyDefault = doesPlayerHaveLoot ? NEXUS_QUIT_MAP_BODY : NEXUS_QUIT_MAP_BODY_NO_LOOT;
                this.Elements.QuitMapBody.label.text = _localizationManager.Localize(bodyKeyDefault);
                this.Elements.QuitMapButton.label.text = _localizationManager.Localize(NEXUS_QUIT_MAP_RETREAT_BUTTON);
                this.Elements.StayButton.label.text = _localizationManager.Localize(NEXUS_QUIT_MAP_STAY_BUTTON);
                break;
        }

        // Re-lays out the container after the buttons in it were enabled or disabled above.
        this.Elements.ConfirmContainer.refreshRect();

        // Stored for forwarding only; DestroyBattleSystem reads the transition info again by
        // itself.
        if(HasTransitionInfoItem(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO))
        {
            _battleTransitionInfo = (BattleTransitionInfo)GetTransitionInfoItem(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO);
        }

        _globalUi.Top.AutoUpdateOnDomainChange(true);
        _globalUi.Top.ReleasePremiumCurrencyAnimation();
        _globalUi.Top.ReleaseSoftCurrencyAnimation();
    }

    /// <summary>
    /// When the view is revealed again, for example after the purchase popup opened by OnRevive
    /// closes, a revive the player already requested goes ahead if they now hold enough potions.
    /// </summary>
    public override void UIC_OnRevealed()
    {
        if (IsDueToDeath() && _domain.Player.CurrencyOnHand(CurrencyType.PremiumEnergy) >= _nexusMap.SelectedNode.PotionCost && _lastClickedRevive)
        {
            PurchasePotion();
        }
    }

    /// <summary>
    /// Lets the loot row react to the popup being hidden before the base class hides it.
    /// </summary>
    public override bool UIC_Hide(UIC_Callback callback)
    {
        if (_mapLootElements != null)
        {
            _mapLootElements.OnHidden();
        }
        return base.UIC_Hide(callback);
    }

    /// <summary>
    /// NORMAL-mode retreat, which quits without an extra confirmation step.
    /// </summary>
    private void OnQuitMap(iGUI.iGUIElement caller = null)
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();

        PerformQuitMap();
    }

    /// <summary>
    /// Reopens this view in REVIVE mode. Only the map, the mode and the battle info are passed, so
    /// a continue callback or AFTER_CONFIRM_QUIT_TRANSITION_TO_EVENT given to this instance is not
    /// carried over.
    /// </summary>
    private void OnImNotSure(iGUI.iGUIElement caller = null)
    {
        var transitionOptions = new System.Collections.Hashtable();
        transitionOptions.Add(NEXUS_MAP_KEY, _nexusMap);
        transitionOptions.Add(QUIT_MODE_KEY, NexusQuitMapPopupView.QuitMode.REVIVE);
        transitionOptions.Add(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);

        UIC.ShowView<NexusQuitMapPopupView>(transitionOptions, true, null);
    }

    /// <summary>
    /// Clears the revive flag and reopens this view in CONFIRM mode. The battle info key is added
    /// even when its value is null; DestroyBattleSystem then reports that as an error.
    /// </summary>
    private void OnQuitMapWithConfirmation(iGUI.iGUIElement caller = null)
    {
        _lastClickedRevive = false;
        AudioPoolSystem.Instance.PlayPopupCloseSound();

        var transitionOptions = new System.Collections.Hashtable();
        transitionOptions.Add(NEXUS_MAP_KEY, _nexusMap);
        transitionOptions.Add(QUIT_MODE_KEY, NexusQuitMapPopupView.QuitMode.CONFIRM);
        transitionOptions.Add(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
        UIC.ShowView<NexusQuitMapPopupView>(transitionOptions, true, null);
    }

    private void OnQuitMapConfirmation(iGUI.iGUIElement caller = null)
    {
        PerformQuitMap();
    }

    /// <summary>
    /// Records the retreat, then asks the server to reset the map's progress behind a darkened
    /// input-blocking overlay. The local reset and the move to the next state happen only on
    /// success. A failure is only logged, and the popup stays open.
    /// </summary>
    private void PerformQuitMap()
    {
        if (_nexusMap != null)
        {
            // The second part of value3 is "0" here to mark a retreat; PurchasePotion sends the
            // same event id with "1".
            this._synergyProxy.SendGameTelemetryEvent(
                2963,                                                             // system tracking event id (Nexus Retreat)
                SynergyTrackingEventKey.nexusCurrentNode,                         //key1
                string.Format("{0},{1}",_nexusMap.CurrentNodeStep.ToString(),_nexusMap.MapDefinition.Id),                              //value1
                SynergyTrackingEventKey.nexusPotionsOnHand,                       // key2
                _domain.Player.CurrencyOnHand(CurrencyType.PremiumEnergy).ToString(),  // value2 - potions on hand
                SynergyTrackingEventKey.nexusPlayerLevel,                         // key3
                string.Format("{0}, {1}", _domain.Player.Level.ToString(), "0")                 // value3 - "Nexus player level, revive (Boolean 1 or 0)
            );
        }

        ShowAsyncBlockInputBO(BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT", null);
        _resetMapProgressService.Call
        (
            new ServiceActions
            {
                Succeeded = () =>
                {
                    ResetProgressAndContinue();
                },
                Failed = (error) =>
                {
                    this.LogError("NexusQuitMapPopupView failed to reset nexus map progress for RPC call ResetProgressNexus. Mode: "+_quitMode+". Error: " + error);
                },
                Completed = () =>
                {
                    // In REVIVE and CONFIRM modes the battle system is torn down whether the reset
                    // succeeded or failed.
                    if(IsDueToDeath() || _quitMode == NexusQuitMapPopupView.QuitMode.CONFIRM)
                    {
                        DestroyBattleSystem();
                    }
                    HideAsyncBlockInputBO();
                }
            },
            new Protos.ResetMapProgressRequest
            {
                MapId = _nexusMap.Id,
                EventId = _nexusMap.NexusEvent.Id
            }
        );
    }

    /// <summary>
    /// Acknowledges an EXPIRED map: marks the event's expiry as seen and resets the map locally
    /// without calling the reset service. Because the mode is EXPIRED, ContinueToNextState then
    /// only closes the popup unless a continue callback was given.
    /// </summary>
    private void OnQuitMapSilent(iGUI.iGUIElement caller = null)
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();
        if(_quitMode == NexusQuitMapPopupView.QuitMode.EXPIRED)
        {
            _nexusMap.NexusEvent.MarkExpiredEventSeen();
        }
        ResetProgressAndContinue();
    }

    /// <summary>
    /// Shuts down the battle behind the popup, using the battle info in this view's own transition
    /// info. A missing key only warns, and a key with a null value logs an error; in both cases
    /// nothing is torn down.
    /// </summary>
    private void DestroyBattleSystem()
    {
        BattleTransitionInfo battleTransitionInfo = null;
        if (HasTransitionInfoItem(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO))
        {
            battleTransitionInfo = (BattleTransitionInfo)GetTransitionInfoItem(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO);
        }
        else
        {
            this.LogWarning("BattleTransitionInfo was not passed into the BATTLE_TRANSITION_INFO key, cannot shutdown BattleSystem.  This situation is ok if this happens the first time in the Nexus Map Screen after restarting a client on the revive screen.");
            return;
        }

        if (battleTransitionInfo != null)
        {
            battleTransitionInfo.BattleScreen.DestroyBattleSystem();
        }
        else
        {
            this.LogError("BattleTransitionInfo was not passed in via transitionInfo, cannot shutdown BattleSystem");
            return;
        }
    }

    /// <summary>
    /// Runs only after the server reset succeeded, or in EXPIRED mode, where no server call is made
    /// at all.
    /// </summary>
    private void ResetProgressAndContinue()
    {
        _nexusMap.ResetProgressNexus();

        ContinueToNextState();
    }

    /// <summary>
    /// A continue callback takes precedence. Otherwise every mode except EXPIRED enters
    /// MainScreenState with the hub popup key, optionally naming the event from
    /// AFTER_CONFIRM_QUIT_TRANSITION_TO_EVENT. The popup is destroyed in every case.
    /// </summary>
    private void ContinueToNextState()
    {
        if(_continueCallback != null)
        {
            this.Log("Letting caller handle screen transition");
            _continueCallback();
        }
        else if(_quitMode != QuitMode.EXPIRED)
        {
            Hashtable transitionInfo = new Hashtable();
            // set the main screen to the Pve Hub
            transitionInfo.Add("initMainScreenPopup", "SHOW_PVE_HUB_KEY");

            // pass info about which event to send the player back to in the Nexus hub (event details with "Continue" button instead of "Play")
            if (TransitionInfo.ContainsKey(AFTER_CONFIRM_QUIT_TRANSITION_TO_EVENT))
            {
                transitionInfo.Add("ShowNexusEvent", TransitionInfo[AFTER_CONFIRM_QUIT_TRANSITION_TO_EVENT]);
            }
            
            _stateController.EnterState<MainScreenState>(transitionInfo, BusyOverlay.BusyOverlayMode.rotatingTips, 0, "CLICKCATCHER_WAIT");
        }
        Destroy();
    }

    /// <summary>
    /// Completion step of PurchasePotion: drops the overlay and closes this popup whatever the
    /// service result was.
    /// </summary>
    private void DismissCleanUp()
    {
        HideAsyncBlockInputBO();
        Destroy();
    }

    private void OnClose(iGUI.iGUIElement caller = null)
    {
        AudioPoolSystem.Instance.PlayPopupCloseSound();
        Destroy();
    }

    /// <summary>
    /// Records that revive was requested. If potions are short, it opens BuyRevivePopupView for the
    /// pack chosen by FindMostAppropriatePotionItemToPurchase; otherwise it pays straight away.
    /// </summary>
    private void OnRevive(iGUI.iGUIElement caller)
    {
        _lastClickedRevive = true;
        AudioPoolSystem.Instance.PlayPopupCloseSound();

        if (_domain.Player.CurrencyOnHand(CurrencyType.PremiumEnergy) < _nexusMap.SelectedNode.PotionCost)
        {
            _itemToPurchase = FindMostAppropriatePotionItemToPurchase();

            if (_itemToPurchase == null)
            {
                // With no suitable pack the revive cannot proceed. Dismissing the message leads to
                // OnErrorMessageBox, which returns to the main screen.
                _messageManager.ShowMessage(LocalizationManager.Instance.Localize("ERROR_SERVICE_CALL_FAILED_TITLE"), LocalizationManager.Instance.Localize("ERROR_SERVICE_CALL_FAILED_MESSAGE"), OnErrorMessageBox);
                return;
            }

            var transitionOptions = new System.Collections.Hashtable()
            {
                { "ITEM_TO_PURCHASE_TRANSITION", _itemToPurchase }
            };

            _uiController.ShowView<BuyRevivePopupView>(transitionOptions, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
        }
        else
        {
            PurchasePotion();
        }
    }

    /// <summary>
    /// Pays the selected node's potion cost to continue the map. On success the map's Reset flag is
    /// cleared and the revive confirmation is shown. Whatever the result, Completed hides the
    /// overlay and destroys this popup.
    /// </summary>
    private void PurchasePotion()
    {
        ShowAsyncBlockInputBO(BusyOverlay.BusyOverlayMode.darkenedScreen, 0f, "CLICKCATCHER_WAIT", null);
        _payToContinueService.Call
            (
                new ServiceActions
                {
                    Succeeded = () =>
                    {
                        _nexusMap.Reset = false;
                        ShowReviveConfirmation();

                    },
                    Failed = (error) =>
                    {
                        this.LogError("Server returned error for PayToContinueService called by NexusQuitMapPopupView");
                    },
                    Completed = () =>
                    {
                        DismissCleanUp();
                    }
                },
            new Protos.PayToContinueRequest
            {
                MapId = _nexusMap.Id,
                EventId = _nexusMap.NexusEvent.Id
            }
        );


        // Sent right after the request is issued, independent of the payment's outcome, with the
        // revive flag "1".
        if (_nexusMap != null)
        {
            this._synergyProxy.SendGameTelemetryEvent(
                2963,                                                             // system tracking event id
                SynergyTrackingEventKey.nexusCurrentNode,                         //key1
                string.Format("{0},{1}", _nexusMap.CurrentNodeStep.ToString(), _nexusMap.MapDefinition.Id),                              //value1
                SynergyTrackingEventKey.nexusPotionsOnHand,                       // key2
                _domain.Player.CurrencyOnHand(CurrencyType.PremiumEnergy).ToString(),  // value2 - potions on hand
                SynergyTrackingEventKey.nexusPlayerLevel,                         // key3
                string.Format("{0}, {1}", _domain.Player.Level.ToString(), "1")                 // value3 - "Nexus player level, revive (Boolean 1 or 0)
            );
        }
    }

    /// <summary>
    /// Re-enables the world elements and the current scene, returns to the main screen, then closes
    /// this popup.
    /// </summary>
    private void OnErrorMessageBox()
    {
        _worldSceneSystem.SetWorldElementsActive(true);
        _worldSceneSystem.SetCurrentSceneActive(true);
        _stateController.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
        Destroy();
    }

    /// <summary>
    /// Passes the map under "map" and, when present, the battle info; these are the two keys
    /// NexusReviveConfirmationPopupView reads. The revive animation plays only when battle info
    /// exists.
    /// </summary>
    private void ShowReviveConfirmation()
    {
        var transitionOptions = new System.Collections.Hashtable { { "map", _nexusMap } };
        if(_battleTransitionInfo != null)
        {
            transitionOptions.Add(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
            _battleTransitionInfo.BattleScreen.PlayReviveAnimation();
        }
        UIC.ShowView<NexusReviveConfirmationPopupView>(transitionOptions);
    }

    /// <summary>
    /// Picks a potion pack for the shortfall, delta = cost - potions on hand, among PremiumEnergy
    /// items priced in premium currency. An exact quantity match returns at once. Otherwise the
    /// smallest pack larger than delta wins, and failing that a single-potion pack. Example: cost 5
    /// with 2 on hand gives delta 3; packs of 1, 5 and 10 return the 5-pack, while packs of 1 and 3
    /// return the 3-pack.
    /// </summary>
    StoreItemDO FindMostAppropriatePotionItemToPurchase()
    {
        StoreItemDO singlePotionItem = null;
        StoreItemDO remainderItem = null;
        int reviveCostDelta = _nexusMap.SelectedNode.PotionCost - _domain.Player.CurrencyOnHand(CurrencyType.PremiumEnergy);

        foreach (StoreItemDO storeItem in _domain.Store.StoreItems.Values)
        {
            if (storeItem.ItemType == ItemType.PremiumEnergy
                && storeItem.Offer.CurrencyType == CostType.Premium)
            {
                if (storeItem.Quantity == 1)
                {
                    singlePotionItem = storeItem;
                }
                if (storeItem.Quantity > reviveCostDelta)
                {
                    // On equal quantities the pack seen first is kept, following the enumeration
                    // order of the store items.
                    if (remainderItem == null || remainderItem.Quantity > storeItem.Quantity)
                    {
                        remainderItem = storeItem;
                    }
                }
                if (storeItem.Quantity == reviveCostDelta)
                {
                    // found exact match
                    return storeItem;
                }
            }
        }

        if (remainderItem != null)
        {
            this.LogWarning("Couldn't find potion item for required quantity " + (reviveCostDelta) + " forcing user to purchase a larger than necessary potion pack");
            return remainderItem;
        }

        if (singlePotionItem != null)
        {
            this.LogWarning("Couldn't find potion item for required quantity " + (reviveCostDelta) + " forcing user to purchase one potion at a time");
            return singlePotionItem;
        }

        this.LogError("Couldn't find potion item in the store, user's progress will be blocked");
        return null;
    }

    /// <summary>
    /// Back runs the main action of each mode. In CONFIRM it confirms the retreat, in REVIVE it
    /// moves to the CONFIRM step, in EXPIRED it acknowledges, and in NORMAL it closes the popup and
    /// stays on the map.
    /// </summary>
    public override bool OnBackPressed()
    {
        switch(_quitMode)
        {
            case NexusQuitMapPopupView.QuitMode.CONFIRM:
                OnQuitMapConfirmation();
                break;
            case NexusQuitMapPopupView.QuitMode.EXPIRED:
                OnQuitMapSilent();
                break;
            case NexusQuitMapPopupView.QuitMode.REVIVE:
                OnQuitMapWithConfirmation();
                break;
            default:
                OnClose();
                break;
        }

        return true;
    }
}
