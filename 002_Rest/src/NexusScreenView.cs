/*
 * Drives the screen for one Nexus map. Loading reads the map from the transition info and builds
 * its node objects through the factory. A waiter holds back the load callback until the map is
 * built and, after a completed final node, until the celebration prefab request has returned.
 * Showing snaps the camera to the current node and may open info, revive or progression
 * animations. After that, per-frame input goes to a 2D or 3D node input helper while scrolling is
 * unlocked. The Enter, Retreat, Home and Back actions lead into battle matchmaking, quit
 * confirmation or the main screen state. Show, Update and the node animations rely on
 * `_currentMapNodes` and `_inputHelper`, which are only set once the map factory callback has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NexusScreenView : ScreenView, INodeInputHelperContext
{
    /// <summary>
    /// Requested only when the final node was completed; the loaded object is parented to the main
    /// camera by the celebration coroutine.
    /// </summary>
    public const string MAP_COMPLETE_RESOURCE = "vfx.fx_NexusMapComplete_pre";

    /// <summary>
    /// Transition info key that must hold the `NexusMapDO` this screen displays.
    /// </summary>
    public static readonly string SELECTED_NEXUS_MAP = "SELECTED_NEXUS_MAP";
    /// <summary>
    /// Counts only when the transition info holds a boxed bool `true` under this key; any other
    /// value leaves the map treated as in progress.
    /// </summary>
    public static readonly string FINAL_NODE_COMPLETED = "FINAL_NODE_COMPLETED";

    // 2 seconds for map complete vfx happen after label centers.
    private const float MAP_COMPLETE_SHOW_DURATION = 2f;
    /// <summary>
    /// Base wait before the celebration prefab appears. `LOOT_VOMIT_ANIMATION_DELAY` is added once
    /// per item of the largest reward count, so a highest count of 5 gives 1.3 + 5 × 0.1 = 1.8
    /// seconds.
    /// </summary>
    private const float LOOT_VOMIT_DELAY = 1.3f;
    private const float LOOT_VOMIT_ANIMATION_DELAY = 0.1f;

    [Inject] private MapNodesFactory _mapFactory;
    [Inject] private AudioPoolSystem _audioSystem;
    /// <summary>
    /// Not injected by attribute. `SetInputHandler` creates it once the map reports whether it is
    /// 2D, then injects it by hand, so it is null until the map factory callback runs.
    /// </summary>
    private INodeInputHelper _inputHelper;
    [Inject] private LevelUpMessageManager _levelUpMessageManager;
    [Inject] private NexusTimeoutHelper _timeoutHelper;
    [Inject] private NexusScreenContext _context;

    private NexusMapDO _nexusMap;
    private SmartObjectPool _matchmakingRewardsSmartObjectPool;
    private MapNodes _currentMapNodes;
    private ResourceHandle _mapCompleteResourceHandle;
    private GameObject _mapCompleteObj;
    /// <summary>
    /// Set from the transition info on every load. It switches the Enter button to the completion
    /// flow, keeps scrolling locked, and makes `UIC_Hide` award and reset the map.
    /// </summary>
    private bool _finalNodeCompleted = false;
    /// <summary>
    /// Stops a node tap from entering the node again while a battle transition or energy popup is
    /// already under way.
    /// </summary>
    private bool _isAlreadyTransitioning;
    /// <summary>
    /// These two flags stop the reward celebration popup from opening twice; `UIC_Show` clears
    /// both.
    /// </summary>
    private bool _showedRewardsAfterFinalNode;
    private bool _celebrationWindowIsLoading;
    private ResourceHandle _nodeUnlockVfx;
    /// <summary>
    /// Difference between the loot snapshot taken before a battle and the map's current delayed
    /// rewards. It stays null when no snapshot exists, which disables the loot fly-up.
    /// </summary>
    private RewardsBundle _diffMapLoot;

    /// <summary>
    /// Collects the loading steps; each step reports completion through `Called` with the same
    /// delegate it was registered with.
    /// </summary>
    private Waiter _loadUIResourcesWaiter = new Waiter();
    /// <summary>
    /// While true, `UIC_Update` feeds pointer input to the helper. Occlusion, the celebration and
    /// camera pans clear it, and `UIC_OnRevealed` or `UIC_Update` set it again.
    /// </summary>
    private bool _scrollingUnlocked = true;

    /// <summary>
    /// Switching maps is refused here, and the change, edge and scroller callbacks below do
    /// nothing.
    /// </summary>
    bool INodeInputHelperContext.CanChangeMaps(PanningDirection direction)
    {
        return false;
    }

    void INodeInputHelperContext.ChangeCurrentMap(int indexDelta, PanningDirection direction)
    {
    }

    void INodeInputHelperContext.OnReachedLeftEdgeOfMap()
    {
    }

    void INodeInputHelperContext.OnReachedRightEdgeOfMap()
    {
    }

    void INodeInputHelperContext.OnNotOnEdgeOfMap()
    {
    }

    void INodeInputHelperContext.OnUpdateHorizontalScroller(float position)
    {
    }

    /// <summary>
    /// The first tap on a node only selects it and pans to it. A second tap on the already selected
    /// current node enters it. For example, with current step 3 and selected step 3, tapping step 3
    /// enters; if step 2 was selected, the same tap only selects.
    /// </summary>
    void INodeInputHelperContext.OnHandleNodeReleased(IQuestMapNodeDO node)
    {
        if (!Active)
        {
            return;
        }

        _audioSystem.PlayPVENodeSound();
        // Read before `FocusOnAndSelectNode`, because that call overwrites `SelectedStep` with the
        // tapped step.
        int previousStep = _nexusMap.SelectedStep;
        // Steps are 1-based and node indices 0-based, so step 3 maps to index 2.
        FocusOnAndSelectNode(_nexusMap.GetNodeAtIndex(node.Step - 1), false);

        if (node.Step == _nexusMap.CurrentNodeStep && node.Step == previousStep && !_isAlreadyTransitioning && !_finalNodeCompleted)
        {
            // The caller is null, so `EnterNode` plays no button click; the node sound has already
            // played.
            EnterNode(null);
        }
    }

    IQuestMapDO INodeInputHelperContext.CurrentMap
    {
        get { return _nexusMap; }
    }

    MapNodes INodeInputHelperContext.CurrentMapNodes
    {
        get { return _currentMapNodes; }
    }

    NexusScreenElements Elements
    {
        get { return (NexusScreenElements)_elements; }
    }

    public NexusMapEventDO CurrentEvent
    {
        get
        {
            if (_nexusMap == null || _nexusMap.NexusEvent == null)
            {
                return null;
            }

            return _nexusMap.NexusEvent;
        }
    }

    public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab("NexusScreenV");
        _isAlreadyTransitioning = false;

        return base.UIC_Initialize(callback);
    }

    public override bool UIC_LoadUIResources(UIC_Callback callback)
    {
        // The base load runs without the callback; the real callback is deferred until the waiter
        // finishes.
        if (!base.UIC_LoadUIResources(null)) return false;

        // `DoneLoadingMapResources` is registered before `CreateMap` starts, so its later `Called`
        // has a matching `Wait`.
        _loadUIResourcesWaiter.Wait(DoneLoadingMapResources).OnFinished(() =>
        {
            callback(this, true);
        });

        _nexusMap = GetTransitionInfoItem(SELECTED_NEXUS_MAP) as NexusMapDO;

        if (_nexusMap == null)
        {
            this.LogError("No Nexus map was passed in the transition info");
        }

        _finalNodeCompleted = false;

        // All three checks must pass: the key is present, its value is a bool, and that bool is
        // true.
        if (TransitionInfo.ContainsKey(FINAL_NODE_COMPLETED) &&
            TransitionInfo[FINAL_NODE_COMPLETED] is bool &&
            (bool)TransitionInfo[FINAL_NODE_COMPLETED])
        {
            _finalNodeCompleted = true;
        }

        if (_finalNodeCompleted)
        {
            // This second wait is added only when the map-complete prefab is actually requested
            // below.
            _loadUIResourcesWaiter.Wait(OnMapCompletePrefabLoaded);
        }

        _mapFactory.CreateMap(_nexusMap.MapDefinition, mapNodes =>
        {
            // for rendering order on the node curse stuff
            Camera.main.transparencySortMode = TransparencySortMode.Orthographic;

            _currentMapNodes = mapNodes;
            SetInputHandler(_currentMapNodes.Is2D);

            // Force the map to start on the Current node
            _nexusMap.SelectedStep = _nexusMap.CurrentNodeStep;
            // The view's node list is 0-based, so current step 1 selects `Nodes[0]`.
            _currentMapNodes.SelectNode(_currentMapNodes.Nodes[_nexusMap.CurrentNodeStep - 1]);

            for (int nodeIndex = 0; nodeIndex < mapNodes.Nodes.Count; ++nodeIndex)
            {
                GameObject node = mapNodes.Nodes[nodeIndex];
                NodeInputHandler nodeInput = node.GetComponent<NodeInputHandler>();
                // Every node receives the press handler and its matching domain node by index,
                // before the node object is activated.
                nodeInput.NodePressed = HandleNodePressed;
                nodeInput.Domain = _nexusMap.GetNodeAtIndex(nodeIndex);
                var stateController = node.GetComponentsInChildren<PVENodeController>(true)[0];
                // With a progression animation pending, the current node and the one before it are
                // drawn at max state. With current step 4 that is indices 3 and 2, the same pair
                // `StartNodeProgressionAnimation` later animates.
                bool showAtMax =
                    _context.GetHasPendingProgressAnimation() && (nodeIndex == _nexusMap.CurrentNodeStep - 1 || nodeIndex == _nexusMap.CurrentNodeStep - 2);
                                
                stateController.SetState(_nexusMap.GetNodeAtIndex(nodeIndex), showAtMax);
                node.SetActive(true);
            }

            _inputHelper.OnMapChanged();
            // The diff is built only when a loot snapshot exists, as taken by `EnterNode` before
            // going to battle.
            if (Elements.GetRewardsBundleSnapshot() != null)
            {
                _diffMapLoot = RewardsBundle.DiffRewardsBundles(Elements.GetRewardsBundleSnapshot(), _nexusMap.DelayedRewards); 
            }
            Elements.SetMapDetails(_nexusMap, _finalNodeCompleted);
            DoneLoadingMapResources();
        });

        // Both the success and the error callback report completion, so the waiter finishes even
        // if the prefab fails. In that case the handle stays null and the celebration is skipped.
        if (_finalNodeCompleted)
        {
            // Get the map complete stuff!
            _resourceCache.GetResource(MAP_COMPLETE_RESOURCE, (handle, extraPayload) =>
            {
                _mapCompleteResourceHandle = handle;
                OnMapCompletePrefabLoaded();
            },
            null,
            (resError, payload) =>
            {
                this.LogError("[NexusScreenView] Could not load battle map complete prefab!");
                OnMapCompletePrefabLoaded();
            },
            null,
            true);
        }

        // Loaded outside the waiter, so `_nodeUnlockVfx` is only assigned once this load returns;
        // `UIC_Destroy` releases it.
        _resourceCache.GetResource(
            "vfx.fx_pve_nodetransition",
            (rh, payload) => { _nodeUnlockVfx = rh; }, null, null, null, true);

        return true;
    }

    /// <summary>
    /// Selects a node and moves the main camera to it. The target keeps the map camera's height,
    /// takes the node's z, and in 2D maps also its x. The Enter button stays passive unless the map
    /// is complete or the selected step is the current one; with current step 3, selecting step 2
    /// leaves it passive.
    /// </summary>
    private void FocusOnAndSelectNode(IQuestMapNodeDO selectedNode, bool goImmediately = false)
    {
        _nexusMap.SelectedStep = selectedNode.Step;
        int selectedMapIndex = _nexusMap.FindIndexForNode(selectedNode);
        GameObject nodeObj = _currentMapNodes.Nodes[selectedMapIndex];

        Vector3 camPos = _currentMapNodes.MapCamera.transform.position;
        Vector3 nodePos = nodeObj.transform.position;

        camPos.z = nodePos.z;
        if (_currentMapNodes.Is2D)
        {
            camPos.x = nodePos.x;
        }

        _currentMapNodes.SelectNode(nodeObj);
        Elements.SetMapNodeRewardsElements(selectedNode.Rewards);

        Elements.EnterButton.passive = !(_finalNodeCompleted || selectedNode.Step == _nexusMap.CurrentNodeStep);

        // Gives the input helper the destination, which `UIC_Update` later compares against when
        // deciding to unlock scrolling.
        _inputHelper.SetFinalCameraPosition(camPos);
        // Any running camera tween is stopped first so two moves never compete.
        iTweeniGUI.Stop(Camera.main.gameObject);

        if (goImmediately)
        {
            Camera.main.transform.position = camPos;
        }
        else
        {
            // An animated move over 4 time units; `goImmediately` instead places the camera at
            // once, as `UIC_Show` requires.
            iTweeniGUI.MoveTo(Camera.main.gameObject, camPos, 4);
        }
    }

    private void SetInputHandler(bool _is2D)
    {
        if (_is2D)
        {
            _inputHelper = new NodeInputHelper2D();
        }
        else
        {
            _inputHelper = new NodeInputHelper();
        }

        // Dependencies are injected before `SetContext`, which hands the helper this view's
        // explicit interface callbacks.
        Injector.Instance.Inject(_inputHelper);
        _inputHelper.SetContext(this);
    }

    /// <summary>
    /// The coroutine starts only when the prefab handle exists and yields a `GameObject`.
    /// </summary>
    public void ShowMapCompleteCelebrationText()
    {
        // Load pre-fabs;
        _mapCompleteObj = _mapCompleteResourceHandle != null ? _mapCompleteResourceHandle.Get() as GameObject : null;
        if (_mapCompleteObj != null)
        {
            _coroutineCreator.StartCoroutine(ShowMapCompleteCelebration());
        }
    }

    /// <summary>
    /// Waits until the view is enabled and no busy overlay shows, and gives up if the view is no
    /// longer found as visible and not dismissing. It then locks scrolling, plays the loot fly-up,
    /// waits for it, shows the prefab over the camera, and finally opens the reward popup.
    /// </summary>
    IEnumerator ShowMapCompleteCelebration()
    {
        while (!Enabled || BusyOverlay.IsAnyWaitMessageShowing())
        {
            var view = UIC.GetView<NexusScreenView>(includeOccluded: false, includeDismissing: false);
            if (view == null)
            {
                yield break;
            }
            else
            {
                yield return null;
            }
        }

        // If the view is not "visible" anymore, bail.
        if (!Enabled)
        {
            yield break;
        }

        _scrollingUnlocked = false;
        PlayLootVomitIfAppropriate();

        int[] currenciesFlyUp = new int[]
        {
            _nexusMap.DelayedRewards.Units.Count,
            _nexusMap.DelayedRewards.Units.Count,
            _nexusMap.DelayedRewards.Gear.Count,
            _nexusMap.DelayedRewards.GetCurrencyCount(CurrencyEnum.Revive_Potion)
        };

        int highestCurrencyAmount = 0;
        // Keeps the largest of the counts; for example {2, 2, 5, 1} gives 5, which is used for the
        // delay.
        for (int i = 0; i < currenciesFlyUp.Length; i++)
        {
            int currentAmount = currenciesFlyUp[i];
            highestCurrencyAmount = currentAmount <= highestCurrencyAmount ? highestCurrencyAmount : currentAmount;
        }

        yield return new WaitForSeconds(LOOT_VOMIT_DELAY + highestCurrencyAmount * LOOT_VOMIT_ANIMATION_DELAY);

        // At this point, we may have destroyed already.
        if (_mapCompleteObj == null)
        {
            yield break;
        }

        // Parented to the main camera with an identity local transform, so it sits exactly at the
        // camera while the main container is hidden.
        _mapCompleteObj.transform.parent = Camera.main.transform;
        _mapCompleteObj.transform.localScale = Vector3.one;
        _mapCompleteObj.transform.localPosition = Vector3.zero;
        _mapCompleteObj.transform.localRotation = Quaternion.identity;
        Elements.MainContainer.setEnabled(false);

        yield return new WaitForSeconds(MAP_COMPLETE_SHOW_DURATION);

        // At this point, we may have destroyed already.
        if (_mapCompleteObj == null)
        {
            this.Log("The Nexus Map window has been destroyed.  Leaving the show rewards coroutine.");
            yield break;
        }

        // Opened only when no popup is already loading and the rewards were not already shown.
        // `Configure` makes its dismissal try the level-up message.
        if (!_celebrationWindowIsLoading && !_showedRewardsAfterFinalNode)
        {
            var transitionInfo = new Hashtable();
            transitionInfo.Add("NexusMapDOKey", _nexusMap);

            NexusRewardCelebrationPopupView celebration = UIC.ShowView<NexusRewardCelebrationPopupView>(transitionInfo, 
                true, new UIC_Callback(OnCelebrationWindowIsVisible), BusyOverlay.BusyOverlayMode.darkenedScreen);
            celebration.Configure(OnCelebrationWindowDismissed);

            _celebrationWindowIsLoading = true;
        }
    }

    /// <summary>
    /// Called once the popup is visible; it marks the rewards as shown so neither `OnHome` nor the
    /// coroutine opens them again.
    /// </summary>
    private void OnCelebrationWindowIsVisible(IView view, bool result)
    {
        _celebrationWindowIsLoading = false;
        _showedRewardsAfterFinalNode = true;
    }

    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        // The info button exists only when the map has a chaser unit or a game-changer
        // description.
        bool hasEventInfoToShow = _nexusMap.ChaserUnitId.HasValue || !string.IsNullOrEmpty(_nexusMap.GameChangerDescKey);

        if (!hasEventInfoToShow)
        {
            Elements.SetInfoEnablement(false);
        }
        else
        {
            Elements.SetInfoCallback(BlockInput(element =>
            {
                _audioSystem.PlayUIHelpSound();

                var dict = new Hashtable();
                dict.Add(NexusInfoPopupView.SELECTED_NEXUS_MAP_KEY, _nexusMap);
                UIC.ShowView<NexusInfoPopupView>(dict, true);
            },
            BusyOverlay.BusyOverlayMode.disabled));

            Elements.SetInfoEnablement(true);
        }

        if (_finalNodeCompleted)
        {
            // A completed map turns Enter into leaving the map.
            Elements.EnterButton.clickUpCallback = BlockInput(OnMapComplete, BusyOverlay.BusyOverlayMode.disabled);
        }
        else
        {
            // Input stays blocked until `EnterNode` or its popup close callbacks call
            // `UnblockInput`; the battle path leaves instead of unblocking.
            Elements.EnterButton.clickUpCallback = AsyncBlockInput(EnterNode,
                BusyOverlay.BusyOverlayMode.disabled);
        }

        // Like Enter, input stays blocked until the quit popup closes or the screen is left.
        Elements.RetreatButton.clickUpCallback = AsyncBlockInput(OnMapQuitPressed, BusyOverlay.BusyOverlayMode.disabled);

        GlobalUi.Instance.Top.Home = OnHome;

        NexusEventColorizer.SetColor(_nexusMap);
    }

    public override void UIC_OnRevealed()
    {
        base.UIC_OnRevealed();

        // This needs to wait until we are the top most view because this 
        // call will very likely happen while the NEW/UPDATED loot slam is showing it just makes
        // more sense to enable it when we get there.
        if (ReferenceEquals(this, UIC.TopMostView(ViewType.PopupMsgOrScreen)) && !_finalNodeCompleted)
        {
            _scrollingUnlocked = true;
        }
    }

    public override void UIC_OnOccluded(IView occludedBy)
    {
        base.UIC_OnOccluded(occludedBy);

        // Any covering view freezes map scrolling until the view is revealed again or `UIC_Update`
        // re-enables it.
        _scrollingUnlocked = false;
    }

    /// <summary>
    /// Leaving after a completed final node awards the delayed loot, resets the map and completes
    /// the Nexus, and destroys the celebration object. That destruction also stops a celebration
    /// coroutine that is still waiting.
    /// </summary>
    public override bool UIC_Hide(UIC_Callback callback)
    {
        if (_finalNodeCompleted)
        {
            _nexusMap.AwardDelayedLootIfExists();
            _nexusMap.ResetProgressAndCompleteNexus();

            if(_mapCompleteObj != null)
            {
                UnityEngine.Object.Destroy(_mapCompleteObj);
            }
        }

        Elements.OnHidden();

        // Don't clear callback just set it to default, see ArenaBossWatchScreenView for more details
        GlobalUi.Instance.Top.Home = GlobalUi.Instance.Top.DefaultHomeAction;

        return base.UIC_Hide(callback);
    }

    public override bool OnBackPressed()
    {
        // Back always heads to the PVE hub, unless a level-up message takes over.
        _audioSystem.PlayUIHomeSound();

        ReturnToPVEHub();

        return true;
    }

    /// <summary>
    /// After a completed map, unseen rewards open the celebration popup instead of leaving; once
    /// they were seen, the main screen state is entered. An unfinished map returns to the PVE hub.
    /// </summary>
    private void OnHome()
    {
        if (_finalNodeCompleted)
        {
            if (!_showedRewardsAfterFinalNode)
            {
                var transitionInfo = new Hashtable();
                transitionInfo.Add("NexusMapDOKey", _nexusMap);
                transitionInfo.Add("ShownOffOfMapScreen", true);
                ReturnToCampScreen(transitionInfo, showView: true);
            }
            else
            {
                ReturnToCampScreen(null, false);
            }
        }
        else
        {
            ReturnToPVEHub();
        }
    }

    private void OnMapComplete(iGUI.iGUIElement caller = null)
    {
        _audioSystem.PlayQuestCompletedSound();
        OnHome();
    }

    /// <summary>
    /// A pending level-up message replaces everything else. Otherwise the loot snapshot is dropped,
    /// then either the main screen state is entered or, with `showView`, the celebration popup
    /// opens unless one is already loading.
    /// </summary>
    private void ReturnToCampScreen(Hashtable transitionData = null, bool showView = false)
    {
        if (!TryToShowLevelUpMessage())
        {
            // User-initialized action shouldn't yield loot slam
            Elements.ForceInvalidateLootSnapshot();

            if (!showView)
            {
                _stateController.EnterState<MainScreenState>(transitionData, BusyOverlay.BusyOverlayMode.rotatingTips);
            }
            else if (!_celebrationWindowIsLoading)
            {
                // This flag is not needed on the popup.
                if (transitionData != null && transitionData.ContainsKey("ShownOffOfMapScreen"))
                {
                    // The key is removed from the same table that the popup receives.
                    transitionData.Remove("ShownOffOfMapScreen");
                }

                UIC.ShowView<NexusRewardCelebrationPopupView>(transitionData, 
                    true, new UIC_Callback(OnCelebrationWindowIsVisible), BusyOverlay.BusyOverlayMode.darkenedScreen);
                _celebrationWindowIsLoading = true;
            }
        }
    }

    private void ReturnToPVEHub()
    {
        if (!TryToShowLevelUpMessage())
        {
            var transitionData = new Hashtable();
            transitionData.Add("initMainScreenPopup", "SHOW_PVE_HUB_KEY");

            // If this map is not committed we are walking out on it and should take it from the pool.
            if (!_nexusMap.Committed)
            {
                // Only maps that are not committed pass their event id along.
                transitionData.Add("ShowNexusEvent", _nexusMap.NexusEvent.Id);
            }

            ReturnToCampScreen(transitionData, false);
        }
    }

    /// <summary>
    /// Close callback of both energy popups: frees input and allows entering again.
    /// </summary>
    private void UnblockInputAfterEnterNodeMessage(IView view, bool result)
    {
        UnblockInput();
        _isAlreadyTransitioning = false;
    }

    /// <summary>
    /// Only unlocked steps (selected step at or below current) can be entered. The max check comes
    /// first: with max 50 and energy 20, a cost of 30 opens the buy popup and a cost of 60 the
    /// exceeds-max popup. Otherwise the loot snapshot is taken and the battle matchmaking state
    /// entered, leaving `_isAlreadyTransitioning` set.
    /// </summary>
    private void EnterNode(iGUI.iGUIElement caller = null)
    {
        if (caller != null)
        {
            _audioSystem.PlayUIButtonClick();
        }

        if (_nexusMap.SelectedStep <= _nexusMap.CurrentNodeStep)
        {
            var energyCost = _nexusMap.SelectedNode.CurrentEnergyCost;
            _isAlreadyTransitioning = true;

            if (_domain.Player.EnergyMax < energyCost)
            {
                var eventHandler = new UIC_Callback(UnblockInputAfterEnterNodeMessage);
                UIC.ShowView<EnergyExceedsMaxPopupView>(null, true, eventHandler);
            }
            else if (_domain.Player.Energy < energyCost)
            {
                var eventHandler = new UIC_Callback(UnblockInputAfterEnterNodeMessage);
                UIC.ShowView<BuyEnergyPopupView>(null, true, eventHandler);
            }
            else
            {
                // Taken just before leaving; on the next load `GetRewardsBundleSnapshot` is
                // compared against `DelayedRewards`.
                Elements.TakeLootSnapshot(_nexusMap);

                Hashtable data = new Hashtable()
                {
                    {"battleMode", BattleMode.PVE_NEXUS},
                    {"map", _nexusMap}
                };

                StateController.Instance.EnterState<BattleMatchmakingScreenState>(data, BusyOverlay.BusyOverlayMode.rotatingTips);
            }
        }
        else
        {
            this.LogWarning("Not eligible to fight a locked node.");
            UnblockInput();
        }
    }

    /// <summary>
    /// A committed map asks for confirmation, and closing that popup frees input. An uncommitted
    /// map leaves for the hub directly.
    /// </summary>
    private void OnMapQuitPressed(iGUI.iGUIElement caller = null)
    {
        _audioSystem.PlayUIHomeSound();
        if (_nexusMap.Committed)
        {
            var transitionData = new Hashtable();
            transitionData.Add("NEXUS_MAP", _nexusMap);
            // The popup calls this back on a confirmed quit.
            transitionData.Add("CONTINUE_CALLBACK_KEY", 
                (Action)OnSuccessfulMapQuit);

            UIC_Callback onClose = (view, result) =>
            {
                UnblockInput();
            };

            UIC.ShowView<NexusQuitMapPopupView>(transitionData, 
                true, onClose, BusyOverlay.BusyOverlayMode.disabled);
        }
        else
        {
            ReturnToPVEHub();
        }
    }

    /// <summary>
    /// The event id is forwarded only if this view's own transition info carried it.
    /// </summary>
    private void OnSuccessfulMapQuit()
    {
        // Don't record the loot snapshot if we just gave it up...
        Elements.ForceInvalidateLootSnapshot();

        var transitionData = new Hashtable();
        transitionData.Add("initMainScreenPopup", "SHOW_PVE_HUB_KEY");

        if (TransitionInfo.ContainsKey(NexusQuitMapPopupView.AFTER_CONFIRM_QUIT_TRANSITION_TO_EVENT))
        {
            transitionData.Add("ShowNexusEvent", 
                               TransitionInfo[NexusQuitMapPopupView.AFTER_CONFIRM_QUIT_TRANSITION_TO_EVENT]);
        }

        _stateController.EnterState<MainScreenState>(transitionData, BusyOverlay.BusyOverlayMode.rotatingTips);
    }

    /// <summary>
    /// While unlocked, the helper gets the pointer position, or null when nothing is pressed, every
    /// frame. While locked, scrolling reopens only when this view is top-most, the camera is near
    /// its tween target, and the map is not complete.
    /// </summary>
    public override void UIC_Update()
    {
        if (_scrollingUnlocked)
        {
            bool isScrolling = Input.touchCount > 0 || Input.GetMouseButton(0);
            Vector3? inputState = isScrolling ? GetCurrentInputPos() : (Vector3?)null;
            _inputHelper.Update(inputState);
        }
        else if (ReferenceEquals(this, UIC.TopMostView(ViewType.PopupMsgOrScreen))
                 && _inputHelper.IsNearFinalCameraPosition(Camera.main)
                 && !_finalNodeCompleted)
        {
            _scrollingUnlocked = true;
        }

        base.UIC_Update();
    }

    /// <summary>
    /// Touch wins over mouse. `Vector3.zero` is returned, with a warning, only when neither is
    /// pressed.
    /// </summary>
    private Vector3 GetCurrentInputPos()
    {
        if (Input.touchCount > 0)
        {
            return Input.touches[0].position;
        }

        if (Input.GetMouseButton(0))
        {
            return Input.mousePosition;
        }

        this.LogWarning("No input; you're probably using this method incorrectly.");
        return Vector3.zero;
    }

    /// <summary>
    /// Each method reports itself, matching the delegate that was passed to `Wait`.
    /// </summary>
    private void OnMapCompletePrefabLoaded() { _loadUIResourcesWaiter.Called(OnMapCompletePrefabLoaded); }
    private void DoneLoadingMapResources()   { _loadUIResourcesWaiter.Called(DoneLoadingMapResources); }

    private void HandleNodePressed(NodeInputHandler node)
    {
        _inputHelper.OnNodeWasTapped(node);
    }

    /// <summary>
    /// Resets the celebration flags and pads the root below the global header. It copies the map
    /// camera's pose to the main camera and snaps to the current node, so this needs the map
    /// factory callback to have run first.
    /// </summary>
    public override bool UIC_Show(UIC_Callback callback)
    {
        _showedRewardsAfterFinalNode = _celebrationWindowIsLoading = false;
        Elements.MainContainer.setEnabled(true);
        Root.padding.top = (int)GlobalUi.Instance.Top.AbsoluteHeight;
        Camera.main.transform.position = _currentMapNodes.MapCamera.transform.position;
        Camera.main.transform.rotation = _currentMapNodes.MapCamera.transform.rotation;
        FocusOnAndSelectNode(_nexusMap.GetNodeAtIndex(_nexusMap.CurrentNodeStep - 1), goImmediately: true);

        // if this is the first time arriving at a new Nexus Map event, they might not have seen this info
        if (_nexusMap.CurrentNodeStep == 1 && !_finalNodeCompleted
            && (_nexusMap.ChaserUnitId != null || !string.IsNullOrEmpty(_nexusMap.GameChangerDescKey)))
        {
            if (string.IsNullOrEmpty(_nexusMap.NexusEvent.TutorialMessageId)
                || FTUEManager.Instance.TutorialMessageHasBeenViewed(_nexusMap.NexusEvent.TutorialMessageId))
            {
                var dict = new Hashtable();
                dict.Add(NexusInfoPopupView.SELECTED_NEXUS_MAP_KEY, _nexusMap);
                UIC.ShowView<NexusInfoPopupView>(dict, true);
            }
            else
            {
                // if the tutorial message hasn't been viewed yet, wait for that to be viewed
                FTUEManager.Instance.SetReactiveCallback(() =>
                {
                    var dict = new Hashtable();
                    dict.Add(NexusInfoPopupView.SELECTED_NEXUS_MAP_KEY, _nexusMap);
                    UIC.ShowView<NexusInfoPopupView>(dict, true);
                });
            }
        }

        // A revive-pending map opens the quit popup in revive mode instead of the progression
        // animation. The pending flag is cleared as soon as the animation starts, so it runs once.
        if (!_finalNodeCompleted && _domain.NexusMapEventCollection.GetPendingReviveMapsSortedByEndTime().Contains(_nexusMap))
        {
            var quitPopupData = new Hashtable();
            quitPopupData.Add("NEXUS_MAP", _nexusMap);
            quitPopupData.Add("QUIT_MODE", NexusQuitMapPopupView.QuitMode.REVIVE);
            UIC.ShowView<NexusQuitMapPopupView>(quitPopupData, true);
        }
        else if (_context.GetHasPendingProgressAnimation())
        {
            _coroutineCreator.StartCoroutine(StartNodeProgressionAnimationHelper());
            _context.SetHasPendingProgressAnimation(false);
        }

        // Shows potions on hand against the event collection's cap, such as "2 / 5".
        Elements.PotionLabel.label.text = string.Format("{0} / {1}",
                                                       _domain.Player.CurrencyOnHand((int)CurrencyEnum.Revive_Potion),
                                                       _domain.NexusMapEventCollection.PotionMaxCap);

        _coroutineCreator.StartCoroutine(UpdateRemainingTimeHelper());

        if (this._finalNodeCompleted)
        {
            this.ShowMapCompleteCelebrationText();
        }

        return base.UIC_Show(callback);
    }

    public override bool UIC_Destroy(UIC_Callback callback)
    {
        // Drops a queued info popup so it cannot open after the screen is gone, and restores the
        // sort mode that the load set.
        FTUEManager.Instance.ClearReactiveCallback();

        // Undo this
        Camera.main.transparencySortMode = TransparencySortMode.Default;

        iTweeniGUI.Stop(Camera.main.gameObject);
        _mapFactory.Release();

        if (_nodeUnlockVfx != null) _nodeUnlockVfx.Release();

        return base.UIC_Destroy(callback);
    }

    private void OnCelebrationWindowDismissed()
    {
        TryToShowLevelUpMessage();
    }

    /// <summary>
    /// Returns true when the message was shown; callers then skip their own navigation.
    /// </summary>
    private bool TryToShowLevelUpMessage()
    {
        if (_levelUpMessageManager.ShouldWeShowLevelUpMessage())
        {
            _levelUpMessageManager.ShowLevelUpMessage(null);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Waits like the celebration coroutine. When loot was gained it plays the fly-up and waits
    /// `LOOT_VOMIT_DELAY`, and it animates only if the view is still enabled.
    /// </summary>
    private IEnumerator StartNodeProgressionAnimationHelper()
    {
        while (!Enabled || BusyOverlay.IsAnyWaitMessageShowing())
        {
            var view = UIC.GetView<NexusScreenView>(includeOccluded: false, includeDismissing: false);
            if (view == null)
            {
                yield break;
            }
            else
            {
                yield return null;
            }
        }

        if (_diffMapLoot != null && !_diffMapLoot.IsEmpty())
        {
            PlayLootVomitIfAppropriate();
            // The length the loot vomit camera pans + the length of the LootVomit Bundle movement
            yield return new WaitForSeconds(LOOT_VOMIT_DELAY);
        }

        if (Enabled)
        {
            StartNodeProgressionAnimation();
        }
    }

    private void PlayLootVomitIfAppropriate()
    {
        if (_diffMapLoot != null && !_diffMapLoot.IsEmpty())
        {
            // This will play the party popper in the correct spot!
            int offset = _currentMapNodes.Nodes.Count == 1 ? 1 : 2;
            GameObject completedNode = _currentMapNodes.Nodes[_nexusMap.CurrentNodeStep - offset];

            Vector3 lerpPos = completedNode.transform.position;
            Vector3 lerpCamPos = _currentMapNodes.MapCamera.transform.position;
            lerpCamPos.z = lerpPos.z;

            if (_currentMapNodes.Is2D)
            {
                lerpCamPos.x = lerpPos.x;
            }
            Camera.main.transform.position = lerpCamPos;

            Vector3 startPos = Camera.main.WorldToScreenPoint(completedNode.transform.position);
            // Unity screen y grows upward, so it is flipped against the iGUI root height before
            // being used as the particle start.
            startPos.y = iGUI.iGUIRoot.screenHeight - startPos.y;

            Vector2 lootHolderPos = Elements.GetLocationOfMapLootElements();
            GlobalUi.Instance.ParticleManager.PlayRewardsBundle(new Vector2(startPos.x, startPos.y), 
                                                                lootHolderPos,
                                                                _diffMapLoot);
        }
    }

    /// <summary>
    /// Animates from index `CurrentNodeStep - 2` to `CurrentNodeStep - 1`, so the current step must
    /// be at least 2. The target node's effect starts at 2, while the camera pans for 1 after a
    /// delay of 1.
    /// </summary>
    private void StartNodeProgressionAnimation()
    {
        GameObject fromObj = _currentMapNodes.Nodes[_nexusMap.CurrentNodeStep - 2];
        GameObject toObj = _currentMapNodes.Nodes[_nexusMap.CurrentNodeStep - 1];

        var transitionFrom = fromObj.GetComponentInChildren<PVENodeController>();
        var transitionTo = toObj.GetComponentInChildren<PVENodeController>();

        transitionFrom.DoProgressionAnimation(0f, _nodeUnlockVfx);
        transitionTo.DoProgressionAnimation(2f, _nodeUnlockVfx);

        PanBetweenNodesAnimation(fromObj, toObj, 1f, 1f);
    }

    /// <summary>
    /// Snaps the camera to the first node, then tweens it to the second. In 2D both x and z follow;
    /// in 3D only z. Scrolling stays locked until `UIC_Update` sees the camera near the target.
    /// </summary>
    private void PanBetweenNodesAnimation(GameObject fromNode, GameObject toNode, float time, float delay = 0)
    {
        iTweeniGUI.Stop(Camera.main.gameObject);

        Vector3 thisPos = fromNode.transform.position;
        Vector3 nextPos = toNode.transform.position;
        Vector3 pos = _currentMapNodes.MapCamera.transform.position;

        if (_currentMapNodes.Is2D)
        {
            pos.z = thisPos.z;
            pos.x = thisPos.x;
            Camera.main.transform.position = pos;
            pos.z = nextPos.z;
            pos.x = nextPos.x;
        }
        else
        {
            pos.z = thisPos.z;
            Camera.main.transform.position = pos;
            pos.z = nextPos.z;
        }

        _inputHelper.SetFinalCameraPosition(pos);

        _scrollingUnlocked = false;
        iTweeniGUI.MoveTo(Camera.main.gameObject, new Hashtable
        {
            { "position", pos },
            { "time", time },
            { "easetype", "easeInOutQuad" },
            { "delay", delay }
        });
    }

    /// <summary>
    /// Refreshes the timer once per second while active. It stops after an expired popup is shown
    /// or once the event is no longer active and unlocked.
    /// </summary>
    IEnumerator UpdateRemainingTimeHelper()
    {
        while (Active && _nexusMap != null)
        {
            Elements.UpdateTimerLabel();
            if (_timeoutHelper.ShowExpiredPopupIfNecessary(_nexusMap.NexusEvent, _timeoutHelper.DefaultContinueCallback())
                || !_nexusMap.NexusEvent.IsActiveAndUnlocked)
            {
                yield break;
            }
            yield return new WaitForSeconds(1f);
        }
    }
}
