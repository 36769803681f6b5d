/*
 * Drives a rune screen inside a popup, with two modes that share one pair of slots. In assign mode
 * the player drags runes from a paged roster onto two activation slots, and the view sends an
 * apply request before playing an activation sequence. In craft mode the player drops one rune
 * into a slot, a matching rune with the same definition fills the other slot, and the view sends a
 * single, all-type or all-rarity craft request. Loading finishes only after both the GetRunes call
 * and the rune icon pool report back, and the UI resources are ready only after the drag root
 * loads. The shared state is held in _inactiveSlottedRunes (pending assignments),
 * _craftingSlottedRunes, _runeDragObjectsInTray (tray runes keyed by UUID) and the userData of the
 * two drop locations. RefreshRunesScreen rebuilds the roster, the slots and the buttons from that
 * state, and most actions end by calling it.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Protos;
using iGUI;


/// <summary>
/// The view is also its own popup controller: Controller returns this. The parent, which arrives
/// through the transition info, gets called back on shows, hides, occlusion, drags, UI locking and
/// rune changes.
/// </summary>
public class ItemEquipPopupView : PopupView, IItemEquipPopupController
{
    #region Constants
    /// <summary>
    /// Transition-info key whose value is read as a List&lt;RuneDO&gt; of opponent runes. When the
    /// value is absent or of another type, SetupOpponentRunes hides the opponent rune container.
    /// </summary>
    public const string POPUP_OPPONENT_RUNE_LIST = "OpponentRuneList";
    /// <summary>
    /// Transition-info key for the IItemEquipPopupParentController. It is required: UIC_Initialize
    /// logs an error and destroys the view when the key does not resolve to that interface.
    /// </summary>
    public const string POPUP_PARENT_CONTROLLER = "PopupParentController";
    /// <summary>
    /// Transition-info key for a boxed bool. An absent key counts as false. The value controls the
    /// scrim, the close button and whether the assign/craft mode buttons are shown.
    /// </summary>
    public const string POPUP_IN_CLOSEABLE_MODE = "IsInCloseablePopupMode";
    /// <summary>
    /// ApplyRunesFailed searches the error text for this substring. On a match it shows the
    /// expired-rune message and stays on this screen instead of leaving for the main screen.
    /// </summary>
    private const string RECORD_NOT_FOUND_ERROR = "RECORDNOTFOUND";

    private const string TITLE_FORMAT_LOC_STRING = "RUNES_TITLE_TEXT_NO_COUNT";
    private const string CALL_TO_ACTION_LOC_STRING = "RUNES_CTA_TEXT";
    private const string CRAFT_CALL_TO_ACTION_LOC_STRING = "RUNES_CRAFT_CTA_TEXT";
    private const string RUNE_REPLACEMENT_CONFIRMATION_TITLE_LOC_STRING = "RUNE_REPLACEMENT_CONFIRMATION_TITLE";
    private const string RUNE_REPLACEMENT_CONFIRMATION_MESSAGE_LOC_STRING = "RUNE_REPLACEMENT_CONFIRMATION_MESSAGE";
    private const string RUNE_APPLY_CHANGES_CONFIRMATION_TITLE_LOC_STRING = "RUNE_APPLY_CHANGES_CONFIRMATION_TITLE";
    private const string RUNE_APPLY_CHANGES_CONFIRMATION_MESSAGE_LOC_STRING = "RUNE_APPLY_CHANGES_CONFIRMATION_MESSAGE";
    /// <summary>
    /// Size of the roster window. The page buttons move the window by half of this, 20 runes, so
    /// consecutive pages overlap by 20 runes.
    /// </summary>
    private const int MAX_RUNES_PER_PAGE = 40;
    /// <summary>
    /// Both the activation slots and the crafting slots come in pairs. Several methods also
    /// hard-code indices 0 and 1 and the two drop-location elements, so those must change together
    /// with this count.
    /// </summary>
    private const int SLOT_COUNT = 2;

    private const string RUNE_CRAFT_ALL_TYPE_BUTTON_STRING = "RUNE_CRAFT_ALL_TYPE_BUTTON";
    private const string RUNE_CRAFT_ALL_RARITY_BUTTON_STRING = "RUNE_CRAFT_ALL_RARITY_BUTTON";
    private const string RUNE_ASSIGN_MODE_BUTTON_STRING = "RUNE_ASSIGN_MODE_BUTTON";
    private const string RUNE_CRAFT_MODE_BUTTON_STRING = "RUNE_CRAFT_MODE_BUTTON";
    private const string RUNE_CRAFT_MULTIPLE_TITLE_STRING = "RUNE_CRAFT_MULTIPLE_TITLE";
    private const string RUNE_CRAFT_ALL_TYPE_DESCRIPTION_STRING = "RUNE_CRAFT_ALL_TYPE_DESCRIPTION";
    private const string RUNE_CRAFT_ALL_RARITY_DESCRIPTION_STRING = "RUNE_CRAFT_ALL_RARITY_DESCRIPTION";
    private const string RUNE_CRAFT_BUTTON_STRING = "RUNE_CRAFT_BUTTON";
    private const string RUNE_CRAFT_MULTIPLE_BUTTON_STRING = "RUNE_CRAFT_MULTIPLE_BUTTON";
    private const string RUNE_CRAFT_MULTIPLE_CONFIRM_RARITY_STRING = "RUNE_CRAFT_MULTIPLE_CONFIRM_RARITY";
    private const string RUNE_CRAFT_MULTIPLE_CONFIRM_TYPE_STRING = "RUNE_CRAFT_MULTIPLE_CONFIRM_TYPE";
    private const string RUNE_NOT_TWINS_STRING = "RUNE_NOT_TWINS";
    private const string RUNE_NOT_CRAFTABLE_STRING = "RUNE_NOT_CRAFTABLE";
    private const string RUNE_SINGLE_CONFIRMATION_LABEL_STRING = "RUNE_SINGLE_CONFIRMATION_LABEL";
    private const string RUNE_SINGLE_CRAFTING_COMPLETE_LABEL_STRING = "RUNE_SINGLE_CRAFTING_COMPLETE_LABEL";
    private const string RUNE_SINGLE_CONFIRMATION_CRAFT_BUTTON_STRING = "RUNE_SINGLE_CONFIRMATION_CRAFT_BUTTON";
    private const string RUNE_SINGLE_CONFIRMATION_CANCEL_BUTTON_STRING = "RUNE_SINGLE_CONFIRMATION_CANCEL_BUTTON";
    private const string RUNE_SINGLE_CONFIRMATION_OK_BUTTON_STRING = "RUNE_SINGLE_CONFIRMATION_OK_BUTTON";
    private const string RUNE_CRAFT_MULTIPLE_CONFIRM_TITLE_STRING = "RUNE_CRAFT_MULTIPLE_CONFIRM_TITLE";
    private const string RUNE_CRAFT_MULTIPLE_CRAFTED_COUNT_STRING = "RUNE_CRAFT_MULTIPLE_CRAFTED_COUNT";

    /// <summary>
    /// Used with ROSTER_HEIGHT to size the rune detail panel. On a 1920x1080 screen the roster
    /// takes 1080*0.88*0.47 ≈ 446.7 px, so the panel is about 1473.3 px wide.
    /// </summary>
    public const float ROSTER_ASPECT_RATIO = 0.47f;
    public const float ROSTER_HEIGHT = 0.88f;

    #endregion

    /// <summary>
    /// Pairs a rune's domain object with the pooled icon element that shows it. Tray entries, slot
    /// entries and the dragged rune all use this shape. Slot entries are rebuilt on every
    /// RefreshSlottedRunes, so each refresh creates a new object for the same rune.
    /// </summary>
    private class RuneDragObject
    {
        public RuneDO Domain;
        public RuneRosterSmartElements Elements;
    }

    /// <summary>
    /// Picks which slot array is in use: ASSIGN reads and writes _inactiveSlottedRunes, CRAFT reads
    /// and writes _craftingSlottedRunes. GetAvailableRunes, RefreshSlottedRunes and the drop
    /// handlers all branch on it.
    /// </summary>
    private enum DISPLAY_STATE
    {
        ASSIGN,
        CRAFT
    }

    [Inject]
    private CraftRunesService _craftRunesService;

    /// <summary>
    /// Set in UIC_OnOccluded and cleared in UIC_OnRevealed. While it is true, UIC_Update keeps the
    /// roster grid locked and RuneIconClickedDown ignores presses.
    /// </summary>
    bool _isOccluded = false;
    /// <summary>
    /// Seconds used for the scrim fade, for both side fades and for the first wait of
    /// PlayRuneActivationFlow.
    /// </summary>
    private const float DEFAULT_SCRIM_DUCK_TIME = 0.5f;
    private const string RUNE_ROSTER_SMART = "RuneRosterSmart";
    /// <summary>
    /// Resource key of the root the dragged icon is placed under. It is loaded in
    /// UIC_LoadUIResources and resolved in SmartObjectsReady.
    /// </summary>
    private const string NEW_ROSTER_UNIT_DRAG_ROOT = "ui.NewRosterUnitRoot";

    /// <summary>
    /// Index, within the sorted available-rune list, of the first rune shown in the roster.
    /// RefreshRuneRoster clamps it and writes the clamped value back, so page buttons always start
    /// from a valid index.
    /// </summary>
    private int _currentRosterRuneListStartIndex = 0;
    /// <summary>
    /// Position and size given to an icon placed in an activation slot, applied at the end of
    /// PopulateRuneSlot.
    /// </summary>
    private readonly Rect CONTAINER_RECT = new Rect(0.5f, 0.5f, 1, 1);

    /// <summary>
    /// Seconds the apply/cancel container must stay shown before UIC_Update starts calling
    /// PulseApplyButton.
    /// </summary>
    private const float PULSE_APPLY_AFTER_IDLE_TIME_THRESHOLD = 4f;

    [Inject]
    private MissionsHelper _missionsHelper;

    /// <summary>
    /// Not a constant despite its casing. UIC_Show sets it once the roster width is known.
    /// OnDragCallback compares per-callback pointer movement against it.
    /// </summary>
    private float DRAG_THRESHOLD;
    private const float
        SHOW_RUNE_DETAILS_PANEL_DELAY = 2.0f;
    private const float
        MOUSE_MOVE_THRESHOLD = 1.0f;

    /// <summary>
    /// True while the replace-rune confirmation from ReleaseRuneInWorld is open; both dialog
    /// answers reset it.
    /// </summary>
    private bool _showingConfirmReplacementMessage = false;

    private iGUIRoot _draggingRoot = null;
    /// <summary>
    /// The pressed tray rune, set by RuneIconClickedDown only for runes that may be dragged. The
    /// drag, drop and tap callbacks do nothing while it is null, and DragPanelCleanup clears it.
    /// </summary>
    private RuneDragObject _draggingRuneObject = null;
    /// <summary>
    /// The pooled icon that follows the pointer during a drag. DragPanelCleanup returns it to the
    /// pool.
    /// </summary>
    private RuneRosterSmartElements _draggingRuneElements = null;
    /// <summary>
    /// Seconds the apply/cancel container has been shown without fading down; feeds the pulse in
    /// UIC_Update.
    /// </summary>
    private float _applyCancelIdleTimer = 0f;

    private float _horizontalMovement = 0f;
    private float _verticalMovement = 0f;
    /// <summary>
    /// Latches once a single drag step reaches DRAG_THRESHOLD and stays set until
    /// ResetDraggingFlags runs on the next press.
    /// </summary>
    private bool _hasDragExceededThreshold = false;
    /// <summary>
    /// True once the drag icon has been placed and scaled. After that, the roster-area test no
    /// longer gates its movement.
    /// </summary>
    private bool _hasAlreadyShownIcon = false;

    /// <summary>
    /// Every texture loaded into an image by this view adds a handle here. UIC_Destroy releases and
    /// clears them all.
    /// </summary>
    protected readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
    /// <summary>
    /// Tells UIC_Destroy whether to update the seen-rune count.
    /// UpdateNumberOfRunesSeenAndDisableToUpdateOnExit clears it, and UIC_LoadUIResources sets it
    /// back to true.
    /// </summary>
    private bool _shouldUpdateNumberOfRunesSeenOnExit = true;

    /// <summary>
    /// Tray runes on the current page, keyed by UUID. Click, hover and FTUE code find a rune by
    /// calling ToString on an icon's userData and looking up the result here.
    /// CreateRunesInLeftTrayStartingAtIndex clears and refills it.
    /// </summary>
    private Dictionary<string, RuneDragObject> _runeDragObjectsInTray = new Dictionary<string, RuneDragObject>();

    /// <summary>
    /// Runes dropped on activation slots but not yet sent to the server, indexed by slot. A
    /// non-null entry makes the apply/cancel buttons show and triggers the unsaved-changes prompt.
    /// </summary>
    private RuneDragObject[] _inactiveSlottedRunes = new RuneDragObject[SLOT_COUNT];

    /// <summary>
    /// Set when a drag icon first appears and cleared in DragPanelCleanup; UIC_Update folds it into
    /// the roster grid lock.
    /// </summary>
    private bool _isScrollingLocked = false;

    /// <summary>
    /// Completes UIC_LoadState only after both GetRunesSucceeded and RuneRosterSmartPoolReady have
    /// reported.
    /// </summary>
    private readonly Waiter _loadStateWaiter = new Waiter();
    /// <summary>
    /// Completes UIC_LoadUIResources only after SmartObjectsReady has run.
    /// </summary>
    private readonly Waiter _loadUIResourcesWaiter = new Waiter();

    /// <summary>
    /// Set by the page buttons so that the next tray rebuild shifts the scroll by how far the
    /// anchor rune moved. The rebuild clears it.
    /// </summary>
    private bool _isPageChanged;

    /// <summary>
    /// Set on hover entry and consumed by UIC_Update once the delay rule passes, or cleared by
    /// mouse-out, tap or CloseRuneDetailsIfOpen.
    /// </summary>
    protected bool _showRuneDetailPanelPending;
    /// <summary>
    /// Marks a panel opened by hover, so that mouse-out closes it. A panel opened by a click stays
    /// open after mouse-out.
    /// </summary>
    protected bool _isRuneDetailPanelOpenedByHover = false;
    private RuneDragObject _runeDetailPending = null;
    /// <summary>
    /// Time of the hover entry, measured with Time.realtimeSinceStartup like the other hover
    /// timestamps.
    /// </summary>
    protected float _mouseOverRuneTimestamp;
    /// <summary>
    /// Time the last hover panel opened or was hover-closed; read against MOUSE_MOVE_THRESHOLD.
    /// </summary>
    protected float _runeDetailsShownTimestamp;
    /// <summary>
    /// Holds the loaded drag-root resource. UIC_Destroy releases it all.
    /// </summary>
    private ResourceCollection _smartObjects;
    /// <summary>
    /// Source of every rune icon: tray, slots, drag icon and twins. Elements go back to it through
    /// CleanElement in ReturnRuneElementToPool.
    /// </summary>
    private SmartObjectPool _runeIconSmartObjectPool;
    /// <summary>
    /// The rune whose details are shown. UpdateExpirationLabel reads it every frame while the panel
    /// is open, and OnCloseDetails clears it.
    /// </summary>
    private RuneDO _currentRuneDO = null;
    /// <summary>
    /// Selection image of the icon whose details are shown. It is switched off before another icon
    /// is highlighted and on close.
    /// </summary>
    private iGuiNineSlice _highlightedIcon;
    /// <summary>
    /// Seconds during which OnCloseDetails ignores calls. ShowRuneDetailsPanel sets it to 0.1 and
    /// UIC_Update counts it down.
    /// </summary>
    private float _runeDetailCloseLockout = 0.0f;

    /// <summary>
    /// True for the whole of PlayRuneActivationFlow; OnApply and OnCancel return early while it is
    /// set.
    /// </summary>
    private bool _runeAnimationIsOn = false;
    /// <summary>
    /// Set after a click opens the panel. The next OnCloseDetails call that carries an element, a
    /// click on the close image, is swallowed once and resets this flag.
    /// </summary>
    private bool _isRuneDetailsJustOpen;

    private DISPLAY_STATE _displayState;
    /// <summary>
    /// Descending is the order RuneSortHelper gives. When this is false, RefreshRuneRoster reverses
    /// the list before paging.
    /// </summary>
    private bool _runeSortOrderDescending = true;
    /// <summary>
    /// Mode chosen by the all-type or all-rarity button and sent by OnCraftMultipleConfirm.
    /// </summary>
    private Protos.RuneCraftingMode _desiredCraftMode;
    /// <summary>
    /// The two runes to craft. Both must be non-null for the craft buttons to become active, and
    /// SendCraftServiceCall reads both.
    /// </summary>
    private RuneDragObject[] _craftingSlottedRunes = new RuneDragObject[SLOT_COUNT];
    private bool _isMouseOverRune = false;
    public bool MouseOverRune
    {
        get => _isMouseOverRune;
        protected set => _isMouseOverRune = value;
    }
    /// <summary>
    /// Latest mission id list from MissionStatusUpdatedEvent; each event replaces it.
    /// UnlockAchievements uses it and clears it.
    /// </summary>
    private List<string> _updatedMissionIds = null;

    /// <summary>
    /// Countdown to the next rune expiry. A value of exactly 0 makes UpdateRuneTimers recompute it
    /// on the next frame.
    /// </summary>
    private float _secondsUntilNextRuneExpires;

    private IItemEquipPopupParentController _parentController;
    private ItemEquipPopupElements Elements
    {
        get
        {
            return (ItemEquipPopupElements)_elements;
        }
    }

    public IItemEquipPopupController Controller { get { return this; } }

    /// <summary>
    /// A present key must hold a boxed bool, or the cast throws. An absent key gives false.
    /// </summary>
    private bool IsInCloseableMode
    {
        get
        {
            if (HasTransitionInfoItem(POPUP_IN_CLOSEABLE_MODE))
            {
                return (bool)GetTransitionInfoItem(POPUP_IN_CLOSEABLE_MODE);
            }

            return false;
        }
    }

    /// <summary>
    /// Only closeable mode uses a scrim. PlayRuneActivationFlow also checks this before ducking and
    /// unducking it.
    /// </summary>
    public override bool UseScrim 
    { 
        get 
        {
            return IsInCloseableMode;
        } 
    }

    /// <summary>
    /// Turns on gesture input so the base view forwards drag, drag-end, drag-cancel and tap
    /// callbacks to the overrides below.
    /// </summary>
    public override bool ListenForGestureInput { get { return true; } }

    /// <summary>
    /// Subscribed to _domain.Runes.OnChange in UIC_Show and removed in UIC_Hide, so any change to
    /// the rune collection redraws the screen.
    /// </summary>
    private void OnNewRunesPurchased()
    {
        RefreshRunesScreen();
    }

    /// <summary>
    /// Runs for each drag step. It does nothing while the crafting popup is open or no draggable
    /// rune was pressed. Otherwise it closes any open details and notifies the parent, then decides
    /// whether to show and move the floating icon.
    /// </summary>
    public override void OnDragCallback(Vector3 lastPosition, Vector3 currentPosition)
    {
        base.OnDragCallback(lastPosition, currentPosition);

        if (Elements.RunesScreen_PopupContainer.enabled)
        {
            return;
        }

        if (_draggingRuneObject == null)
            return;

        if (Elements.RuneDetailContainer.enabled)
            OnCloseDetails();

        // Movement is measured between two successive callbacks, not from the press point. With a
        // threshold of 50 px, a drag moving 10 px per step never crosses it.
        _horizontalMovement = Mathf.Abs(lastPosition.x - currentPosition.x);
        _verticalMovement = Mathf.Abs(lastPosition.y - currentPosition.y);

        _parentController.OnStartedRuneDragging();

        // The OR with the old value keeps the threshold latched, so later slow steps still move
        // the icon.
        _hasDragExceededThreshold = _hasDragExceededThreshold || _horizontalMovement >= DRAG_THRESHOLD || _verticalMovement >= DRAG_THRESHOLD;

        if (_hasDragExceededThreshold)
        {
            // Before the icon shows, the drag must be in an acceptable area of the roster side.
            // After it shows, the icon follows the pointer anywhere.
            if (_hasAlreadyShownIcon || UIUtils.IsDragInAcceptableArea(Elements.RunesScreen_RosterSide.rect, lastPosition, currentPosition))
            {
                if (!_hasAlreadyShownIcon)
                {
                    AudioPoolSystem.Instance.PlayRunePickupSound();
                    _isScrollingLocked = true;
                    // Input y grows upward while iGUI y grows downward, so y is flipped and the
                    // icon is centred on the pointer. Pointer (300, 200), screen height 1080 and
                    // an 80x80 container give (260, 840).
                    Rect newPlacement = new Rect(currentPosition.x - _draggingRuneElements.RuneRosterSmartContainer.rect.width / 2f, Screen.height - currentPosition.y - _draggingRuneElements.RuneRosterSmartContainer.rect.height / 2f, 1, 1);
                    _draggingRuneElements.RuneRosterSmartContainer.setPositionAndSize(newPlacement);
                    // The quarter scale applies from the moment the icon first appears.
                    _draggingRuneElements.RuneRosterSmartContainer.setScale(Vector2.one * 0.25f);
                    _hasAlreadyShownIcon = true;
                    CloseRuneDetailsIfOpen();

                }

                Rect dragPanelNewRect = new Rect(currentPosition.x - _draggingRuneElements.RuneRosterSmartContainer.rect.width / 2f, Screen.height - currentPosition.y - _draggingRuneElements.RuneRosterSmartContainer.rect.height / 2f, 1, 1);
                // Positions whose x lies within 2 of zero are skipped, so for that step the icon
                // keeps its previous place and enabled state.
                if ((dragPanelNewRect.x > 2f) || (dragPanelNewRect.x < -2f))
                {
                    _draggingRuneElements.RuneRosterSmartContainer.setPositionAndSize(dragPanelNewRect);
                    _draggingRuneElements.RuneRosterSmartContainer.setEnabled(true);
                }
            }
        }
    }

    /// <summary>
    /// A drop to the right of the roster side's xMax is treated as a drop on the activation side
    /// and tried against the slots. Any other drop tries to take a slotted rune back to the tray.
    /// Either way the drag icon is cleaned up afterwards.
    /// </summary>
    public override void OnDragEndCallback(Vector3 currentPosition)
    {
        base.OnDragEndCallback(currentPosition);

        if (Elements.RunesScreen_PopupContainer.enabled)
        {
            return;
        }

        if (_draggingRuneObject == null)
            return;

        bool isPointInRoster = currentPosition.x > Elements.RunesScreen_RosterSide.rect.xMax;

        if (isPointInRoster)
        {
            ReleaseRuneInWorld(_draggingRuneObject, currentPosition);
        }
        else
        {
            ReleaseRuneInRoster(_draggingRuneObject);
        }

        DragPanelCleanup();
    }

    /// <summary>
    /// Cancelling only removes the drag icon and state; no slot changes.
    /// </summary>
    public override void OnDragCancelCallback()
    {
        if (_draggingRuneObject != null)
        {
            DragPanelCleanup();
        }
    }

    /// <summary>
    /// A tap on a pressed rune opens its details and then clears the pending hover state, so
    /// UIC_Update does not reopen the panel for a hover that began earlier.
    /// </summary>
    public override void OnTapCallback(Vector3 currentPosition)
    {
        base.OnTapCallback(currentPosition);

        if (Elements.RunesScreen_PopupContainer.enabled)
        {
            return;
        }

        if (_draggingRuneObject == null)
            return;

        ShowRuneDetailsPanel(_draggingRuneObject);

        DragPanelCleanup();

        _isRuneDetailPanelOpenedByHover = false;
        _showRuneDetailPanelPending = false;
        _runeDetailPending = null;
    }

    /// <summary>
    /// The parent controller must be resolvable before anything else runs. Without it the view
    /// destroys itself and reports failure instead of calling the base initializer.
    /// </summary>
    public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab("ItemEquipPopupV");

        _parentController = GetTransitionInfoItem(POPUP_PARENT_CONTROLLER) as IItemEquipPopupParentController;
        if (_parentController == null)
        {
            this.LogError("We must have a popup parent controller passed into the Item Equip Popup View.");
            Destroy();
            return false;
        }

        return base.UIC_Initialize(callback);
    }

    /// <summary>
    /// For callers that update the seen-rune count themselves; UIC_Destroy then skips its own
    /// update.
    /// </summary>
    public void UpdateNumberOfRunesSeenAndDisableToUpdateOnExit()
    {
        _domain.Runes.UpdateNumberOfRunesSeen();
        _shouldUpdateNumberOfRunesSeenOnExit = false;
    }

    /// <summary>
    /// The parent is dropped first. ClearLists then returns all tray and slot icons to the pool,
    /// and the texture handles and drag-root resources are released before the base teardown.
    /// </summary>
    public override bool UIC_Destroy(UIC_Callback callback)
    {
        _parentController = null;

        if (_shouldUpdateNumberOfRunesSeenOnExit)
        {
            _domain.Runes.UpdateNumberOfRunesSeen();
        }

        ClearLists();
       
        ResetDraggingFlags();

        foreach (ResourceHandle handle in _textureHandles) handle.Release();
        _textureHandles.Clear();

        if (_smartObjects != null)
        {
            _smartObjects.ReleaseAll();
            _smartObjects = null;
        }

        return base.UIC_Destroy(callback);
    }

    /// <summary>
    /// The waiter is set up before either request starts. Both requests report to it, and null goes
    /// to the base call so that only the waiter invokes the callback.
    /// </summary>
    public override bool UIC_LoadState(UIC_Callback callback)
    {
        _loadStateWaiter
            .Wait(RuneRosterSmartPoolReady)
            .Wait(GetRunesSucceeded)
            .OnFinished(() => callback.Invoke(this, true));

        _domain.MissionStatus.MissionStatusUpdatedEvent += HandleMissionsUpdated;

        // On failure GetRunesFailed leaves for the main screen, and the waiter never finishes.
        Services.GetRunes(new ServiceActions(succeeded: GetRunesSucceeded, failed: GetRunesFailed));

        SmartObjectPool.GetOrCreateSmartObjectPool(RUNE_ROSTER_SMART,
            (SmartObjectPool pool) =>
            {
                _runeIconSmartObjectPool = pool;
                RuneRosterSmartPoolReady();
            }
        );

        return base.UIC_LoadState(null);
    }

    #region Load the needed services and objects
    /// <summary>
    /// Each readiness handler passes itself as the key, matching the delegate given to Wait in
    /// UIC_LoadState.
    /// </summary>
    private void GetRunesSucceeded()
    {
        _loadStateWaiter.Called(GetRunesSucceeded);
    }

    private void RuneRosterSmartPoolReady()
    {
        _loadStateWaiter.Called(RuneRosterSmartPoolReady);
    }
    #endregion

    /// <summary>
    /// Binds the squad list and its click events, highlights a newly unlocked squad slot when the
    /// transition info carries an int under SQUAD_SLOT_UNLOCKED, and starts loading the drag root.
    /// The callback runs from the waiter once SmartObjectsReady reports.
    /// </summary>
    public override bool UIC_LoadUIResources(UIC_Callback callback = null)
    {
        if (!base.UIC_LoadUIResources(null))
            return false;

        _loadUIResourcesWaiter
            .Wait(SmartObjectsReady)
            .OnFinished(() => callback.Invoke(this, true));

        Elements.SquadCollectionView.BindTo(_domain.Squads);
        Elements.SquadCollectionView.SquadButtonClicked += OnSquadButtonClicked;
        Elements.SquadCollectionView.SquadButtonLockedClicked += OnSquadButtonLockedClicked;

        if (TransitionInfo != null && TransitionInfo.ContainsKey("SQUAD_SLOT_UNLOCKED"))
        {
            HighlightUnlockedSquadSlot((int)TransitionInfo["SQUAD_SLOT_UNLOCKED"]);
        }

        _shouldUpdateNumberOfRunesSeenOnExit = true;
        _runeAnimationIsOn = false;

        List<string> resourcesToLoad = new List<string> {
            NEW_ROSTER_UNIT_DRAG_ROOT
        };

        // The returned collection is stored at once and again in the success callback. The error
        // handler only logs, so on failure SmartObjectsReady never runs and the waiter does not
        // finish.
        _smartObjects = ResourceCache.Instance.GetResources(resourcesToLoad, (resCollection, payload) =>
        {
            _smartObjects = resCollection;
            SmartObjectsReady();
        }, null, (resError, payload) =>
        {
            this.LogError("Could not load smart objects for RunesScreenView!");
        });

        return true;
    }

    /// <summary>
    /// Takes the first object under the drag-root key, gets its iGUIRoot, activates it and
    /// refreshes this view's Root before reporting readiness.
    /// </summary>
    private void SmartObjectsReady()
    {
        string key = NEW_ROSTER_UNIT_DRAG_ROOT;

        _draggingRoot = ((GameObject)_smartObjects.GetFirst(key).Get()).GetComponent<iGUIRoot>();
        _draggingRoot.gameObject.SetActive(true);
        _draggingRoot.setEnabled(true);
        Root.refreshRect();
        _loadUIResourcesWaiter.Called(SmartObjectsReady);
    }

    /// <summary>
    /// Sets all labels and button callbacks, then enters assign mode, draws the screen, seeds the
    /// expiry countdown and shows any opponent runes. ChangeDisplayState already refreshes through
    /// ClearSlottedRunes; the later RefreshRunesScreen redraws once more.
    /// </summary>
    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        Elements.RunesScreen_TitleLabel.label.text = _localizationManager.Localize(TITLE_FORMAT_LOC_STRING);
        Elements.IsInCloseableMode = IsInCloseableMode;
        Elements.RunesScreen_ClosePopupButton.enabled = IsInCloseableMode;
        Elements.RunesScreen_ClosePopupButton.clickUpCallback = OnClosePopup;
        Elements.RunesScreen_ClosePopupButton.label.text = _localizationManager.Localize("CHALLENGEPOPUP_CLOSE_BUTTON");
        Elements.OnActivationButtonsShown = OnActivationButtonsShown;
        Elements.OpponentRune1.clickCallback = OnOpponentRuneClicked;
        Elements.OpponentRune2.clickCallback = OnOpponentRuneClicked;

        Elements.RunesScreen_RosterSide.opacity = 1f;
        Elements.RunesScreen_ActivationSide.opacity = 1f;
        Elements.RunesScreen_RosterSide.passive = false;
        Elements.RunesScreen_ActivationSide.passive = false;

        // Empty Slots
        Elements.RunesScreen_AddARune1.label.text = _localizationManager.Localize("RUNES_ADD_A_RUNE");
        Elements.RunesScreen_AddARune2.label.text = _localizationManager.Localize("RUNES_ADD_A_RUNE");

        Elements.RunesScreen_ApplyButton.label.text = _localizationManager.Localize("RUNES_ACTIVATE");
        Elements.RunesScreen_CancelButton.label.text = _localizationManager.Localize("RUNES_CANCEL");

        // Detail Panel
        Elements.DurationTitleLabel.label.text = _localizationManager.Localize("RUNE_DURATION");
        Elements.ExpirationTitleLabel.label.text = _localizationManager.Localize("RUNE_EXPIRATION");

        Elements.RunesScreen_Confirmation_DurationTitleLabel.label.text = _localizationManager.Localize("RUNE_DURATION");
        Elements.RunesScreen_Confirmation_ExpirationTitleLabel.label.text = _localizationManager.Localize("RUNE_EXPIRATION");

        Elements.RunesScreen_InstructionsLabel.label.text = _localizationManager.Localize(CALL_TO_ACTION_LOC_STRING);

        // BlockInput wraps the apply and cancel handlers, while the store and craft-confirm
        // buttons use AsyncBlockInput. Those are unblocked later, in the store view callback and
        // in CraftRunesCompleted.
        Elements.RunesScreen_ApplyButton.clickUpCallback = BlockInput(OnApply);
        Elements.RunesScreen_CancelButton.clickUpCallback = BlockInput(OnCancel);

        Elements.PreviousPageButton.clickUpCallback = ShowPreviousPage;
        Elements.NextPageButton.clickUpCallback = ShowNextPage;
        Elements.RunesScreen_RunesRosterGridView.setEnabled(true);
        Elements.RunesScreen_Grid = Elements.RunesScreen_RunesRosterGridView.GetComponent<GridLayout>();

        Elements.RunesScreen_StoreButton.clickUpCallback = AsyncBlockInput(OnStore);
        Elements.RunesScreen_StoreButton.label.tooltip = _localizationManager.Localize("HOVER_STORE_1");

        // The assign/craft switch is hidden in closeable mode, so that mode stays in assign.
        Elements.RunesScreen_ScreenModeButtonContainer.enabled = !IsInCloseableMode;

        Elements.RunesScreen_InactiveAssignModeButton.clickUpCallback = OnAssignMode;
        Elements.RunesScreen_InactiveCraftModeButton.clickUpCallback = OnCraftMode;
        Elements.RunesScreen_SortButton.clickUpCallback = OnSortButton;

        Elements.RunesScreen_PopupContainer.enabled = false;
        Elements.RunesScreen_CraftSingleContainer.enabled = false;
        Elements.RunesScreen_ConfirmationLabel.label.text = _localizationManager.Localize(RUNE_SINGLE_CONFIRMATION_LABEL_STRING);
        Elements.RunesScreen_CraftingCompleteLabel.label.text = _localizationManager.Localize(RUNE_SINGLE_CRAFTING_COMPLETE_LABEL_STRING);
        Elements.RunesScreen_ConfirmationCraftButton.label.text = _localizationManager.Localize(RUNE_SINGLE_CONFIRMATION_CRAFT_BUTTON_STRING);
        Elements.RunesScreen_ConfirmationCancelButton.label.text = _localizationManager.Localize(RUNE_SINGLE_CONFIRMATION_CANCEL_BUTTON_STRING);
        Elements.RunesScreen_ConfirmationOkButton.label.text = _localizationManager.Localize(RUNE_SINGLE_CONFIRMATION_OK_BUTTON_STRING);
        // The single-craft confirm button starts on OnConfirmCraft. OnCraftAllType later repoints
        // it, and OnCraftButton points it back.
        Elements.RunesScreen_ConfirmationCraftButton.clickUpCallback = AsyncBlockInput(OnConfirmCraft, BusyOverlay.BusyOverlayMode.darkenedScreen);
        Elements.RunesScreen_ConfirmationCancelButton.clickUpCallback = OnConfirmCancel;
        Elements.RunesScreen_ConfirmationOkButton.clickUpCallback = OnConfirmOk;

        Elements.RunesScreen_CraftMultipleContainer.enabled = false;
        Elements.RunesScreen_CraftButton.clickUpCallback = OnCraftButton;
        Elements.RunesScreen_CraftButton.label.text = string.Empty;
        Elements.RunesScreen_CraftButton_Label.label.text = _localizationManager.Localize(RUNE_CRAFT_BUTTON_STRING);
        Elements.RunesScreen_CraftMultipleButton.clickUpCallback = OnCraftMultipleButton;
        Elements.RunesScreen_CraftMultipleButton.label.text = string.Empty;
        Elements.RunesScreen_CraftMultipleButton_Label.label.text = _localizationManager.Localize(RUNE_CRAFT_MULTIPLE_BUTTON_STRING);

        Elements.RunesScreen_MultiplePreCraftContainer.enabled = false;
        Elements.RunesScreen_CraftTypeButton.label.text = _localizationManager.Localize(RUNE_CRAFT_ALL_TYPE_BUTTON_STRING);
        Elements.RunesScreen_CraftTypeButton.clickUpCallback = OnCraftAllType;
        Elements.RunesScreen_CraftRarityButton.label.text = _localizationManager.Localize(RUNE_CRAFT_ALL_RARITY_BUTTON_STRING);
        Elements.RunesScreen_CraftRarityButton.clickUpCallback = OnCraftAllRarity;
        Elements.RunesScreen_CraftMultipleConfirmationTitleLabel.label.text = _localizationManager.Localize(RUNE_CRAFT_MULTIPLE_CONFIRM_TITLE_STRING);
        Elements.RunesScreen_CraftMultipleConfirmButton.label.text = _localizationManager.Localize(RUNE_SINGLE_CONFIRMATION_CRAFT_BUTTON_STRING);
        Elements.RunesScreen_CraftMultipleConfirmButton.clickUpCallback = AsyncBlockInput(OnCraftMultipleConfirm, BusyOverlay.BusyOverlayMode.darkenedScreen);
        Elements.RunesScreen_CraftMultipleCancelButton.label.text = _localizationManager.Localize(RUNE_SINGLE_CONFIRMATION_CANCEL_BUTTON_STRING);
        Elements.RunesScreen_CraftMultipleCancelButton.clickUpCallback = OnConfirmCancel;
        Elements.RunesScreen_PostCraftMultipleTitle.label.text = _localizationManager.Localize(RUNE_SINGLE_CRAFTING_COMPLETE_LABEL_STRING); 
        Elements.RunesScreen_PostCraftMultipleButton.label.text = _localizationManager.Localize(RUNE_SINGLE_CONFIRMATION_OK_BUTTON_STRING);
        Elements.RunesScreen_PostCraftMultipleButton.clickUpCallback = OnConfirmOk;

        Elements.RunesScreen_PopupScrim.clickCallback = OnScrimClicked;

        Elements.RunesScreen_AssignModeButtonLabel.label.text = _localizationManager.Localize(RUNE_ASSIGN_MODE_BUTTON_STRING);
        Elements.RunesScreen_CraftModeButtonLabel.label.text = _localizationManager.Localize(RUNE_CRAFT_MODE_BUTTON_STRING);

        Elements.RunesScreen_CraftMultipleTitleLabel.label.text = _localizationManager.Localize(RUNE_CRAFT_MULTIPLE_TITLE_STRING);
        Elements.RunesScreen_CraftTypeLabel.label.text = _localizationManager.Localize(RUNE_CRAFT_ALL_TYPE_DESCRIPTION_STRING);
        Elements.RunesScreen_CraftRarityLabel.label.text = _localizationManager.Localize(RUNE_CRAFT_ALL_RARITY_DESCRIPTION_STRING);

        ChangeDisplayState(DISPLAY_STATE.ASSIGN);

        RefreshRunesScreen();

        _secondsUntilNextRuneExpires = GetNumberOfSecondsUntilTheNextRuneExpires();

        List<RuneDO> opponentRunes = GetTransitionInfoItem(POPUP_OPPONENT_RUNE_LIST) as List<RuneDO>;
        SetupOpponentRunes(opponentRunes);
    }

    /// <summary>
    /// Pads the root below the top bar, sizes the detail panel and derives DRAG_THRESHOLD from the
    /// roster width now that layout is known. It then subscribes the squad and rune events that
    /// UIC_Hide removes.
    /// </summary>
    public override bool UIC_Show(UIC_Callback callback)
    {
        Root.padding.top = (int)GlobalUi.Instance.Top.AbsoluteHeight;
        RecalculateRuneDetailContainerPlacement();

        // The threshold scales with the roster width and the inherited DEFAULT_POPUP_FADE_DURATION
        // factor.
        DRAG_THRESHOLD = Elements.RunesScreen_RosterSide.rect.width * DEFAULT_POPUP_FADE_DURATION;

        Elements.RunesScreen_ActivatedRuneMessageContainer.enabled = false;

        Elements.ApplyCancelButtonContainerFadeDirection = FadeDirection.NONE;
        Elements.RunesScreen_ApplyCancelButtonContainer.enabled = false;
        Elements.RunesScreen_ApplyCancelButtonContainer.opacity = 0;
        OnActivationButtonsShown(false);
        Elements.RunesScreen_ApplyButton.setScale(Vector2.one);
        _domain.Runes.UpdateNumberOfRunesSeen();

        _domain.Squads.SelectedSquadChanged += OnSelectedSquadChanged;
        _domain.Squads.NumberOfSlotsChanged += HandleNumberOfSlotsChanged;

        Elements.RuneDetailContainer.enabled = false;

        // The roster layout is deferred to the end of the frame, after the root padding change
        // takes effect.
        _coroutineCreator.DelayActionEndOfFrame(Elements.UpdateRosterLayout);

        _parentController.OnItemEquipPopupViewShown();

        _domain.Runes.OnChange += OnNewRunesPurchased;

        // Brings the current squad's button into view in the squad list.
        Elements.SquadCollectionView.ScrollToSlot(_domain.Squads.CurrentSquadIndex);

        return base.UIC_Show(callback);
    }

    /// <summary>
    /// The detail panel takes the height left below the top bar as a fraction of the screen: a 108
    /// px bar on a 1080 px screen gives 1 - 0.1 = 0.9. Its width is the screen minus the roster
    /// width derived from ROSTER_HEIGHT and ROSTER_ASPECT_RATIO.
    /// </summary>
    protected void RecalculateRuneDetailContainerPlacement()
    {
        Elements.RuneDetailContainer.setY(1f);
        Elements.RuneDetailContainer.setHeight(1f - (GlobalUi.Instance.Top.Height / Screen.height));
        Elements.RuneDetailContainer.setWidth(Screen.width - ((Screen.height * ROSTER_HEIGHT) * ROSTER_ASPECT_RATIO));

        Elements.CloseDetailsImage.clickCallback = OnCloseDetails;
    }

    /// <summary>
    /// The parent hears about the reveal only when this view is the top-most view, so revealing
    /// beneath another popup does not notify it.
    /// </summary>
    public override void UIC_OnRevealed()
    {
        base.UIC_OnRevealed();
        Elements.RunesScreen_RunesRosterGridView.setEnabled(true);
        if (this == UIController.Instance.TopMostView(ViewType.Any))
            _parentController.OnEquipPopupRevealed();
        _isOccluded = false;
    }

    /// <summary>
    /// Disables the roster grid and sets _isOccluded, which keeps the grid locked and rune presses
    /// ignored until UIC_OnRevealed.
    /// </summary>
    public override void UIC_OnOccluded(IView occludedBy)
    {
        base.UIC_OnOccluded(occludedBy);
        Elements.RunesScreen_RunesRosterGridView.setEnabled(false);
        _parentController.OnEquipPopupOccluded();
        _isOccluded = true;
    }

    /// <summary>
    /// Achievements are unlocked before the mission subscription is dropped, so updates received
    /// while the screen was open are still used. All coroutines and tweens on the elements are
    /// stopped before the events are unsubscribed.
    /// </summary>
    public override bool UIC_Hide(UIC_Callback callback)
    {
        UnlockAchievements();

        _domain.MissionStatus.MissionStatusUpdatedEvent -= HandleMissionsUpdated;
        _updatedMissionIds = null;

        Elements.StopAllCoroutines();
        iTweeniGUI.Stop(Elements.gameObject, true);
        _parentController.OnItemEquipPopupViewHidden();
        _domain.Squads.SelectedSquadChanged -= OnSelectedSquadChanged;
        _domain.Squads.NumberOfSlotsChanged -= HandleNumberOfSlotsChanged;
        Elements.SquadCollectionView.ClearBoundItem();
        Elements.SquadCollectionView.SquadButtonClicked -= OnSquadButtonClicked;
        Elements.SquadCollectionView.SquadButtonLockedClicked -= OnSquadButtonLockedClicked;
        _domain.Runes.OnChange -= OnNewRunesPurchased;

        return base.UIC_Hide(callback);
    }

    /// <summary>
    /// Runs once per frame. In order it handles the hover-to-details rule, the slot and expiry
    /// timers, the apply-button pulse, the roster lock, the close lockout and finally the base
    /// update.
    /// </summary>
    public override void UIC_Update()
    {
        if (_showRuneDetailPanelPending)
        {
            // The panel opens when the hover has lasted over 2 s, or at once when a panel was
            // shown or hover-closed less than 1 s ago. A hover starting at 10.0 opens on the first
            // frame after 12.0, unless the last panel closed at 9.5, in which case it opens
            // immediately.
            if (Time.realtimeSinceStartup - _mouseOverRuneTimestamp > SHOW_RUNE_DETAILS_PANEL_DELAY
                || Time.realtimeSinceStartup - _runeDetailsShownTimestamp < MOUSE_MOVE_THRESHOLD)
            {
                // Cleared first so that each hover opens the panel at most once.
                _showRuneDetailPanelPending = false;

                if (_isRuneDetailPanelOpenedByHover)
                {
                    OnCloseDetails();
                }

                if (Elements.RuneDetailContainer.enabled)
                {
                    OnCloseDetails();
                }
                ShowRuneDetailsPanel(_runeDetailPending);
                // Drops the 0.1 s lockout that ShowRuneDetailsPanel just set, so a hover-opened
                // panel can close as soon as the pointer leaves.
                _runeDetailCloseLockout = 0f;
                _isRuneDetailsJustOpen = true;
                _isRuneDetailPanelOpenedByHover = true;
                _runeDetailsShownTimestamp = Time.realtimeSinceStartup;
            }
        }

        UpdateRuneTimers();

        // The timer runs while the container is shown and not fading down. At 5.5 s,
        // PulseApplyButton receives 1.5, the time past the threshold.
        if (Elements.RunesScreen_ApplyCancelButtonContainer.enabled && Elements.ApplyCancelButtonContainerFadeDirection != FadeDirection.DOWN)
        {
            _applyCancelIdleTimer += Time.deltaTime;
            if (_applyCancelIdleTimer >= PULSE_APPLY_AFTER_IDLE_TIME_THRESHOLD)
            {
                Elements.PulseApplyButton(_applyCancelIdleTimer - PULSE_APPLY_AFTER_IDLE_TIME_THRESHOLD);
            }
        }
        else
        {
            _applyCancelIdleTimer = 0f;
        }

        // Recomputed every frame. Scrolling is locked during an FTUE script, a drag, an open
        // message or occlusion.
        Elements.RunesScreen_RunesRosterGridView.isLocked = FTUEManager.Instance.IsFtueScriptInPlay() || _isScrollingLocked || _messageManager.IsMessageShowing() || _isOccluded;

        if (_runeDetailCloseLockout > 0)
        {
            _runeDetailCloseLockout -= Time.deltaTime;
        }

        base.UIC_Update();
    }

    /// <summary>
    /// Layout work is deferred to the end of the frame so the top bar's new height is read. Open
    /// details are closed because the panel is resized afterwards.
    /// </summary>
    public override void UIC_OnScreenSizeChanged()
    {
        _coroutineCreator.DelayActionEndOfFrame(() =>
        {
            Root.padding.top = (int)GlobalUi.Instance.Top.AbsoluteHeight;
            Root.refreshRect();
            CloseRuneDetailsIfOpen();
            RefreshRunesScreen();
            RecalculateRuneDetailContainerPlacement();
        });

        base.UIC_OnScreenSizeChanged();
    }

    private bool IsCraftingPopupShown()
    {
        return Elements.RunesScreen_PopupContainer.enabled;
    }

    private void CloseCraftingPopup()
    {
        Elements.RunesScreen_PopupContainer.enabled = false;
        Elements.RunesScreen_CraftMultipleContainer.enabled = false;
        Elements.RunesScreen_CraftSingleContainer.enabled = false;
    }

    /// <summary>
    /// Closes the innermost layer first: details, then the crafting popup, then the popup itself
    /// when the home button is active. It returns true on every path, so the back press never
    /// reaches other views.
    /// </summary>
    public override bool OnBackPressed()
    {
        if (Elements.RuneDetailContainer.enabled)
        {
            CloseRuneDetailsIfOpen();
        }
        else if (IsCraftingPopupShown())
        {
            CloseCraftingPopup();
        }
        else if (GlobalUi.Instance.Top.HomeButtonActive)
        {
            OnClosePopup();
        }

        // Return true because we handled the back button either at the popup level by closing the rune panel,
        // or went back to Home from the Equip popup
        return true;
    }

    #region Drag N' Release
    /// <summary>
    /// Returns the floating icon to the pool, forgets the pressed rune, tells the parent and
    /// unlocks scrolling. The drag flags stay as they are until the next press resets them.
    /// </summary>
    private void DragPanelCleanup()
    {
        if (_draggingRuneElements != null)
        {
            ReturnRuneElementToPool(_draggingRuneElements);
            _draggingRuneElements = null;
        }

        _draggingRuneObject = null;

        _parentController.OnRefreshedDragPanel();

        _isScrollingLocked = false;
    }

    /// <summary>
    /// Places a tray rune on whichever activation slot contains the drop point. Runes that are
    /// already activated, or whose icon is not a child of the roster grid, are ignored, as are
    /// drops outside both slots.
    /// </summary>
    private void ReleaseRuneInWorld(RuneDragObject runeToActivate, Vector3 lastInputPosition)
    {
        this.Log("ReleaseRuneInWorld");

        if (runeToActivate.Domain.HasBeenActivated || runeToActivate.Elements.RuneRosterSmartContainer.container != Elements.RunesScreen_RunesRosterGridView)
            return;

        iGUIContainer dropLocation;

        // Flips the input y into iGUI space before testing against absolute rects: input (400,
        // 300) on a 1080 px screen becomes (400, 780).
        Vector2 lastIguiMousePos = new Vector2(lastInputPosition.x, Screen.height - lastInputPosition.y);
        Rect acceptableActivationArea = Elements.RunesScreen_ActiveRuneDropLocation1.getAbsoluteRect();

        if (acceptableActivationArea.Contains(lastIguiMousePos))
        {
            dropLocation = Elements.RunesScreen_ActiveRuneDropLocation1;
        }
        else if (Elements.RunesScreen_ActiveRuneDropLocation2.getAbsoluteRect().Contains(lastIguiMousePos) && !FTUEManager.Instance.IsFtueScriptInPlay())
        {
            dropLocation = Elements.RunesScreen_ActiveRuneDropLocation2;
        }
        else
        {
            return;
        }

        // An occupied slot asks for confirmation first; an empty slot takes the rune at once and
        // reports the FTUE drop event.
        if (dropLocation.userData != null)
        {
            // show a confirmation box for replacing an existing rune.
            AudioPoolSystem.Instance.PlayUIErrorSound();
            _showingConfirmReplacementMessage = true;
            _messageManager.ShowConfirmMessage(
                _localizationManager.Localize(RUNE_REPLACEMENT_CONFIRMATION_TITLE_LOC_STRING),
                _localizationManager.Localize(RUNE_REPLACEMENT_CONFIRMATION_MESSAGE_LOC_STRING),
                () =>
                {
                    _showingConfirmReplacementMessage = false;
                    // The slot's userData is read again when the player confirms, so the decision
                    // uses the occupant present at that moment.
                    RuneDragObject rdo = (RuneDragObject)dropLocation.userData;

                    if (rdo == null)
                    {
                        ActivateRuneFromTray(runeToActivate, dropLocation, -2);
                    }
                    else if (!rdo.Domain.HasBeenActivated)
                    {
                        // A pending, not yet applied occupant goes back to the tray without
                        // redrawing, since ActivateRuneFromTray redraws right after.
                        ReturnRuneToTray(rdo, dropLocation, false);
                        ActivateRuneFromTray(runeToActivate, dropLocation, -2);
                    }
                    else
                    {
                        ActivateRuneFromTray(runeToActivate, dropLocation, -2);
                    }
                },
                () =>
                {
                    _showingConfirmReplacementMessage = false;
                },
                "CONFIRM_DIALOG_YES", "CONFIRM_DIALOG_NO", false, false, null, true, false, false);
        }
        else
        {
            ActivateRuneFromTray(runeToActivate, dropLocation, -2);
            FTUEManager.Instance.HandleStateEventForFtue(FtueScriptEvents.RuneDroppedInWorld);
        }
    }

    /// <summary>
    /// Acts only when the dragged object is itself the userData of a drop location; that slot is
    /// cleared and the screen redrawn. Otherwise the drop does nothing.
    /// </summary>
    private void ReleaseRuneInRoster(RuneDragObject draggingRune)
    {
        iGUIContainer fromLocation;

        if (Elements.RunesScreen_ActiveRuneDropLocation1.userData == draggingRune)
        {
            fromLocation = Elements.RunesScreen_ActiveRuneDropLocation1;
        }
        else if (Elements.RunesScreen_ActiveRuneDropLocation2.userData == draggingRune)
        {
            fromLocation = Elements.RunesScreen_ActiveRuneDropLocation2;
        }
        else
        {
            return;
        }

        ReturnRuneToTray(draggingRune, fromLocation);

        RefreshRunesScreen();
    }

    /// <summary>
    /// In assign mode only the given slot's pending rune is dropped. In craft mode both crafting
    /// slots are cleared, because the second slot holds the twin found for the first. Callers that
    /// redraw right after pass false for redrawUI.
    /// </summary>
    private void ReturnRuneToTray(RuneDragObject rune, iGUIContainer fromLocation, bool redrawUI = true)
    {
        int slotIndex = 0;

        if (fromLocation == Elements.RunesScreen_ActiveRuneDropLocation2)
            slotIndex = 1;

        if (_displayState == DISPLAY_STATE.ASSIGN)
        {
            _inactiveSlottedRunes[slotIndex] = null;
        }
        else
        {
            _craftingSlottedRunes[0] = _craftingSlottedRunes[1] = null;
        }

        if (redrawUI)
        {
            RefreshRunesScreen();
            _draggingRoot.refreshRect();
            Elements.UpdateRosterLayout();
        }
    }

    /// <summary>
    /// In assign mode the rune becomes the slot's pending entry. In craft mode
    /// VerifyCraftingRuneCanBeSlotted must accept it; on refusal the method returns before the
    /// sound and the redraw.
    /// </summary>
    private void ActivateRuneFromTray(RuneDragObject rune, iGUIContainer toLocation, int insertIdx = -2)
    {
        int slotIndex = 0;

        if (toLocation == Elements.RunesScreen_ActiveRuneDropLocation2)
            slotIndex = 1;

        if (_displayState == DISPLAY_STATE.ASSIGN)
        {
            _inactiveSlottedRunes[slotIndex] = rune;
        }
        else
        {
            if (!VerifyCraftingRuneCanBeSlotted(rune, slotIndex))
            {
                return;
            }
        }

        AudioPoolSystem.Instance.PlayRunePlaceSound();

        RefreshRunesScreen();
        Elements.UpdateRosterLayout();

        toLocation.refreshRect();

        // After the rebuild, every container in the roster grid, inactive ones included, is
        // pointed at this view's Root.
        iGUIContainer[] nextLayoutContainers = Elements.RunesScreen_RunesRosterGridView.GetComponentsInChildren<iGUIContainer>(true);

        foreach (iGUIContainer c in nextLayoutContainers)
        {
            c.root = Root;
        }
    }

    /// <summary>
    /// Places the rune in the slot on trial and returns false, restoring the previous occupant,
    /// when the rune has no CraftTo. On success it fills the other slot with a twin or with null.
    /// </summary>
    private bool VerifyCraftingRuneCanBeSlotted(RuneDragObject rune, int slotIndex)
    {
        RuneDragObject backup = _craftingSlottedRunes[slotIndex];
        bool failure = false;

        _craftingSlottedRunes[slotIndex] = rune;

        if (!CanBeCrafted(rune.Domain))
        {
            _messageManager.ShowMessage(null, _localizationManager.Localize(RUNE_NOT_CRAFTABLE_STRING), null, string.Empty);
            failure = true;
        }
        else
        {
            // GetAvailableRunes already leaves out both crafting slots, the new rune included, so
            // the twin is a different rune. Dropping rune A with definition x finds the first
            // other x in sort order; with none, the other slot becomes null and the craft buttons
            // stay passive.
            RuneDO twin = FindTwin(rune.Domain);
            int otherSlotIndex = (slotIndex == 0) ? 1 : 0;

            if (twin != null)
            {
                _craftingSlottedRunes[otherSlotIndex] = BuildRuneDragObject(twin);
            }
            else
            {
                _craftingSlottedRunes[otherSlotIndex] = null;
                this.Log("No twin rune found");
            }
        }

        if (failure)
        {
            _craftingSlottedRunes[slotIndex] = backup;
            return false;
        }

        return true;
    }
    #endregion

    /// <summary>
    /// Called on each new press so the threshold latch and the icon-shown flag from the previous
    /// drag do not carry over.
    /// </summary>
    private void ResetDraggingFlags()
    {
        _horizontalMovement = 0f;
        _verticalMovement = 0f;
        _hasAlreadyShownIcon = false;
        _hasDragExceededThreshold = false;
    }

    private void HandleMissionsUpdated(List<string> updatedMissionIds)
    {
        _updatedMissionIds = updatedMissionIds;
    }

    /// <summary>
    /// Only a non-empty list is sent. The list is cleared afterwards, so the same ids are not used
    /// twice.
    /// </summary>
    private void UnlockAchievements()
    {
        if (_updatedMissionIds != null && _updatedMissionIds.Count > 0)
        {
            _missionsHelper.UnlockAchievementsForMissionIds(_updatedMissionIds);
            _updatedMissionIds = null;
        }
    }

    /// <summary>
    /// For each slot it reads the displayed rune from the drop location's userData. An active rune
    /// gets its countdown label updated. An expired rune is removed from the crafting and pending
    /// arrays, or its slot is cleared, and a redraw is flagged.
    /// </summary>
    private void UpdateRuneTimers()
    {
        bool shouldRefreshRune = false;

        for (int slot = 0; slot < SLOT_COUNT; slot++)
        {
            RuneDragObject runeForSlot = GetRuneDragObjectForSlot(slot);

            if (runeForSlot != null)
            {
                if (!runeForSlot.Domain.IsExpired && runeForSlot.Domain.HasBeenActivated)
                {
                    if (slot == 0)
                    {
                        Elements.RunesScreen_ActiveRune1Duration.label.text = runeForSlot.Domain.RemainingTime;
                    }
                    else
                    {
                        Elements.RunesScreen_ActiveRune2Duration.label.text = runeForSlot.Domain.RemainingTime;
                    }
                }
                else if (runeForSlot.Domain.IsExpired)
                {
                    // An expired crafting rune is dropped so the craft request never includes it.
                    if (_craftingSlottedRunes[slot] != null && runeForSlot.Domain == _craftingSlottedRunes[slot].Domain)
                    {
                        _craftingSlottedRunes[slot] = null;
                    }

                    // A pending rune that expired is dropped from the pending array. Otherwise the
                    // displayed slot itself is cleared, and the redraw below rebuilds it from
                    // current data.
                    if (_inactiveSlottedRunes[slot] != null && runeForSlot.Domain == _inactiveSlottedRunes[slot].Domain)
                    {
                        _inactiveSlottedRunes[slot] = null;
                    }
                    else if (slot == 0)
                    {
                        ClearRuneSlot(Elements.RunesScreen_ActiveRuneDropLocation1);
                    }
                    else
                    {
                        ClearRuneSlot(Elements.RunesScreen_ActiveRuneDropLocation2);
                    }
                    shouldRefreshRune = true;
                }

            }
        }

        // The expiration text in an open panel updates every frame.
        if (Elements.RuneDetailContainer.enabled)
        {
            UpdateExpirationLabel();
        }

        // A countdown of exactly zero is recomputed here without a decrement that frame. Otherwise
        // it ticks down, and on reaching zero it triggers one redraw and is recomputed next frame.
        // With no live runes it holds float.MaxValue and never fires.
        if (_secondsUntilNextRuneExpires == 0f)
        {
            _secondsUntilNextRuneExpires = GetNumberOfSecondsUntilTheNextRuneExpires();
            this.Log("Redrawing runes page in " + _secondsUntilNextRuneExpires + " seconds.");
        }
        else
        {
            _secondsUntilNextRuneExpires -= Time.deltaTime;
            if (_secondsUntilNextRuneExpires <= 0f)
            {
                _secondsUntilNextRuneExpires = 0f;
                shouldRefreshRune = true;
            }
        }

        if (shouldRefreshRune)
        {
            this.Log("A rune has expired.  Redrawing window.");
            RefreshRunesScreen();
        }
    }

    #region Rune Details
    /// <summary>
    /// Used for opponent runes. It fills the same panel as ShowRuneDetailsPanel but sets no
    /// highlight and no close lockout.
    /// </summary>
    public void ShowRuneDetailsCard(RuneDO rune)
    {
        if(FTUEManager.Instance.IsFtueOverridingInput())
        {
            return;
        }

        FTUEManager.Instance.HandleStateEventForFtue(FtueScriptEvents.RuneDetailsShowing, rune.BuffValueFormatted);
        AudioPoolSystem.Instance.PlayUnitDetailsSound();
        Elements.RuneDetailContainer.enabled = true;
        PopulateRuneDetailsPanel(rune);
    }

    /// <summary>
    /// Opens details for a rune drag object: it fills the panel, moves the highlight to the
    /// object's icon when there is one and starts a short close lockout. Nothing happens while the
    /// FTUE overrides input.
    /// </summary>
    private void ShowRuneDetailsPanel(RuneDragObject runeDragObject)
    {
        if(FTUEManager.Instance.IsFtueOverridingInput())
        {
            return;
        }

        FTUEManager.Instance.HandleStateEventForFtue(FtueScriptEvents.RuneDetailsShowing, runeDragObject.Domain.BuffValueFormatted);

        if (_highlightedIcon != null)
        {
            _highlightedIcon.setEnabled(false);
            _highlightedIcon = null;
        }

        Elements.RuneDetailContainer.enabled = true;
        PopulateRuneDetailsPanel(runeDragObject.Domain);

        AudioPoolSystem.Instance.PlayUnitDetailsSound();

        var runeElements = runeDragObject.Elements;
        if (runeElements != null)
        {
            _highlightedIcon = runeElements.SelectionImage;
            _highlightedIcon.setEnabled(true);
        }

        // For 0.1 s, calls to OnCloseDetails are ignored, so the same input that opened the panel
        // cannot close it.
        _runeDetailCloseLockout = 0.1f;
    }

    /// <summary>
    /// Null does nothing. Text comes from localization keys built from DefinitionId, with "desc-"
    /// and "buff-type-" prefixes.
    /// </summary>
    private void PopulateRuneDetailsPanel(RuneDO currentRuneDO)
    {
        if (currentRuneDO == null)
        {
            return;
        }

        _currentRuneDO = currentRuneDO;

        Elements.RuneTitleLabel.label.text = _localizationManager.Localize(currentRuneDO.DefinitionId);
        Elements.RuneDescriptionLabel.label.text = _localizationManager.Localize("desc-" + currentRuneDO.DefinitionId);
        ResourceCacheUtil.LoadTextureIntoIGUIImage(currentRuneDO.Icon, Elements.RunesScreen_RuneImage, _textureHandles);
        Elements.DurationLabel.label.text = RuneDefinitionDO.GetTimeSpanString(currentRuneDO.Duration);
        UpdateExpirationLabel();
        ResourceCacheUtil.LoadTextureIntoIGUIImage(currentRuneDO.BuffTypeIcon, Elements.BoostImage, _textureHandles);
        Elements.BoostTypeLabel.label.text = _localizationManager.Localize("buff-type-" + currentRuneDO.BuffType);
        Elements.BoostValueLabel.label.text = currentRuneDO.BuffValueFormatted;

        // All six rarity headers are turned off before one is turned on. A rarity outside these
        // cases leaves every header off and the label colour unchanged.
        Elements.RuneScreen_CommonHeader.enabled = false;
        Elements.RuneScreen_EpicHeader.enabled = false;
        Elements.RuneScreen_LegendaryHeader.enabled = false;
        Elements.RuneScreen_RareHeader.enabled = false;
        Elements.RuneScreen_UncommonHeader.enabled = false;
        Elements.RuneScreen_MythicHeader.enabled = false;

        // The int rarity is cast to RarityLocalizedNameEnum, and that enum's name is the
        // localization key.
        RarityLocalizedNameEnum rarityEnum = (RarityLocalizedNameEnum)currentRuneDO.Rarity;
        Elements.RuneRarityLabel.label.text = _localizationManager.Localize(rarityEnum.ToString());

        switch (currentRuneDO.Rarity)
        {
            case (int)Protos.Rarity.COMMON:
                Elements.RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Common));
                Elements.RuneScreen_CommonHeader.enabled = true;
                break;
            case (int)Protos.Rarity.UNCOMMON:
                Elements.RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Uncommon));
                Elements.RuneScreen_UncommonHeader.enabled = true;
                break;
            case (int)Protos.Rarity.RARE:
                Elements.RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Rare));
                Elements.RuneScreen_RareHeader.enabled = true;
                break;
            case (int)Protos.Rarity.EPIC:
                Elements.RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Epic));
                Elements.RuneScreen_EpicHeader.enabled = true;
                break;
            case (int)Protos.Rarity.LEGENDARY:
                Elements.RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Legendary));
                Elements.RuneScreen_LegendaryHeader.enabled = true;
                break;
            case (int)Protos.Rarity.MYTHIC:
                Elements.RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Mythic));
                Elements.RuneScreen_MythicHeader.enabled = true;
                break;
        }
    }

    /// <summary>
    /// The time left is clamped at zero before formatting: an expire time of 1000 against a server
    /// time of 940 shows 60 seconds, and any past time shows zero.
    /// </summary>
    private void UpdateExpirationLabel()
    {
        if (_currentRuneDO == null)
        {
            return;
        }

        long timeUntilExpired = _currentRuneDO.InventoryExpireTime - _domain.DeviceInfo.ServerAdjustedCurrentTime;
        timeUntilExpired = Mathf.Max((int)timeUntilExpired, 0);
        Elements.ExpirationLabel.label.text = TimeUtil.RelativeTimeString(timeUntilExpired, string.Empty, false);
    }
    #endregion

    ///////////////////////////////////////////////////////////////////////
    #region Scrim Ducking
    private System.Collections.IEnumerator TweenScrimOpacity(float inSeconds, float start, float end, ScrimView scrim)
    {
        // Moves opacity linearly from start to end over inSeconds, one step per frame. With 0.5 s
        // from 1 to 0, a timer of 0.25 gives 0.5. The last line sets the exact end value after the
        // loop.
        scrim.Opacity = start;

        float timer = inSeconds;

        while (timer > 0)
        {
            scrim.Opacity = (end - start) * (1f - timer / inSeconds) + start;
            timer -= Time.deltaTime;
            yield return null;
        }

        scrim.Opacity = end;
    }

    /// <summary>
    /// Fades the scrim from 1 to 0 on the coroutine creator. When no ScrimView is found, it only
    /// logs a warning.
    /// </summary>
    private void DuckScrim(float inSeconds)
    {
        ScrimView scrim = UIC.GetView<ScrimView>();
        if (scrim == null)
        {
            this.LogWarning("Unable to duck scrim because we can't find it");
            return;
        }

        _coroutineCreator.StartCoroutine(TweenScrimOpacity(inSeconds, 1f, 0f, scrim));
    }

    /// <summary>
    /// The reverse of DuckScrim: fades the scrim from 0 to 1.
    /// </summary>
    private void UnduckScrim(float inSeconds)
    {
        ScrimView scrim = UIC.GetView<ScrimView>();
        if (scrim == null)
        {
            this.LogWarning("Unable to unduck scrim because we can't find it");
            return;
        }

        _coroutineCreator.StartCoroutine(TweenScrimOpacity(inSeconds, 0f, 1f, scrim));
    }
    #endregion

    #region Rune Activation Flow
    /// <summary>
    /// Started after a successful apply. It fades both sides out, shows each pending rune for 2 s,
    /// then clears the pending array, hides the apply/cancel buttons and fades back in. Two runes
    /// take 0.5 + 2 + 2 + 0.5 = 5 s before that reset, and the UI lock taken in OnApply is released
    /// at the end.
    /// </summary>
    System.Collections.IEnumerator PlayRuneActivationFlow(int squadAfterActivation = -1)
    {
        if (UseScrim)
        {
            DuckScrim(DEFAULT_SCRIM_DUCK_TIME);
        }
        _runeAnimationIsOn = true;

        FTUEManager.Instance.HandleStateEventForFtue(FtueScriptEvents.RuneActivationStarted);

        // Both sides are made passive so nothing can be clicked while they are faded out.
        Elements.RunesScreen_RosterSide.passive = true;
        Elements.RunesScreen_ActivationSide.passive = true;

        Elements.RunesScreen_RosterSide.fadeTo(0f, DEFAULT_SCRIM_DUCK_TIME);
        Elements.RunesScreen_ActivationSide.fadeTo(0f, DEFAULT_SCRIM_DUCK_TIME);

        yield return new WaitForSeconds(DEFAULT_SCRIM_DUCK_TIME);

        foreach (RuneDragObject activatedRune in _inactiveSlottedRunes)
        {
            if (activatedRune == null)
                continue;

            _parentController.PlayRuneActivationFX();
            AudioPoolSystem.Instance.PlayRuneActivationSound();
            Elements.ShowActivatedRuneInfo(_localizationManager.Localize(activatedRune.Domain.DefinitionId) + " " + activatedRune.Domain.BuffValueFormatted,
                                           activatedRune.Domain.BuffTypeIcon,
                                           _textureHandles);
            Elements.RunesScreen_ActivatedRuneMessageContainer.scaleTo(1.2f, 0.75f);
            yield return new WaitForSeconds(0.75f);
            Elements.RunesScreen_ActivatedRuneMessageContainer.scaleTo(1f, 0.75f);
            yield return new WaitForSeconds(1.25f);
        }

        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < SLOT_COUNT; i++)
        {
            _inactiveSlottedRunes[i] = null;
        }

        // After an apply triggered by a squad click, the view switches squad instead of redrawing
        // directly.
        if (squadAfterActivation >= 0)
        {
            _domain.Squads.SetCurrentSelectedSquad(squadAfterActivation);
        }
        else
        {
            RefreshRunesScreen();
        }

        Elements.ApplyCancelButtonContainerFadeDirection = FadeDirection.NONE;
        Elements.RunesScreen_ApplyCancelButtonContainer.enabled = false;
        Elements.RunesScreen_ApplyCancelButtonContainer.opacity = 0;
        OnActivationButtonsShown(false);

        Elements.RunesScreen_ActivatedRuneMessageContainer.enabled = false;

        Elements.RunesScreen_RosterSide.fadeTo(1f, DEFAULT_SCRIM_DUCK_TIME);
        Elements.RunesScreen_ActivationSide.fadeTo(1f, DEFAULT_SCRIM_DUCK_TIME);

        Elements.RunesScreen_RosterSide.passive = false;
        Elements.RunesScreen_ActivationSide.passive = false;

        FTUEManager.Instance.HandleStateEventForFtue(FtueScriptEvents.RuneActivationCompleted);

        UnlockAchievements();
        _runeAnimationIsOn = false;

        if (UseScrim)
        {
            UnduckScrim(DEFAULT_SCRIM_DUCK_TIME);
        }

        ToggleLockUI(false);
    }
    #endregion

    #region Smart Units

    /// <summary>
    /// Null-tolerant; every pooled icon goes back through here.
    /// </summary>
    private void ReturnRuneElementToPool(RuneRosterSmartElements rune)
    {
        if (rune != null)
        {
            _runeIconSmartObjectPool.CleanElement(rune.gameObject);
        }
    }
    #endregion

    /// <summary>
    /// Called by the parent. When a save is under way, pending assignments are dropped and the
    /// apply/cancel buttons hidden. A redraw follows only when a save is under way or pending runes
    /// exist.
    /// </summary>
    public void RefreshRunesIfDirty(bool isSaveOccurring)
    {
        if (isSaveOccurring)
        {
            for (int i = 0; i < SLOT_COUNT; i++)
            {
                _inactiveSlottedRunes[i] = null;
            }

            Elements.ApplyCancelButtonContainerFadeDirection = FadeDirection.NONE;
            Elements.RunesScreen_ApplyCancelButtonContainer.enabled = false;
            Elements.RunesScreen_ApplyCancelButtonContainer.opacity = 0;
            OnActivationButtonsShown(false);
        }

        if (isSaveOccurring || HaveInactiveSlottedRunes())
        {
            RefreshRunesScreen();
        }
    }

    /// <summary>
    /// UP fades the apply/cancel container in and hides the mode buttons. DOWN fades it out, resets
    /// the apply button's pulse scale and brings the mode buttons back outside closeable mode.
    /// </summary>
    public void ToggleApplyCancelButtonContainerEnabled(bool enabled)
    {
        this.Log("ToggleApplyCancelButtonContainerEnabled " + enabled);
        if (enabled)
        {
            Elements.ApplyCancelButtonContainerFadeDirection = FadeDirection.UP;
            Elements.RunesScreen_ScreenModeButtonContainer.enabled = false;
        }
        else
        {
            Elements.ApplyCancelButtonContainerFadeDirection = FadeDirection.DOWN;
            Elements.RunesScreen_ApplyButton.setScale(Vector2.one);
            Elements.RunesScreen_ScreenModeButtonContainer.enabled = !IsInCloseableMode;
        }
    }

    /// <summary>
    /// Only in craft mode. Both craft buttons become clickable exactly when both crafting slots are
    /// filled.
    /// </summary>
    private void UpdateCraftButtonsState()
    {
        if (_displayState != DISPLAY_STATE.CRAFT)
        {
            return;
        }

        if (AreBothCraftingSlotsFull())
        {
            Elements.RunesScreen_CraftButton.passive = false;
            Elements.RunesScreen_CraftMultipleButton.passive = false;
        }
        else
        {
            Elements.RunesScreen_CraftButton.passive = true;
            Elements.RunesScreen_CraftMultipleButton.passive = true;
        }
    }

    /// <summary>
    /// The parent performs the lock. OnApply, CraftSingle and OnCraftMultipleConfirm lock it, and
    /// the activation flow, ApplyRunesFailed and CraftRunesCompleted unlock it.
    /// </summary>
    private void ToggleLockUI(bool isLocked)
    {
        _parentController.OnToggleLockUI(isLocked);
    }

    #region Slotted Runes Callbacks

    /// <summary>
    /// Finds the pressed icon's rune by the UUID in caller.userData, checking slot 1, then slot 2,
    /// then the tray.
    /// </summary>
    private void RuneIconClickedDown(iGUIElement caller)
    {
        if (_isOccluded)
        {
            return;
        }
        // Open Details Panel
        _isRuneDetailsJustOpen = false;
        RuneDragObject draggingRune;
        
        if (GetRuneDragObjectForSlot(0) != null && GetRuneDragObjectForSlot(0).Domain.UUID == caller.userData.ToString())
        {
            draggingRune = GetRuneDragObjectForSlot(0);
        }
        else if (GetRuneDragObjectForSlot(1) != null && GetRuneDragObjectForSlot(1).Domain.UUID == caller.userData.ToString())
        {
            draggingRune = GetRuneDragObjectForSlot(1);
        }
        else if (!_runeDragObjectsInTray.TryGetValue(caller.userData.ToString(), out draggingRune))
        {
            this.LogError("Couldn't find rune info for the clicked rune icon: " + caller.userData.ToString() + ", " + caller.name);
            return;
        }

        // Activated or pending runes cannot be dragged; pressing one toggles its detail panel
        // instead.
        if (draggingRune.Domain.HasBeenActivated || _inactiveSlottedRunes[0] == draggingRune || _inactiveSlottedRunes[1] == draggingRune)
        {
            _draggingRoot.refreshRect();

            if (Elements.RuneDetailContainer.enabled)
            {
                OnCloseDetails();
            }
            else
            {
                this.Log("Can't drag an active rune out; showing its details (" + draggingRune.Domain.UUID + ")");
                ShowRuneDetailsPanel(draggingRune);
                _isRuneDetailsJustOpen = true;
            }
        }
        else
        {
            // A draggable rune is made ready for dragging. Its icon starts disabled, and
            // OnDragCallback shows it once the threshold is crossed.
            OnCloseDetails();
            ResetDraggingFlags();

            _draggingRuneObject = draggingRune;

            // Any icons left under the drag root go back to the pool before a new one is pushed.
            foreach (Transform iconTransform in _draggingRoot.transform)
            {
                _runeIconSmartObjectPool.CleanElement(iconTransform.gameObject);
            }

            _draggingRuneElements = SmartObjectUtil.PushListItemWithAllocatedElement<RuneRosterSmartElements>(_draggingRoot, _runeIconSmartObjectPool.GetElement());
            _draggingRuneElements.SetData(draggingRune.Domain, RuneIconClickedDown, RuneItemMouseOver, RuneItemMouseOut);

            _draggingRuneElements.SetSlotVisibility();

            _draggingRuneElements.RuneRosterSmartContainer.setEnabled(false);
            this.Log("Pushed element into " + _draggingRoot.name);

            _draggingRoot.refreshRect();
        }
    }

    /// <summary>
    /// Only tray runes are in the dictionary, so hovering a slotted icon logs a warning and
    /// returns. The hover timer restarts only on entering a rune when none is hovered, or when the
    /// hovered rune changes.
    /// </summary>
    private void RuneItemMouseOver(iGUIElement caller)
    {
        RuneDragObject rdo;

        try
        {
            rdo = _runeDragObjectsInTray[caller.userData.ToString()];
        }
        catch (KeyNotFoundException)
        {
            this.LogWarning("Couldn't find rune info for the hovered over rune icon: " + caller.userData);
            return;
        }

        // check if we are already showing the rune detail panel and not switching to another
        if (!MouseOverRune || _runeDetailPending != rdo)
        {
            MouseOverRune = true;

            _mouseOverRuneTimestamp = Time.realtimeSinceStartup;
            _showRuneDetailPanelPending = true;
            _runeDetailPending = rdo;
        }
    }

    /// <summary>
    /// Only the rune that started the pending hover ends it. A panel opened by that hover is
    /// closed, and the close time is recorded for the quick-reopen rule in UIC_Update.
    /// </summary>
    private void RuneItemMouseOut(iGUIElement caller)
    {
        RuneDragObject rdo;
        try
        {
            rdo = _runeDragObjectsInTray[caller.userData.ToString()];
        }
        catch (KeyNotFoundException)
        {
            this.LogWarning("Couldn't find rune info for the hovered out rune icon: " + caller.userData);
            return;
        }

        if (MouseOverRune && rdo == _runeDetailPending)
        {
            MouseOverRune = false;

            _showRuneDetailPanelPending = false;
            _runeDetailPending = null;

            if (_isRuneDetailPanelOpenedByHover)
            {
                _runeDetailsShownTimestamp = Time.realtimeSinceStartup;
                _isRuneDetailPanelOpenedByHover = false;
                OnCloseDetails();
            }
        }
    }
    #endregion

    #region Roster Icon Button Callbacks

    /// <summary>
    /// Ignored while the home button is inactive or the activation flow is running. It locks the
    /// UI, hides the buttons and sends the request; success starts the activation flow.
    /// </summary>
    private void OnApply(iGUIElement element = null)
    {
        if (!GlobalUi.Instance.Top.HomeButtonActive || _runeAnimationIsOn)
        {
            return;
        }

        AudioPoolSystem.Instance.PlayUIButtonClick();
        ToggleLockUI(true);
        ToggleApplyCancelButtonContainerEnabled(false);

        SendApplyRunesRequest(() => ApplyRunesSucceeded());
    }

    /// <summary>
    /// Drops all pending assignments and redraws, which restores the slots to the server's active
    /// runes.
    /// </summary>
    private void OnCancel(iGUIElement element = null)
    {
        if (!GlobalUi.Instance.Top.HomeButtonActive || _runeAnimationIsOn)
        {
            return;
        }

        for (int i = 0; i < SLOT_COUNT; i++)
        {
            _inactiveSlottedRunes[i] = null;
        }

        AudioPoolSystem.Instance.PlayUIButtonClick();
        this.Log("Cancel");
        RefreshRunesScreen();
    }

    /// <summary>
    /// Also cancels any pending hover so UIC_Update cannot reopen the panel.
    /// </summary>
    public void CloseRuneDetailsIfOpen()
    {
        _showRuneDetailPanelPending = false;
        _runeDetailPending = null;

        if (Elements.RuneDetailContainer.enabled)
        {
            OnCloseDetails();
        }
    }

    /// <summary>
    /// The order of the guards matters. The FTUE override blocks first. Then the one-time swallow
    /// of a close-image click right after a click-open applies. Then the lockout check runs, and
    /// only then is the panel cleared.
    /// </summary>
    public void OnCloseDetails(iGUIElement element = null)
    {
        if (FTUEManager.Instance.IsFtueOverridingInput())
        {
            return;
        }

        // Code calls pass no element and skip this swallow; only UI clicks on the close image
        // carry one.
        if (element != null && _isRuneDetailsJustOpen)
        {
            _isRuneDetailsJustOpen = false;
            return;
        }

        this.Log("OnCloseDetails");

        if (_runeDetailCloseLockout > 0)
        {
            return;
        }

        _currentRuneDO = null;

        Elements.RuneDetailContainer.enabled = false;

        if (_highlightedIcon != null)
        {
            _highlightedIcon.setEnabled(false);
            _highlightedIcon = null;
        }

        FTUEManager.Instance.HandleStateEventForFtue(FtueScriptEvents.RuneDetailsClosed);
    }

    /// <summary>
    /// While details are open, the first click only closes them. Otherwise unsaved assignments are
    /// resolved first. A confirmed save switches squad at the end of the activation flow; a refusal
    /// drops the pending runes and switches at once.
    /// </summary>
    public void OnSquadButtonClicked(int clickedIndex)
    {
        if (Elements.RuneDetailContainer.enabled)
        {
            OnCloseDetails();
        }
        else
        {
            CheckForUnappliedRuneChanges(true, (isSaved) =>
            {
                if (isSaved)
                {
                    ApplyRunesSucceeded(clickedIndex);
                }
                else
                {
                    for (int i = 0; i < SLOT_COUNT; i++)
                    {
                        _inactiveSlottedRunes[i] = null;
                    }

                    _domain.Squads.SetCurrentSelectedSquad(clickedIndex);
                }
            });
        }
    }

    /// <summary>
    /// A locked squad slot opens the squad-slot purchase popup after closing details and telling
    /// the parent.
    /// </summary>
    public void OnSquadButtonLockedClicked()
    {
        if (FTUEManager.Instance.IsFtueOverridingInput())
        {
            return;
        }

        OnCloseDetails();
        _parentController.OnSquadButtonLockedClicked();
        UIC.ShowView<BuySquadSlotPopupView>(null, true);
    }
    
    /// <summary>
    /// A highlight left on the newly selected slot is turned off before the screen redraws for the
    /// new squad.
    /// </summary>
    public void OnSelectedSquadChanged()
    {
        _parentController.UpdateCurrentlyDisplayedSquad();

        if (Elements.SquadCollectionHighlightView.HighlightedIndex == _domain.Squads.CurrentSquadIndex)
        {
            Elements.SquadCollectionHighlightView.TurnOffHighlight();
        }

        RefreshRunesScreen();
    }

    /// <summary>
    /// Purchased slots are not highlighted here. Other unlocks highlight the newest slot, count
    /// minus one: with 4 slots that is index 3.
    /// </summary>
    public void HandleNumberOfSlotsChanged(int numberOfSlots, SquadCollectionDO.SlotUnlockMethodType unlockMethod)
    {
        if (unlockMethod != SquadCollectionDO.SlotUnlockMethodType.Purchase)
        {
            HighlightUnlockedSquadSlot(numberOfSlots-1);
            _ftueManager.OnFTUESignal(FtueSignals.RunesScreenState.ToString());
         }
    }

    /// <summary>
    /// Opened through AsyncBlockInput, so input stays blocked until the store view's callback calls
    /// UnblockInput.
    /// </summary>
    private void OnStore(iGUIElement element)
    {
        if (FTUEManager.Instance.IsFtueOverridingInput())
        {
            return;
        }

        AudioPoolSystem.Instance.PlayUIBigButtonClick();
        CloseRuneDetailsIfOpen();
        
        UIC_Callback UICCallback = delegate(IView view, bool result)
        {
            UnblockInput();
        };

        Hashtable ht = new Hashtable();
        ht.Add("OpenTabKey", "ITEMS");
        ht.Add("Hide_Back_Button", true);
        UIC.ShowView<StoreTabsPopupView>(ht, true, UICCallback, BusyOverlay.BusyOverlayMode.darkenedScreen);
    }

    /// <summary>
    /// The popup is destroyed inside the callback. With pending runes confirmed, that happens only
    /// after the apply succeeds. Outside closeable mode the game then goes to the main screen.
    /// </summary>
    private void OnClosePopup(iGUIElement element = null)
    {
        CheckForUnappliedRuneChanges(true, (isSaveOccurring) =>
        {
            Destroy();

            if (IsInCloseableMode == false)
            {
                AudioPoolSystem.Instance.PlayUIHomeSound();
                _stateController.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips);
            }

        });
    }

    public bool IsShowingConfirmReplacementMessage()
    {
        return _showingConfirmReplacementMessage;
    }

    /// <summary>
    /// Decides what happens to pending assignments before leaving or switching. With none pending,
    /// the callback gets false at once. With the dialog, yes sends the request and passes true
    /// after success, and no passes false without clearing anything; without the dialog, the
    /// request is sent at once.
    /// </summary>
    public void CheckForUnappliedRuneChanges(bool showConfirmSaveDialog = true, Action<bool> continueCallback=null) 
    {
        if (continueCallback == null)
        {
            continueCallback = delegate(bool isSaveOccurring) { };
        }

        if (!HaveInactiveSlottedRunes())
        {
            continueCallback(false);
        }
        else if (showConfirmSaveDialog)
        {
            AudioPoolSystem.Instance.PlayUIErrorSound();
            // The home button stays disabled while the dialog is shown, which also blocks OnApply
            // and OnCancel, and the dialog's view callback turns it back on.
            GlobalUi.Instance.Top.HomeButtonActive = false;
            _messageManager.ShowConfirmMessage(_localizationManager.Localize(RUNE_APPLY_CHANGES_CONFIRMATION_TITLE_LOC_STRING),
                                               _localizationManager.Localize(RUNE_APPLY_CHANGES_CONFIRMATION_MESSAGE_LOC_STRING),
                                               () => SendApplyRunesRequest(() => continueCallback(true)),
                                               () => continueCallback(false),
                                               "CONFIRM_DIALOG_YES", "CONFIRM_DIALOG_NO", false, false, delegate(IView view, bool result)
                                               { GlobalUi.Instance.Top.HomeButtonActive = true; }, false, false, false);
        }
        else
        {
            SendApplyRunesRequest(() => continueCallback(true));
        }
    }
    #endregion

    #region Slot & Craft Roster Functionality
    /// <summary>
    /// The caller's callback runs before the parent hears of the change. On failure
    /// ApplyRunesFailed runs instead and the caller's callback is never invoked.
    /// </summary>
    private void SendApplyRunesRequest(Action successCallback)
    {

        Services.ApplyRunes(new ServiceActions(succeeded: () =>
        {
            if (successCallback != null)
                successCallback();
            if (_parentController != null)
                _parentController.OnActiveRunesChanged();
        }, failed: ApplyRunesFailed), BuildApplyRunesRequest());
    }

    /// <summary>
    /// Builds one entry per slot: the pending rune when it is not expired, else null. An old active
    /// rune is deleted when its slot gets a new one, and every expired rune is deleted too. Old
    /// actives [A, B] with pending [null, C] send Rune [C] and RuneToDelete [B] plus the expired
    /// runes.
    /// </summary>
    private ApplyRunesRequest BuildApplyRunesRequest()
    {
        ApplyRunesRequest request = new ApplyRunesRequest();
        List<RuneDO> activeRunes = new List<RuneDO>();

        // Put any inactive activated runes into the active runes position.
        for (int index = 0; index < SLOT_COUNT; index++)
        {
            RuneDragObject draggingRune = _inactiveSlottedRunes[index];
            if (draggingRune != null && !draggingRune.Domain.IsExpired)
            {
                activeRunes.Add(draggingRune.Domain);
            }
            else
            {
                activeRunes.Add(null);
            }
        }

        // Collect the currently active runes that are replaced by a newly slotted rune.
        List<RuneDO> oldActiveRunes = _domain.Runes.GetActiveRunes();
        List<RuneDO> runesToDelete = new List<RuneDO>();

        // More than two server-side active runes are trimmed from the end. The loop below can then
        // index activeRunes, which always holds SLOT_COUNT entries.
        if (oldActiveRunes.Count > 2)
        {
            this.LogWarning("We expect to have only " + SLOT_COUNT + " active runes, but instead we have " + oldActiveRunes.Count + ".  " +
                       "Removing runes from the active list to reach the expected slot count while building apply request.");
            // Trim the list down to the slot count
            for (int i = oldActiveRunes.Count - 1; i >=SLOT_COUNT; i--)
            {
                oldActiveRunes.RemoveAt(i);
            }
        }

        for (int i = 0; i < (oldActiveRunes.Count); i++)
        {
            if(activeRunes[i] != null)
            {
                runesToDelete.Add(oldActiveRunes[i]);
            }
        }

        // Expired runes across the whole collection are added to the deletion list on every apply.
        List<RuneDO> expiredRunes = _domain.Runes.Runes.FindAll(x => x.IsExpired);

        // Add all non null runes to the request.
        foreach (RuneDO rune in activeRunes)
        {
            // Null slots are skipped, so the request lists only the new runes, in slot order.
            if (rune == null)
                continue;
            request.Rune.Add(RuneUtil.ToProtoRune(rune));
        }

        foreach (RuneDO rune in runesToDelete)
        {
            request.RuneToDelete.Add(RuneUtil.ToProtoRune(rune));
        }

        foreach (RuneDO rune in expiredRunes)
        {
            request.RuneToDelete.Add(RuneUtil.ToProtoRune(rune));
        }

        request.SquadIndex = _domain.Squads.CurrentSquadIndex;

        return request;
    }

    private void ApplyRunesSucceeded(int squadAfterActivation = -1)
    {
        _coroutineCreator.StartCoroutine(PlayRuneActivationFlow(squadAfterActivation));
    }

    /// <summary>
    /// The UI lock is released first. A record-not-found error shows the expired-rune message and
    /// redraws, and pending runes stay in place; any other error leaves for the main screen.
    /// </summary>
    private void ApplyRunesFailed(string err)
    {
        ToggleLockUI(false);

        if (err.Contains(RECORD_NOT_FOUND_ERROR))
        {
            this.LogWarning("Apply Runes failed with error " + err + ".  It appears that we tried to apply a rune that is not in our inventory.  Showing expired message");
            _messageManager.ShowMessage(null, _localizationManager.Localize("EXPIRED_RUNE_MESSAGE"), null, string.Empty);
            RefreshRunesScreen();
        }
        else
        {
            this.LogError("Saving Runes Failed: " + err);
            StateController.Instance.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.disabled);
        }
    }

    /// <summary>
    /// Without the rune list the screen cannot work, so the game returns to the main screen.
    /// </summary>
    private void GetRunesFailed(string error)
    {
        this.LogError("Get Runes failed: " + error);
        StateController.Instance.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.disabled);
    }

    /// <summary>
    /// Counts the runes the next page would add, for the button label: the window is 40 wide and
    /// moves in steps of 20. Start 0 with 100 runes gives 20; with 50 runes 40 + 20 ≥ 50 gives 10;
    /// with 30 runes it gives -10, and the button is disabled.
    /// </summary>
    private int GetNextPageSize(int startIndex, List<RuneDO> availableRunes)
    {
        int indexOnNextPageStart = startIndex + MAX_RUNES_PER_PAGE;

        if (indexOnNextPageStart + MAX_RUNES_PER_PAGE / 2 >= availableRunes.Count)
            return availableRunes.Count - indexOnNextPageStart;
        else
            return MAX_RUNES_PER_PAGE / 2;
    }

    /// <summary>
    /// The smaller of the start index and 20: start 10 gives 10, and start 0 gives 0, which
    /// disables the button.
    /// </summary>
    private int GetPrevPageSize(int startIndex, List<RuneDO> availableRunes)
    {
        if (startIndex > MAX_RUNES_PER_PAGE / 2)
            return MAX_RUNES_PER_PAGE / 2;

        return startIndex;
    }

    /// <summary>
    /// Each button is enabled only for a positive count, and the count is written into its label.
    /// </summary>
    private void TogglePageButtons(int startIndex, List<RuneDO> availableRunes)
    {
        int prevPageSize = GetPrevPageSize(startIndex, availableRunes);
        Elements.PreviousPageButton.setEnabled(prevPageSize > 0);
        if (prevPageSize > 0)
            Elements.RunesScreen_Grid.UpdatePreviousButtonText("SQUAD_ROSTER_PREVIOUS_PAGE", prevPageSize);

        int nextPageSize = GetNextPageSize(startIndex, availableRunes);
        Elements.NextPageButton.setEnabled(nextPageSize > 0);
        if (nextPageSize > 0)
            Elements.RunesScreen_Grid.UpdateNextButtonText("SQUAD_ROSTER_NEXT_PAGE", nextPageSize);
    }

    private void RefreshRunesScreen()
    {
        RefreshRunesScreenStartingWithIndex(_currentRosterRuneListStartIndex);
    }

    /// <summary>
    /// Returns the soonest positive remaining time among live runes, counting both their squad time
    /// and their inventory time. Rune A at 120 and 3600, and rune B at 0 and 45, give 45. With no
    /// candidate it returns float.MaxValue.
    /// </summary>
    private float GetNumberOfSecondsUntilTheNextRuneExpires()
    {
        List<RuneDO> runes = _domain.Runes.Runes.FindAll(x => !x.IsExpired);
        float soonestSeconds = float.MaxValue;

        foreach (RuneDO rune in runes)
        {
            float timeInSquad = rune.RemainingSeconds;
            float timeInInventory = rune.RemainingSecondsInInventory;

            if (timeInSquad > 0 && timeInSquad < soonestSeconds)
                soonestSeconds = timeInSquad;

            if (timeInInventory > 0 && timeInInventory < soonestSeconds)
                soonestSeconds = timeInInventory;
        }

        return soonestSeconds;
    }

    /// <summary>
    /// Unactivated, unexpired runes minus those in the current mode's slots, sorted by
    /// RuneSortHelper. In craft mode the pending assign array is ignored, and the reverse holds in
    /// assign mode.
    /// </summary>
    private List<RuneDO> GetAvailableRunes()
    {
        List<RuneDO> availableRunes = _domain.Runes.Runes.FindAll(x => !x.HasBeenActivated && !x.IsExpired);

        if (_displayState == DISPLAY_STATE.ASSIGN)
        {
            for (int i = 0; i < SLOT_COUNT; i++)
            {
                if (_inactiveSlottedRunes[i] != null)
                    availableRunes.Remove(_inactiveSlottedRunes[i].Domain);
            }
        }
        else
        {
            for (int i = 0; i < SLOT_COUNT; i++)
            {
                if (_craftingSlottedRunes[i] != null)
                    availableRunes.Remove(_craftingSlottedRunes[i].Domain);
            }
        }

        availableRunes.Sort(RuneUtil.RuneSortHelper);

        return availableRunes;
    }

    /// <summary>
    /// Index 1 maps to drop location 2 and any other value to location 1. The result is whatever
    /// object the slot last received in PopulateRuneSlot, or null.
    /// </summary>
    private RuneDragObject GetRuneDragObjectForSlot(int slot)
    {
        iGUIContainer activeRune = Elements.RunesScreen_ActiveRuneDropLocation1;
        if (slot == 1)
            activeRune = Elements.RunesScreen_ActiveRuneDropLocation2;

        return (RuneDragObject)activeRune.userData;
    }

    private bool HaveInactiveSlottedRunes()
    {
        return _inactiveSlottedRunes[0] != null || _inactiveSlottedRunes[1] != null;
    }

    /// <summary>
    /// The roster is drawn first, then the slots, then the buttons, which read the pending and
    /// crafting arrays.
    /// </summary>
    private void RefreshRunesScreenStartingWithIndex(int idx)
    {
        RefreshRuneRoster(idx);
        RefreshSlottedRunes();
        RefreshButtonState();
    }

    /// <summary>
    /// The start index is pulled back so that a full page shows when enough runes exist, and never
    /// below zero. With 50 runes, start 20 becomes 10; with 30 runes, start 0 would become -10 and
    /// is set to 0.
    /// </summary>
    private void RefreshRuneRoster(int startingRuneIndex)
    {
        List<RuneDO> availableRunes = GetAvailableRunes();
        if (!_runeSortOrderDescending)
        {
            availableRunes.Reverse();
        }

        if (startingRuneIndex + MAX_RUNES_PER_PAGE > availableRunes.Count)
        {
            startingRuneIndex = availableRunes.Count - MAX_RUNES_PER_PAGE;
        }

        if (startingRuneIndex < 0)
        {
            startingRuneIndex = 0;
        }

        _currentRosterRuneListStartIndex = startingRuneIndex;
        CreateRunesInLeftTrayStartingAtIndex(_currentRosterRuneListStartIndex, availableRunes);
        Elements.UpdateRosterLayout();
    }

    /// <summary>
    /// Used on every mode change, so switching mode throws away unapplied assignments and crafting
    /// picks without a prompt.
    /// </summary>
    private void ClearSlottedRunes()
    {
        _inactiveSlottedRunes[0] = _inactiveSlottedRunes[1] = null;
        _craftingSlottedRunes[0] = _craftingSlottedRunes[1] = null;

        RefreshRunesScreen();
        _draggingRoot.refreshRect();
        Elements.UpdateRosterLayout();
    }

    /// <summary>
    /// Both drop locations are emptied and rebuilt. In assign mode a pending rune takes precedence
    /// over the server's active rune for that slot. In craft mode only crafting picks are shown, so
    /// active runes disappear from the slots.
    /// </summary>
    private void RefreshSlottedRunes()
    {

        // Current ActiveRunes
        List<RuneDO> currentActiveRunes = _domain.Runes.GetActiveRunes();

        ClearRuneSlot(Elements.RunesScreen_ActiveRuneDropLocation1);
        ClearRuneSlot(Elements.RunesScreen_ActiveRuneDropLocation2);

        // Current Activated Runes
        for (int i = 0; i < SLOT_COUNT; i++)
        {
            RuneDO currentRuneDO = null;

            if (_displayState == DISPLAY_STATE.ASSIGN)
            {
                if (_inactiveSlottedRunes[i] != null)
                {
                    currentRuneDO = _inactiveSlottedRunes[i].Domain;
                }
                else if (i < currentActiveRunes.Count)
                {
                    currentRuneDO = currentActiveRunes[i];
                }
            }
            else
            {
                if (_craftingSlottedRunes[i] != null)
                {
                    currentRuneDO = _craftingSlottedRunes[i].Domain;
                }
            }

            if (currentRuneDO != null)
            {
                // A new drag object is made for each displayed slot rune and becomes the slot's
                // userData inside SetActiveRuneInContainer.
                RuneDragObject rdo = new RuneDragObject();
                rdo.Domain = currentRuneDO;

                iGUIContainer activeRune = Elements.RunesScreen_ActiveRuneDropLocation1;

                if (i == 1)
                    activeRune = Elements.RunesScreen_ActiveRuneDropLocation2;

                rdo.Elements = SetActiveRuneInContainer(activeRune, rdo);
                rdo.Elements.SetData(currentRuneDO, RuneIconClickedDown, RuneItemMouseOver, RuneItemMouseOut);
            }
        }

        Elements.RunesScreen_ActiveRuneDropLocation1.refreshRect();
        Elements.RunesScreen_ActiveRuneDropLocation2.refreshRect();
    }

    private void RefreshButtonState()
    {
        ToggleApplyCancelButtonContainerEnabled(HaveInactiveSlottedRunes());
        UpdateCraftButtonsState();
    }

    /// <summary>
    /// Moves the window by 20 runes; RefreshRuneRoster clamps the result, so an overshoot past the
    /// end settles on the last full page.
    /// </summary>
    private void ShowNextPage(iGUIElement caller = null)
    {
        _isPageChanged = true;
        _currentRosterRuneListStartIndex += MAX_RUNES_PER_PAGE / 2;
        RefreshRunesScreenStartingWithIndex(_currentRosterRuneListStartIndex);
    }

    /// <summary>
    /// Moves back by 20 runes; a negative result is clamped to 0 by RefreshRuneRoster.
    /// </summary>
    private void ShowPreviousPage(iGUIElement caller = null)
    {
        _isPageChanged = true;
        _currentRosterRuneListStartIndex -= MAX_RUNES_PER_PAGE / 2;
        RefreshRunesScreenStartingWithIndex(_currentRosterRuneListStartIndex);
    }

    /// <summary>
    /// Copies indices from start up to start + 40 that exist: start 30 in a 50-rune list yields 20
    /// runes.
    /// </summary>
    private List<RuneDO> GetShownRuneSubsetForPage(int startIndex, List<RuneDO> runes)
    {
        List<RuneDO> shownRunes = new List<RuneDO>();
        for (int i = startIndex; i < runes.Count && i < startIndex + MAX_RUNES_PER_PAGE; i++)
        {
            shownRunes.Add(runes[i]);
        }

        return shownRunes;
    }

    /// <summary>
    /// Rebuilds the tray for one page while keeping the visible scroll steady. Before clearing, it
    /// records the y of an anchor rune that is on the new page and already in the tray, then
    /// scrolls to compensate after layout.
    /// </summary>
    private void CreateRunesInLeftTrayStartingAtIndex(int startIndex, List<RuneDO> runes)
    {
        List<RuneDO> availableRunes = GetShownRuneSubsetForPage(startIndex, runes);

        string firstExistingUUIDInThisPage = null;

        // The forward loop ends holding the last non-slotted rune on the page, and the backward
        // loop below ends holding the first.
        for (int i = 0; i < availableRunes.Count; i++)
        {
            RuneDO rune = availableRunes[i];
            if (IsInInactiveSlot(rune))
            {
                continue;
            }

            firstExistingUUIDInThisPage = rune.UUID;
        }

        string lastExistingUUIDInThisPage = null;

        for (int i = availableRunes.Count - 1; i >= 0; i--)
        {
            RuneDO rune = availableRunes[i];
            if (IsInInactiveSlot(rune))
            {
                continue;
            }

            lastExistingUUIDInThisPage = rune.UUID;
        }


        float originalScrollOffset = Elements.RunesScreen_RunesRosterGridView.scrollPosition.y;
        float? firstExistingRuneYInTheView = null;
        float? lastExistingRuneYInTheView = null;

        // An anchor is usable only when its rune is in the old tray, since its position is read
        // before the tray is cleared.
        if (!string.IsNullOrEmpty(firstExistingUUIDInThisPage) && _runeDragObjectsInTray.ContainsKey(firstExistingUUIDInThisPage))
        {
            firstExistingRuneYInTheView = _runeDragObjectsInTray[firstExistingUUIDInThisPage].Elements.RuneIconContainer.rect.y;
        }

        if (!string.IsNullOrEmpty(lastExistingUUIDInThisPage) && _runeDragObjectsInTray.ContainsKey(lastExistingUUIDInThisPage))
        {
            lastExistingRuneYInTheView = _runeDragObjectsInTray[lastExistingUUIDInThisPage].Elements.RuneIconContainer.rect.y;
        }

        Elements.RunesScreen_RunesRosterGridView.setScrollPosition(Vector2.zero);
        // Only tray icons are cleared here; slot contents stay.
        ClearLists(false);

        foreach (RuneDO rune in availableRunes)
        {
            RuneDragObject rdo = new RuneDragObject();
            rdo.Domain = rune;

            // Dictionary.Add throws on a duplicate key, so two runes with the same UUID on one
            // page would stop the rebuild.
            _runeDragObjectsInTray.Add(rune.UUID, rdo);
        }

        foreach (RuneDragObject rdo in _runeDragObjectsInTray.Values)
        {
            var rune = SmartObjectUtil.PushListItemWithAllocatedElement<RuneRosterSmartElements>(Elements.RunesScreen_RunesRosterGridView, _runeIconSmartObjectPool.GetElement());
            rune.SetTrayVisibility();
            rune.SetData(rdo.Domain, RuneIconClickedDown, RuneItemMouseOver, RuneItemMouseOut);
            rdo.Elements = rune;
        }

        TogglePageButtons(startIndex, runes);

        Elements.RunesScreen_ActiveRuneDropLocation1.refreshRect();
        Elements.RunesScreen_ActiveRuneDropLocation2.refreshRect();
        Elements.UpdateRosterLayout();

        // Without a page change the saved scroll offset is restored as it was. After a page change
        // it is shifted by how far the anchor moved: an offset of 300 with the anchor moving from
        // 900 to 100 gives |300 - 800| = 500.
        if (!string.IsNullOrEmpty(firstExistingUUIDInThisPage) && _runeDragObjectsInTray.ContainsKey(firstExistingUUIDInThisPage) && firstExistingRuneYInTheView.HasValue)
        {
            // get the item after layouting
            float newYPositionInTheView = _runeDragObjectsInTray[firstExistingUUIDInThisPage].Elements.RuneIconContainer.rect.y;
            float originalScrollOffsetUpdatedWithDelta = originalScrollOffset + (!_isPageChanged ? 0 : (newYPositionInTheView - firstExistingRuneYInTheView.Value));

            Elements.RunesScreen_RunesRosterGridView.setScrollPosition(new Vector2(0, Mathf.Abs(originalScrollOffsetUpdatedWithDelta)));
        }
        else if (!string.IsNullOrEmpty(lastExistingUUIDInThisPage) && _runeDragObjectsInTray.ContainsKey(lastExistingUUIDInThisPage) && lastExistingRuneYInTheView.HasValue)
        {
            // get the item after layouting
            float newYPositionInTheView = _runeDragObjectsInTray[lastExistingUUIDInThisPage].Elements.RuneIconContainer.rect.y;
            float originalScrollOffsetUpdatedWithDelta = originalScrollOffset + (!_isPageChanged ? 0 : (newYPositionInTheView - lastExistingRuneYInTheView.Value));

            Elements.RunesScreen_RunesRosterGridView.setScrollPosition(new Vector2(0, Mathf.Abs(originalScrollOffsetUpdatedWithDelta)));
        }
        else
        {
            Elements.RunesScreen_RunesRosterGridView.setScrollPosition(Vector2.zero);
        }

        if (_isPageChanged)
        {
            _isPageChanged = false;
        }
    }

    /// <summary>
    /// Compares domain references against both pending slots.
    /// </summary>
    private bool IsInInactiveSlot(RuneDO runeToCheck)
    {
        return (_inactiveSlottedRunes[0] != null && _inactiveSlottedRunes[0].Domain == runeToCheck)
               || (_inactiveSlottedRunes[1] != null && _inactiveSlottedRunes[1].Domain == runeToCheck);
    }

    /// <summary>
    /// Pushes a pooled icon into the slot, links it to the drag object, records the object as the
    /// slot's userData and switches the icon to its slot look. A null object logs an error and
    /// returns null.
    /// </summary>
    private RuneRosterSmartElements SetActiveRuneInContainer(iGUIContainer activeDropLocation, RuneDragObject rdo)
    {
        if (rdo == null)
        {
            this.LogError("Attempted to send in a bad RuneDragObject reference to SetActiveRuneInContainer()");
            return null;
        }

        RuneRosterSmartElements rune = SmartObjectUtil.PushListItemWithAllocatedElement<RuneRosterSmartElements>(activeDropLocation, _runeIconSmartObjectPool.GetElement());
        rdo.Elements = rune;
        PopulateRuneSlot(rdo, activeDropLocation);
        rune.SetSlotVisibility();
        return rune;
    }

    /// <summary>
    /// Returns dictionary icons and then any icons still under the grid to the pool, so children
    /// not tracked in the dictionary are also reclaimed. Slots are cleared unless clearSlots is
    /// false.
    /// </summary>
    private void ClearLists(bool clearSlots = true)
    {
        foreach (RuneDragObject rdo in _runeDragObjectsInTray.Values)
        {
            if (rdo == null)
                continue;
            ReturnRuneElementToPool(rdo.Elements);
        }

        //Clear dictionary in RunesScreen_RunesRosterGridView
        _runeDragObjectsInTray.Clear();

        //Clear Elements in RunesScreen_RunesRosterGridView
        RuneRosterSmartElements[] runes = Elements.RunesScreen_RunesRosterGridView.GetComponentsInChildren<RuneRosterSmartElements>(true);
        foreach (RuneRosterSmartElements r in runes)
        {
            ReturnRuneElementToPool(r);
        }

        if (clearSlots)
        {
            //Clear the active rune drop locations
            ClearRuneSlot(Elements.RunesScreen_ActiveRuneDropLocation1);
            ClearRuneSlot(Elements.RunesScreen_ActiveRuneDropLocation2);
        }

        _draggingRoot.refreshRect();
    }

    /// <summary>
    /// Pools the slot's icons, drops its userData, so GetRuneDragObjectForSlot returns null for it,
    /// and hides that slot's detail labels. Any container other than the two drop locations logs an
    /// error.
    /// </summary>
    private void ClearRuneSlot(iGUIContainer activeRuneDropLocation)
    {
        RuneRosterSmartElements[] runeRosterElements = activeRuneDropLocation.GetComponentsInChildren<RuneRosterSmartElements>(true);
        foreach (RuneRosterSmartElements r in runeRosterElements)
        {
            ReturnRuneElementToPool(r);
        }

        activeRuneDropLocation.userData = null;

        if (activeRuneDropLocation == Elements.RunesScreen_ActiveRuneDropLocation1)
        {
            Elements.EnableRuneSlotDetails(RuneSlot.SlotOne, false);
        }
        else if (activeRuneDropLocation == Elements.RunesScreen_ActiveRuneDropLocation2)
        {
            Elements.EnableRuneSlotDetails(RuneSlot.SlotTwo, false);
        }
        else
        {
            this.LogError("Tried to Clear rune slot at " + (activeRuneDropLocation != null ? activeRuneDropLocation.gameObject.name : "null") + " but we were unable to find the slot index");
        }

        activeRuneDropLocation.refreshRect();
    }

    /// <summary>
    /// Setting userData is what makes the rune count as occupying the slot for timers, drops and
    /// clicks. The duration label starts as the full duration; UpdateRuneTimers replaces it with
    /// the remaining time for active runes.
    /// </summary>
    private void PopulateRuneSlot(RuneDragObject rune, iGUIContainer activeRuneDropLocation)
    {
        if (activeRuneDropLocation == Elements.RunesScreen_ActiveRuneDropLocation1)
        {
            Elements.EnableRuneSlotDetails(RuneSlot.SlotOne, true);
            Elements.RunesScreen_ActiveRuneDropLocation1.userData = rune;
            Elements.RunesScreen_ActiveRune1Power.label.text = rune.Domain.BuffValueFormatted;
            ResourceCacheUtil.LoadTextureIntoIGUIImage(rune.Domain.BuffTypeIcon, Elements.RunesScreen_ActiveRune1BuffType, _textureHandles);
            Elements.RunesScreen_ActiveRune1Duration.label.text = RuneDefinitionDO.GetTimeSpanString(rune.Domain.Duration);
        }
        else if (activeRuneDropLocation == Elements.RunesScreen_ActiveRuneDropLocation2)
        {
            Elements.EnableRuneSlotDetails(RuneSlot.SlotTwo, true);
            Elements.RunesScreen_ActiveRuneDropLocation2.userData = rune;
            Elements.RunesScreen_ActiveRune2Power.label.text = rune.Domain.BuffValueFormatted;
            ResourceCacheUtil.LoadTextureIntoIGUIImage(rune.Domain.BuffTypeIcon, Elements.RunesScreen_ActiveRune2BuffType, _textureHandles);
            Elements.RunesScreen_ActiveRune2Duration.label.text = RuneDefinitionDO.GetTimeSpanString(rune.Domain.Duration);
        }
        else
        {
            this.LogError("Tried to Populate rune slot at " + (activeRuneDropLocation!=null? activeRuneDropLocation.gameObject.name:"null") + " but we were unable to find the slot index");
        }

        if(rune!=null && rune.Elements!=null)
            rune.Elements.RuneRosterSmartContainer.setPositionAndSize(CONTAINER_RECT);
    }

    /// <summary>
    /// A null list hides the whole opponent area. Otherwise each of the two images gets its RuneDO
    /// in userData for click handling, and images past the list's end are hidden.
    /// </summary>
    private void SetupOpponentRunes(List<RuneDO> opponentRunes)
    {
        Elements.OpponentRuneContainer.setEnabled(opponentRunes != null);

        if (opponentRunes != null)
        {
            for (int i = 0; i < SLOT_COUNT; i++)
            {
                iGUIImage image = Elements.GetOpponentRune(i);
                RuneDO opponentRuneDO = (i >= opponentRunes.Count) ? null : opponentRunes[i];
                image.userData = opponentRuneDO;
                image.setEnabled(opponentRuneDO != null);

                if (opponentRuneDO != null)
                {
                    ResourceCacheUtil.LoadTextureIntoIGUIImage(opponentRuneDO.Icon, image, _textureHandles);
                }
            }
        }
    }

    private void OnOpponentRuneClicked(iGUIElement caller = null)
    {
        // The image's userData holds the RuneDO set in SetupOpponentRunes; a hidden image carries
        // null and shows nothing.
        ShowOpponentRuneCard(caller.userData as RuneDO);
    }

    private void ShowOpponentRuneCard(RuneDO opponentRune)
    {
        if (opponentRune != null)
        {
            ShowRuneDetailsCard(opponentRune);
        }
    }

    /// <summary>
    /// In closeable mode the close button is hidden while the apply/cancel buttons are shown, so
    /// the player must apply or cancel first.
    /// </summary>
    private void OnActivationButtonsShown(bool shown)
    {
        _parentController.OnActivationButtonsShown(shown);
        Elements.RunesScreen_ClosePopupButton.enabled = IsInCloseableMode && !shown;
    }

    #endregion

    /// <summary>
    /// Scrolls the squad list to the slot and highlights its button; OnSelectedSquadChanged clears
    /// the highlight once that squad is selected.
    /// </summary>
    public void HighlightUnlockedSquadSlot(int slotIndex)
    {
        Elements.SquadCollectionView.ScrollToSlot(slotIndex);
        Elements.SquadCollectionHighlightView.HighlightSquadSlot(Elements.SquadCollectionView.GetSquadSlotButtonAtIndex(slotIndex), slotIndex);
    }

    #region FTUE Specific Functions
    /// <summary>
    /// Returns the button of the first tray rune the dictionary enumerates; the filter arguments do
    /// not affect the choice.
    /// </summary>
    public override MonoBehaviour GetUnitButtonForFtue(int rarity, int rarityChild, DragArrowStartItemTypes type, ConsumeUnitType consumeUnitType)
    {
        foreach (RuneDragObject rdo in _runeDragObjectsInTray.Values)
        {
            return rdo.Elements.RuneButton;
        }

        foreach (RuneDragObject rdo in _inactiveSlottedRunes)
        {
            return rdo.Elements.RuneButton;
        }

        return null;
    }

    /// <summary>
    /// Maps the four rune-screen highlight targets to elements and sends every other target to the
    /// parent. An empty tray makes the new-rune case fall through to the parent call after the
    /// switch.
    /// </summary>
    public override MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType)
    {
        switch (elementType) 
        {
            case FtueHighlightedElements.RuneScreen_NewRuneButton : 
            {
                foreach (RuneDragObject rdo in _runeDragObjectsInTray.Values)
                {
                    return rdo.Elements.RuneButton;
                }
                break;
            }

            case FtueHighlightedElements.RuneScreen_ActivateButton : 
            {
                return Elements.RunesScreen_ApplyButton;
            }

            case FtueHighlightedElements.RuneDetails_RunePanelButton : 
            {
                return Elements.RuneTitleLabel;
            }
            case FtueHighlightedElements.RuneScreen_ActiveRuneLocation:
            {
                return Elements.RunesScreen_ActiveRuneDropLocation1;
            }

            default : 
            {
                return _parentController.GetElementForFtue(elementType);
            }
        }

        return _parentController.GetElementForFtue(elementType);;
    }

    /// <summary>
    /// The new-rune case opens details for each tray rune in turn, so the last one enumerated stays
    /// shown. A failed lookup returns false, handled cases return true and other targets go to the
    /// parent.
    /// </summary>
    public override bool TriggerButtonEvent(FtueHighlightedElements elementType)
    {
        switch (elementType) 
        {
            case FtueHighlightedElements.RuneScreen_NewRuneButton : 
            {
                foreach (RuneDragObject rdo in _runeDragObjectsInTray.Values)
                {
                    RuneDragObject draggingRune;

                    try
                    {
                        // Each tray rune is looked up again through its own button's userData, the
                        // same key RuneIconClickedDown uses.
                        draggingRune = _runeDragObjectsInTray[rdo.Elements.RuneButton.userData.ToString()];
                    }
                    catch (KeyNotFoundException)
                    {
                        this.LogError("Couldn't find rune info for the clicked rune icon: " + rdo.Elements.RuneButton.userData);
                        return false;
                    }
                    
                    ShowRuneDetailsPanel(draggingRune);
                }
                break;
            }

            case FtueHighlightedElements.RuneScreen_ActivateButton : 
            {
                OnApply();
                break;
            }

            case FtueHighlightedElements.RuneDetails_RunePanelButton : 
            {
                OnCloseDetails();
                break;
            }

            default : 
            {
                return _parentController.TriggerButtonEvent(elementType);
            }
        }
        
        return true;
    }

    /// <summary>
    /// Acts out FTUE steps. On the first drop step it simulates dropping a tray rune onto slot 1
    /// and returns false. Once the drop event has arrived it defers to the base class and returns
    /// true. The activation step returns true without calling the base.
    /// </summary>
    public override bool SimDefFtueAction(FtueScriptStep step)
    {
        switch(step.ScriptStepEvent )
        {
            case FtueScriptEvents.RuneDroppedInWorld :
            {
                if (FTUEManager.Instance.LastEventReceived != FtueScriptEvents.RuneDroppedInWorld)
                {
                    foreach (RuneDragObject rdo in _runeDragObjectsInTray.Values)
                    {
                        _draggingRuneObject = rdo;
                        break;
                    }
                    Rect activeRuneLocation = Elements.RunesScreen_ActiveRuneDropLocation1.getAbsoluteRect();
                    // Converts the slot centre back to input coordinates, which ReleaseRuneInWorld
                    // flips again: a centre y of 300 on a 1080 px screen is passed as 780 and
                    // tested as 300.
                    ReleaseRuneInWorld(_draggingRuneObject, new Vector3(activeRuneLocation.center.x, Screen.height - activeRuneLocation.center.y,0));
                    return false;
                }
                base.SimDefFtueAction(step);
                return true;
            }
            case FtueScriptEvents.RuneActivationStarted:
            {
                return true;
            } 

            default : 
            {
                base.SimDefFtueAction(step);
                break;
            }
        }

        return false;
    }
    #endregion

    #region Crafting

    /// <summary>
    /// Switching mode clears both slot arrays through ChangeDisplayState, even when the mode is
    /// unchanged.
    /// </summary>
    private void OnAssignMode(iGUIElement caller)
    {
        ChangeDisplayState(DISPLAY_STATE.ASSIGN);
    }

    private void OnCraftMode(iGUIElement caller)
    {
        ChangeDisplayState(DISPLAY_STATE.CRAFT);
    }

    /// <summary>
    /// Flipping the order goes back to the first page and redraws only the roster, since the slots
    /// do not depend on order.
    /// </summary>
    private void OnSortButton(iGUIElement caller)
    {
        _runeSortOrderDescending = !_runeSortOrderDescending;
        _currentRosterRuneListStartIndex = 0;
        RefreshRuneRoster(_currentRosterRuneListStartIndex);
    }

    /// <summary>
    /// The craft button is clickable only when both crafting slots are filled, so slot 1 is present
    /// here. The panel shows the definition that rune crafts into. The confirm button is pointed
    /// back at single crafting because OnCraftAllType may have redirected it.
    /// </summary>
    private void OnCraftButton(iGUIElement caller)
    {
        Elements.RunesScreen_PopupContainer.enabled = true;
        Elements.RunesScreen_CraftSingleContainer.enabled = true;
        Elements.RunesScreen_SingleConfirmationContainer.enabled = true;
        Elements.RunesScreen_SinglePostCraftContainer.enabled = false;

        RuneDefinitionDO craftingResult = _domain.RuneDefinitions.FindRuneDefinition(_craftingSlottedRunes[0].Domain.RuneDef.CraftTo);
        if (craftingResult == null)
        {
            this.LogError("Couldn't find CraftTo " + _craftingSlottedRunes[0].Domain.RuneDef.CraftTo + " for rune " + _craftingSlottedRunes[0].Domain.RuneDef.Id);
            return;
        }

        PopulateConfirmationRuneDetailsPanel(craftingResult);
        Elements.RunesScreen_ConfirmationCraftButton.clickUpCallback = AsyncBlockInput(OnConfirmCraft, BusyOverlay.BusyOverlayMode.darkenedScreen);
        Elements.RunesScreen_ConfirmationLabel.label.text = _localizationManager.Localize(RUNE_SINGLE_CONFIRMATION_LABEL_STRING);
    }

    /// <summary>
    /// Opens the multiple-craft popup at its first step, the choice between crafting all of a type
    /// and all of a rarity.
    /// </summary>
    private void OnCraftMultipleButton(iGUIElement caller)
    {
        Elements.RunesScreen_PopupContainer.enabled = true;
        Elements.RunesScreen_CraftMultipleContainer.enabled = true;
        Elements.RunesScreen_MultiplePreCraftContainer.enabled = true;
        Elements.RunesScreen_MultipleConfirmationContainer.enabled = false;
        Elements.RunesScreen_MultiplePostCraftContainer.enabled = false;
    }

    private void CraftSingle()
    {
        ToggleLockUI(true);
        SendCraftServiceCall(Protos.RuneCraftingMode.SINGLE_CRAFTING);
    }

    /// <summary>
    /// The all-type choice reuses the single-craft confirmation panel with the result definition.
    /// Its confirm button is pointed at OnCraftMultipleConfirm with CRAFT_ALL_TYPE, and its label
    /// is changed to the multiple-type text.
    /// </summary>
    private void OnCraftAllType(iGUIElement caller)
    {
        _desiredCraftMode = Protos.RuneCraftingMode.CRAFT_ALL_TYPE;

        Elements.RunesScreen_MultiplePreCraftContainer.enabled = false;
        Elements.RunesScreen_MultipleConfirmationContainer.enabled = false;
        Elements.RunesScreen_MultiplePostCraftContainer.enabled = false;
        Elements.RunesScreen_CraftMultipleContainer.enabled = false;
        Elements.RunesScreen_SinglePostCraftContainer.enabled = false;

        Elements.RunesScreen_PopupContainer.enabled = true;
        Elements.RunesScreen_CraftSingleContainer.enabled = true;
        Elements.RunesScreen_SingleConfirmationContainer.enabled = true;

        RuneDefinitionDO craftingResult = _domain.RuneDefinitions.FindRuneDefinition(_craftingSlottedRunes[0].Domain.RuneDef.CraftTo);
        if (craftingResult == null)
        {
            this.LogError("Couldn't find CraftTo " + _craftingSlottedRunes[0].Domain.RuneDef.CraftTo + " for rune " + _craftingSlottedRunes[0].Domain.RuneDef.Id);
            return;
        }

        PopulateConfirmationRuneDetailsPanel(craftingResult);
        Elements.RunesScreen_ConfirmationCraftButton.clickUpCallback = AsyncBlockInput(OnCraftMultipleConfirm, BusyOverlay.BusyOverlayMode.darkenedScreen);
        Elements.RunesScreen_ConfirmationLabel.label.text = _localizationManager.Localize(RUNE_CRAFT_MULTIPLE_CONFIRM_TYPE_STRING);
    }

    /// <summary>
    /// The all-rarity choice stays in the multiple-craft container and moves to its own
    /// confirmation step.
    /// </summary>
    private void OnCraftAllRarity(iGUIElement caller)
    {
        _desiredCraftMode = Protos.RuneCraftingMode.CRAFT_ALL_RARITY;
        Elements.RunesScreen_MultiplePreCraftContainer.enabled = false;
        Elements.RunesScreen_MultipleConfirmationContainer.enabled = true;
        Elements.RunesScreen_CraftMultipleConfirmationLabel.label.text = _localizationManager.Localize(RUNE_CRAFT_MULTIPLE_CONFIRM_RARITY_STRING);
    }

    private void OnCraftMultipleConfirm(iGUIElement caller)
    {
        ToggleLockUI(true);
        SendCraftServiceCall(_desiredCraftMode);
    }

    private void OnConfirmCraft(iGUIElement caller)
    {
        CraftSingle();
    }

    /// <summary>
    /// Cancel and OK close the same three containers; only the scrim path goes through
    /// CloseCraftingPopup.
    /// </summary>
    private void OnConfirmCancel(iGUIElement caller)
    {
        Elements.RunesScreen_CraftSingleContainer.enabled = false;
        Elements.RunesScreen_CraftMultipleContainer.enabled = false;
        Elements.RunesScreen_PopupContainer.enabled = false;
    }

    private void OnConfirmOk(iGUIElement caller)
    {
        Elements.RunesScreen_CraftSingleContainer.enabled = false;
        Elements.RunesScreen_CraftMultipleContainer.enabled = false;
        Elements.RunesScreen_PopupContainer.enabled = false;
    }

    private void OnScrimClicked(iGUIElement caller)
    {
        CloseCraftingPopup();
    }

    /// <summary>
    /// Sends the runes from both crafting slots with the chosen mode. Success, failure and
    /// completion each have a handler, and completion releases both input blocking and the UI lock.
    /// </summary>
    private void SendCraftServiceCall(Protos.RuneCraftingMode craftingMode)
    {
        CraftRunesRequest craftRunesRequest = new CraftRunesRequest();
        craftRunesRequest.CraftingMode = craftingMode;
        craftRunesRequest.InputRunes.Add(RuneUtil.ToProtoRune(_craftingSlottedRunes[0].Domain));
        craftRunesRequest.InputRunes.Add(RuneUtil.ToProtoRune(_craftingSlottedRunes[1].Domain));

        _craftRunesService.Call(new ServiceActions(succeeded: CraftRunesSuccess, failed: CraftRunesFailed, completed: CraftRunesCompleted), craftRunesRequest);
    }

    /// <summary>
    /// The outcome comes from the response code stored on the rune domain, not from the call
    /// result. Every code other than those listed leaves the popup as it is.
    /// </summary>
    private void CraftRunesSuccess()
    {
        this.Log("CraftRunesSuccess: " + _domain.Runes.RuneCraftingResponseCode);
        switch (_domain.Runes.RuneCraftingResponseCode)
        {
            case RuneCraftingResponseCode.SUCCESS:
            {
                // The post-craft view depends on which container is open. All-type crafting runs
                // inside the single container, so it ends on the single post-craft view without a
                // count.
                if (Elements.RunesScreen_CraftMultipleContainer.enabled)
                {
                    this.Log("Multiple: Switching to displaying post-container.  Crafted count: " + _domain.Runes.CraftedCount);
                    Elements.RunesScreen_MultipleConfirmationContainer.enabled = false;
                    Elements.RunesScreen_MultiplePostCraftContainer.enabled = true;
                    Elements.RunesScreen_PostCraftMultipleRuneCountLabel.label.text = _localizationManager.LocalizeAndFormat(RUNE_CRAFT_MULTIPLE_CRAFTED_COUNT_STRING, _domain.Runes.CraftedCount);
                }
                else if (Elements.RunesScreen_CraftSingleContainer.enabled)
                {
                    this.Log("Single: Switching to displaying post-container");
                    Elements.RunesScreen_SingleConfirmationContainer.enabled = false;
                    Elements.RunesScreen_SinglePostCraftContainer.enabled = true;
                }

                // Only success clears the crafting slots. An expired outcome keeps them and
                // redraws, and UpdateRuneTimers drops the expired runes from the slots.
                for (int slotIndex = 0; slotIndex < SLOT_COUNT; slotIndex++)
                {
                    _craftingSlottedRunes[slotIndex] = null;
                }
                RefreshRunesScreen();
                break;
            }

            case RuneCraftingResponseCode.EXPIRED:
            {
                _messageManager.ShowMessage(null, _localizationManager.Localize("EXPIRED_RUNE_MESSAGE"), null, string.Empty);
                RefreshRunesScreen();
                break;
            }
            case RuneCraftingResponseCode.NO_UPGRADE:
            {
                // These four codes show a general error whose callback is the lifecycle
                // controller's SoftReboot.
                _messageManager.ShowGeneralErrorMessage(_lifecycleController.SoftReboot);
                break;
            }
            case RuneCraftingResponseCode.RUNES_NOT_FOUND:
            {
                _messageManager.ShowGeneralErrorMessage(_lifecycleController.SoftReboot);
                break;
            }
            case RuneCraftingResponseCode.RUNE_ALREADY_ASSIGNED:
            {
                _messageManager.ShowGeneralErrorMessage(_lifecycleController.SoftReboot);
                break;
            }
            case RuneCraftingResponseCode.RUNE_MISMATCH:
            {
                _messageManager.ShowGeneralErrorMessage(_lifecycleController.SoftReboot);
                break;
            }
        }
    }

    /// <summary>
    /// A failed call closes the crafting popup; input and the UI lock are released in
    /// CraftRunesCompleted.
    /// </summary>
    private void CraftRunesFailed(string error)
    {
        this.Log("Rune crafting failed with message: " + error);
        CloseCraftingPopup();
        _messageManager.ShowGeneralErrorMessage();
    }

    private void CraftRunesCompleted()
    {
        UnblockInput();
        ToggleLockUI(false);
    }

    #endregion

    #region Helper Functions

    /// <summary>
    /// Both modes clear all slot arrays and redraw. Craft mode also starts with both craft buttons
    /// passive, and UpdateCraftButtonsState confirms that because both slots are now empty.
    /// </summary>
    private void ChangeDisplayState(DISPLAY_STATE newDisplayState)
    {
        _displayState = newDisplayState;

        switch (newDisplayState)
        {
            case DISPLAY_STATE.ASSIGN:
            {
                SetButtonStateForAssignMode();
                Elements.RunesScreen_CraftButtonContainer.enabled = false;
                Elements.RunesScreen_InstructionsLabel.label.text = _localizationManager.Localize(CALL_TO_ACTION_LOC_STRING);
                ClearSlottedRunes();
                ToggleApplyCancelButtonContainerEnabled(HaveInactiveSlottedRunes());
                break;
            }
            case DISPLAY_STATE.CRAFT:
            {
                SetButtonStateForCraftMode();
                Elements.RunesScreen_CraftButtonContainer.enabled = true;
                Elements.RunesScreen_CraftButton.passive = true;
                Elements.RunesScreen_CraftMultipleButton.passive = true;
                Elements.RunesScreen_InstructionsLabel.label.text = _localizationManager.Localize(CRAFT_CALL_TO_ACTION_LOC_STRING);
                ClearSlottedRunes();
                ToggleApplyCancelButtonContainerEnabled(false);
                UpdateCraftButtonsState();
                break;
            }
        }
    }

    /// <summary>
    /// Each mode has an active and an inactive button; the active one is shown for the current mode
    /// and the inactive one for the other.
    /// </summary>
    private void SetButtonStateForAssignMode()
    {
        Elements.RunesScreen_ActiveAssignModeButton.enabled = true;
        Elements.RunesScreen_InactiveAssignModeButton.enabled = false;
        Elements.RunesScreen_ActiveCraftModeButton.enabled = false;
        Elements.RunesScreen_InactiveCraftModeButton.enabled = true;
    }

    private void SetButtonStateForCraftMode()
    {
        Elements.RunesScreen_ActiveAssignModeButton.enabled = false;
        Elements.RunesScreen_InactiveAssignModeButton.enabled = true;
        Elements.RunesScreen_ActiveCraftModeButton.enabled = true;
        Elements.RunesScreen_InactiveCraftModeButton.enabled = false;
    }

    /// <summary>
    /// True only when every crafting slot is non-null.
    /// </summary>
    private bool AreBothCraftingSlotsFull()
    {
        for (int rdoIndex = 0; rdoIndex < SLOT_COUNT; rdoIndex++)
        {
            if (_craftingSlottedRunes[rdoIndex] == null)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// True when both filled crafting slots share a DefinitionId; with fewer than two filled it
    /// returns false.
    /// </summary>
    private bool AreBothCraftingSlotsTwins()
    {
        string definitionId = string.Empty;
        for (int rdoIndex = 0; rdoIndex < SLOT_COUNT; rdoIndex++)
        {
            if (_craftingSlottedRunes[rdoIndex] != null)
            {
                if (definitionId == string.Empty)
                {
                    definitionId = _craftingSlottedRunes[rdoIndex].Domain.DefinitionId;
                }
                else if (definitionId == _craftingSlottedRunes[rdoIndex].Domain.DefinitionId)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first rune in sort order, among those not in a current-mode slot, whose
    /// DefinitionId matches; null when none does.
    /// </summary>
    private RuneDO FindTwin(RuneDO runeDO)
    {
        List<RuneDO> availableRunes = GetAvailableRunes();

        for (int i = 0; i < availableRunes.Count; i++)
        {
            if (availableRunes[i].DefinitionId == runeDO.DefinitionId)
            {
                return availableRunes[i];
            }
        }

        return null;
    }

    /// <summary>
    /// A rune can be crafted only when its definition names a CraftTo target.
    /// </summary>
    private bool CanBeCrafted(RuneDO runeDO)
    {
        return !string.IsNullOrEmpty(runeDO.RuneDef.CraftTo);
    }

    /// <summary>
    /// Builds a drag object whose icon comes from the pool with no parent and is set to slot
    /// visibility. RefreshSlottedRunes then gives the slot its own displayed icon.
    /// </summary>
    private RuneDragObject BuildRuneDragObject(RuneDO runeDO)
    {
        RuneDragObject rdo = new RuneDragObject();
        rdo.Domain = runeDO;

        RuneRosterSmartElements element = SmartObjectUtil.PushListItemWithAllocatedElement<RuneRosterSmartElements>(null, _runeIconSmartObjectPool.GetElement());
        element.SetSlotVisibility();
        element.SetData(rdo.Domain, RuneIconClickedDown, RuneItemMouseOver, RuneItemMouseOut);
        rdo.Elements = element;
        return rdo;
    }

    /// <summary>
    /// Null when the rune has no CraftTo; otherwise the definition lookup result, which may itself
    /// be null.
    /// </summary>
    private RuneDefinitionDO FindCraftToRune(RuneDO rune)
    {
        if (string.IsNullOrEmpty(rune.RuneDef.CraftTo))
        {
            return null;
        }

        return _domain.RuneDefinitions.FindRuneDefinition(rune.RuneDef.CraftTo);
    }

    /// <summary>
    /// Fills the confirmation panel from a definition the same way PopulateRuneDetailsPanel does
    /// from a rune. It shows the same rarity header rules, then hides both expiration labels.
    /// </summary>
    private void PopulateConfirmationRuneDetailsPanel(RuneDefinitionDO runeDefDO)
    {
        Elements.RuneScreen_Confirmation_RuneTitleLabel.label.text = _localizationManager.Localize(runeDefDO.Id);
        Elements.RunesScreen_Confirmation_RuneDescriptionLabel.label.text = _localizationManager.Localize("desc-" + runeDefDO.Id);
        ResourceCacheUtil.LoadTextureIntoIGUIImage(runeDefDO.Icon, Elements.RunesScreen_Confirmation_RuneImage, _textureHandles);
        Elements.RunesScreen_Confirmation_DurationLabel.label.text = RuneDefinitionDO.GetTimeSpanString(runeDefDO.Duration);
        ResourceCacheUtil.LoadTextureIntoIGUIImage(runeDefDO.BuffTypeIcon, Elements.RunesScreen_Confirmation_BoostImage, _textureHandles);
        Elements.RunesScreen_Confirmation_BoostTypeLabel.label.text = _localizationManager.Localize("buff-type-" + runeDefDO.BuffType);
        Elements.RunesScreen_Confirmation_BoostValueLabel.label.text = runeDefDO.BuffValueFormatted;

        Elements.RuneScreen_Confirmation_CommonHeader.enabled = false;
        Elements.RuneScreen_Confirmation_EpicHeader.enabled = false;
        Elements.RuneScreen_Confirmation_LegendaryHeader.enabled = false;
        Elements.RuneScreen_Confirmation_RareHeader.enabled = false;
        Elements.RuneScreen_Confirmation_UncommonHeader.enabled = false;
        Elements.RuneScreen_Confirmation_MythicHeader.enabled = false;

        RarityLocalizedNameEnum rarityEnum = (RarityLocalizedNameEnum)runeDefDO.Rarity;
        Elements.RuneScreen_Confirmation_RuneRarityLabel.label.text = _localizationManager.Localize(rarityEnum.ToString());

        switch (runeDefDO.Rarity)
        {
            case (int)Protos.Rarity.COMMON:
                Elements.RuneScreen_Confirmation_RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Common));
                Elements.RuneScreen_Confirmation_CommonHeader.enabled = true;
                break;
            case (int)Protos.Rarity.UNCOMMON:
                Elements.RuneScreen_Confirmation_RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Uncommon));
                Elements.RuneScreen_Confirmation_UncommonHeader.enabled = true;
                break;
            case (int)Protos.Rarity.RARE:
                Elements.RuneScreen_Confirmation_RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Rare));
                Elements.RuneScreen_Confirmation_RareHeader.enabled = true;
                break;
            case (int)Protos.Rarity.EPIC:
                Elements.RuneScreen_Confirmation_RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Epic));
                Elements.RuneScreen_Confirmation_EpicHeader.enabled = true;
                break;
            case (int)Protos.Rarity.LEGENDARY:
                Elements.RuneScreen_Confirmation_RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Legendary));
                Elements.RuneScreen_Confirmation_LegendaryHeader.enabled = true;
                break;
            case (int)Protos.Rarity.MYTHIC:
                Elements.RuneScreen_Confirmation_RuneRarityLabel.setColor(RarityUtils.GetColor(RarityEnum.Mythic));
                Elements.RuneScreen_Confirmation_MythicHeader.enabled = true;
                break;
        }

        Elements.RunesScreen_Confirmation_ExpirationLabel.enabled = false;
        Elements.RunesScreen_Confirmation_ExpirationTitleLabel.enabled = false;
    }
    #endregion
}
