/*
 * Runs the PvE battle map screen. After the base UI loads, it requests PvE status from the
 * service, picks the map and node to open on, asks the map factory to build that map's node
 * objects, and in parallel loads one texture and button prefab per map for the map-selection tray.
 * A Waiter holds back the load callback until both the map-loaded step and the tray-loaded step
 * report in. Each frame, UIC_Update filters touch and mouse input against overlays and UI areas
 * and feeds it to the NodeInputHelper, which calls back through the INodeInputHelperContext
 * members to change maps, update edge indicators and select nodes. The current map's 1-based
 * SelectedStep is the shared state most methods read, and _swipeInputLocked pauses swipe handling
 * while camera animations or the info screen run.
 */
#region

using System.Collections;
using System.Collections.Generic;
using iGUI;
using Protos;
using UnityEngine;

#endregion

public partial class BattleMapScreenView : ScreenView, INodeInputHelperContext {
   /// <summary>
   /// Transition-info keys read in OnPvEStatusSuccess. When the map id is present, the node step
   /// value is passed straight to int.Parse, so it must also be present and numeric.
   /// </summary>
   public static readonly string START_AT_MAP_ID_INFO_KEY = "previousMapId";
   public static readonly string START_AT_NODE_STEP_INFO_KEY = "previousNodeStep";

   /// <summary>
   /// Concatenated with a map Id to form that map's tray texture key, both when loading and when
   /// looking it up in SetMapsTrayVisible.
   /// </summary>
   private static readonly string MAP_BUTTON_TEXTURE_PREFIX = "tex.Btn_Map";
   /// <summary>
   /// Each suffix is appended to a map Id to build a localization key for the header, tray
   /// call-to-action, details call-to-action, description and quote.
   /// </summary>
   private static readonly string HEADER_LOC_STRING_SUFFIX = "_header";
   private static readonly string CTA_LOC_STRING_SUFFIX = "_CTA";
   private static readonly string DETAILS_CTA_LOC_STRING_SUFFIX = "_details_CTA";
   private static readonly string DESC_LOC_STRING_SUFFIX = "_desc";
   private static readonly string QUOTE_LOC_STRING_SUFFIX = "_quote";
   /// <summary>
   /// Added once per map in LoadMapTrayButtons, so the resource collection holds one prefab
   /// instance per map, indexed by map step minus one.
   /// </summary>
   private static readonly string MAP_BUTTON_SMART = "ui.MapButtonSmart";

   /// <summary>
   /// Seconds added after a pan's own time and delay before the challenge popup appears.
   /// </summary>
   private static readonly float CHALLENGEPOPUP_ADDITIONAL_SHOW_DELAY = 1f;
   /// <summary>
   /// Number of tray items one arrow click scrolls by, and the scroll duration in seconds.
   /// </summary>
   private static readonly int MAP_TRAY_BUTTON_SCROLL_DELTA = 5;
   private static readonly float MAP_TRAY_BUTTON_SCROLL_TIME = 1f;

   #region Dependency Injection

   [Inject] private AudioPoolSystem _audioSystem;
   [Inject] private MapNodesFactory _mapFactory;
   [Inject] private IGameContext _gameContext;
   [Inject] private NodeInputHelper _inputHelper;
   [Inject] private BattleMapScreenContext _context;

   #endregion
   
   #region Private Variables

   /// <summary>
   /// Set in UIC_Show when a guide dialog is pending; consumed once in UIC_OnFadeInComplete.
   /// </summary>
   private bool _showPveAboutOnReveal;

   private ResourceHandle _pveNodeDetailsPrefabHandle;
   /// <summary>
   /// True from the moment OnNodeSelected commits to an action until an energy popup closes, so a
   /// double tap on the selected node does not start a second selection.
   /// </summary>
   private bool _isAlreadyTransitioning;

   /// <summary>
   /// While true, UIC_Update does no swipe or pan handling. It is set by the animations and the
   /// info screen, and cleared in UIC_Update once input is released near the final camera position,
   /// or once the info screen has been shown.
   /// </summary>
   private bool _swipeInputLocked;
   /// <summary>
   /// Lets UIC_Update release the swipe lock right after the info screen closes, without waiting
   /// for the camera to settle.
   /// </summary>
   private bool _wasShowingInfoScreen;

   /// <summary>
   /// Loaded asynchronously in UIC_Show and handed to node progression animations; it stays null
   /// until that load completes.
   /// </summary>
   private ResourceHandle _nodeUnlockVFX;

   /// <summary>
   /// Tray resources and buttons keyed by map Id; filled in MapTrayButtonResourceLoadComplete and
   /// indexed by the current map Id in SetMapsTrayVisible.
   /// </summary>
   private ResourceCollection _mapTrayResources;
   private readonly Dictionary<string, MapButtonSmartElements> _mapTrayButtons = new Dictionary<string, MapButtonSmartElements>();

   /// <summary>
   /// Both are null between UnloadCurrentMap and the factory callback that reaches
   /// MapCreatedHandler.
   /// </summary>
   private MapNodes _currentMapController;
   private Camera _currentMapCamera;
   /// <summary>
   /// List width used for the last tray layout; UpdateBottomBarLayout only recomputes margins when
   /// the width moves by more than 5.
   /// </summary>
   private float _lastMapBarWidth = 0f;

   /// <summary>
   /// Gates the UIC_LoadUIResources callback on both OnPvEMapLoaded and LoadMapTrayButtons
   /// signalling completion.
   /// </summary>
   private Waiter _loadUIResourcesWaiter = new Waiter();
   /// <summary>
   /// Set in UIC_Show for a fresh map and consumed in UIC_OnFadeInComplete to play the whole-map
   /// pan.
   /// </summary>
   private bool _autoScrollOnReveal;
   
   #endregion

   #region INodeInputHelperContext

   /// <summary>
   /// Map steps run from 1 to MapStatuses.Count. LEFT panning moves to the next map and RIGHT to
   /// the previous one. With 4 maps, LEFT is refused at step 4 and RIGHT is refused at step 1.
   /// </summary>
   bool INodeInputHelperContext.CanChangeMaps(PanningDirection direction) {
      return (direction == PanningDirection.LEFT && _domain.PVEStatus.CurrentMap.Step < _domain.PVEStatus.MapStatuses.Count) ||
             (direction == PanningDirection.RIGHT && _domain.PVEStatus.CurrentMap.Step > 1);
   }

   /// <summary>
   /// The helper supplies a delta relative to the current map step; ChangeMap then selects node 1
   /// when the direction is LEFT.
   /// </summary>
   void INodeInputHelperContext.ChangeCurrentMap(int indexDelta, PanningDirection direction) {
      int nextMapStep = (_domain.PVEStatus.CurrentMapStep + indexDelta);
      ChangeMap(nextMapStep, direction);
      UpdateHorizontalScrollButtons();
   }

   /// <summary>
   /// At the left edge the slider sits at 0, and the previous-map indicator fades up only if there
   /// is a map before this one (step above 1).
   /// </summary>
   void INodeInputHelperContext.OnReachedLeftEdgeOfMap() {
      Elements.PreviousMapIndicatorFadeDirection = _domain.PVEStatus.CurrentMapStep <= 1 ? FadeDirection.DOWN : FadeDirection.UP;
      Elements.NextMapIndicatorFadeDirection = FadeDirection.DOWN;
      Elements.MapSelect_HorizontalSlider.value = 0;
   }

   /// <summary>
   /// Mirror of the left edge: the slider sits at 1, and the next-map indicator fades up only if a
   /// later map exists.
   /// </summary>
   void INodeInputHelperContext.OnReachedRightEdgeOfMap() {
      Elements.PreviousMapIndicatorFadeDirection = FadeDirection.DOWN;
      Elements.NextMapIndicatorFadeDirection = _domain.PVEStatus.CurrentMapStep >= _domain.PVEStatus.MapStatuses.Count ? FadeDirection.DOWN : FadeDirection.UP;
      Elements.MapSelect_HorizontalSlider.value = 1;
   }

   void INodeInputHelperContext.OnNotOnEdgeOfMap() {
      Elements.PreviousMapIndicatorFadeDirection = FadeDirection.DOWN;
      Elements.NextMapIndicatorFadeDirection = FadeDirection.DOWN;
   }

   void INodeInputHelperContext.OnUpdateHorizontalScroller(float position) {
      Elements.MapSelect_HorizontalSlider.value = position;
   }

   /// <summary>
   /// Ignored while the view is inactive, so no sound or selection happens behind another screen.
   /// </summary>
   void INodeInputHelperContext.OnHandleNodeReleased(IQuestMapNodeDO node) {
      if (!Active) {
         return;
      }

      //only play sound once after releasing - to prevent spam from dragging
      _audioSystem.PlayPVENodeSound();

      // The old selection is captured before it is overwritten. A tap on the already-selected node
      // with the tray closed enters battle; any other tap only selects the node and closes the
      // tray.
      int previouslySelectedNodeStep = _domain.PVEStatus.CurrentMap.SelectedStep;
      _domain.PVEStatus.CurrentMap.SelectedStep = node.Step;
      FocusOnAndSelectNode(_domain.PVEStatus.CurrentMap, _currentMapController);
      if (!Elements.MapsContainer.enabled && previouslySelectedNodeStep == node.Step) {
         if (!_isAlreadyTransitioning) { OnNodeSelected(); }
      } else {
         SetMapsTrayVisible(false);
      }
   }

   /// <summary>
   /// Gives the input helper the live map data and node objects; the node objects are null while a
   /// map is being rebuilt.
   /// </summary>
   IQuestMapDO INodeInputHelperContext.CurrentMap => _domain.PVEStatus.CurrentMap;
   MapNodes INodeInputHelperContext.CurrentMapNodes => _currentMapController;

   #endregion

   /// <summary>
   /// Casts the base element holder to this screen's element type on every access.
   /// </summary>
   private BattleMapScreenElements Elements => (BattleMapScreenElements) _elements;

   /// <summary>
   /// The helper receives this view as its callback context before anything can send input. Swipe
   /// starts locked, so UIC_Update ignores pans until the camera settles.
   /// </summary>
   public override bool UIC_Initialize(UIC_Callback callback) {
      _inputHelper.SetContext(this);

      SetPrefab("BattleMapScreenV");

      _isAlreadyTransitioning = false;
      _swipeInputLocked = true;

      return base.UIC_Initialize(callback);
   }

   public override bool UIC_Destroy(UIC_Callback callback) {
      // Undoes the Orthographic sort mode set in UIC_LoadUIResources, then releases the map, the
      // tray resources, the details prefab and the VFX handle.
      Camera.main.transparencySortMode = TransparencySortMode.Default;

      UnloadCurrentMap();
      
      if (_mapTrayResources != null) {
         _mapTrayResources.ReleaseAll();
         _mapTrayResources = null;
      }
      _mapTrayButtons.Clear();

      if (_pveNodeDetailsPrefabHandle != null) {
         _pveNodeDetailsPrefabHandle.Release();
         _pveNodeDetailsPrefabHandle = null;
      }

        if (_nodeUnlockVFX != null) {
            _nodeUnlockVFX.Release();
        }

      return base.UIC_Destroy(callback);
   }

   /// <summary>
   /// Nothing more is started if the base load fails. Otherwise the main camera is switched to
   /// Orthographic transparency sorting for the map, and the status request is sent with its
   /// success, failure and completion handlers.
   /// </summary>
   public override bool UIC_LoadUIResources(UIC_Callback callback = null) {
      bool result = base.UIC_LoadUIResources();
      if (!result) {
         return false;
      }

      Camera.main.transparencySortMode = TransparencySortMode.Orthographic;

      Services.GetPVEStatus(new ServiceActions {
         Succeeded = OnPvEStatusSuccess,
         Failed = error => {
             // On a failed status request, a service-failed message is shown and its callback
             // soft-reboots the game.
             _messageManager.ShowServiceFailedMessage(() => _lifecycleController.SoftReboot());
         },
         Completed = UnblockInput
      }, new PVEStatusRequest());

      // The callback runs only after both OnPvEMapLoaded and MapTrayButtonResourceLoadComplete
      // call Called with these same method delegates.
      _loadUIResourcesWaiter.Wait(OnPvEMapLoaded).Wait(LoadMapTrayButtons).OnFinished(() => { callback(this, true); });

      return true;
   }

   /// <summary>
   /// Chooses which map and node to open. Transition info takes precedence; otherwise a map that
   /// was just unlocked may give way to the previous map. Parsed node steps are clamped to the
   /// range 1 to NodeCount: a step of 0 becomes 1, and 12 on a 10-node map becomes 10.
   /// </summary>
   private void OnPvEStatusSuccess() {
      // Handle StartAtNodeStep and StartAtMapId
      string mapId = GetTransitionInfoItemString(START_AT_MAP_ID_INFO_KEY);
      if (!string.IsNullOrEmpty(mapId)) {
         MapStatusDO map = _domain.PVEStatus.GetMapById(mapId);

         //Select node for starting at node and map
         int nodeStep = Mathf.Max(1, int.Parse(GetTransitionInfoItemString(START_AT_NODE_STEP_INFO_KEY)));
         nodeStep = Mathf.Min(nodeStep, map.NodeCount);
                  
         //Possibly end up in uncompleted state, make sure you have access to grind nodes.
         if (map.GetNodeAtIndex(nodeStep - 1).IsGrindNode && nodeStep >= map.CurrentNodeStep) {
            map.SelectedStep = Mathf.Max(1, map.CurrentNodeStep);
         } else {
            map.SelectedStep = nodeStep;
         }

         _domain.PVEStatus.CurrentMapStep = map.Step;
      } else if (_domain.PVEStatus.CurrentMapStep > 1 &&
                      _domain.PVEStatus.CurrentMap.CurrentNodeStep == 1 &&
                      _domain.PVEStatus.CurrentMap.CurrentNode.Wins == 0 &&
                      _domain.PVEStatus.CurrentMap.CurrentNode.Losses == 0) {
         //The player just manually unlocked this map.
         MapStatusDO previousMap = _domain.PVEStatus.MapStatuses[_domain.PVEStatus.CurrentMapStep - 2];
         // Steps are 1-based, so the previous map is at index CurrentMapStep - 2; for current step
         // 3 that is MapStatuses[1]. If the previous map is completed and the player sits on its
         // untouched grind node, that map is opened instead.
         if (previousMap.Completed &&
             previousMap.GrindNode != null &&
             previousMap.GrindNode.Wins == 0 &&
             previousMap.GrindNode.Losses == 0 &&
             previousMap.CurrentNodeStep == previousMap.GrindNode.Step) {
            //Previous map was just completed and has no wins/losses (no readout), select it instead of this one
            previousMap.SelectedStep = previousMap.CurrentNodeStep;
            _domain.PVEStatus.CurrentMapStep = previousMap.Step;
         }
      }

      // With no valid selection, the current node step is used, floored at 1.
      var selectedPveNodeDO = _domain.PVEStatus.CurrentMap.SelectedNode;
      if (selectedPveNodeDO == null) {
         _domain.PVEStatus.CurrentMap.SelectedStep = Mathf.Max(_domain.PVEStatus.CurrentMap.CurrentNodeStep, 1);
         selectedPveNodeDO = _domain.PVEStatus.CurrentMap.SelectedNode;
      }

      // The factory builds the map asynchronously and hands it to MapCreatedHandler. The tray load
      // starts at the same time.
      _mapFactory.CreateMap(_domain.PVEStatus.CurrentMap.MapDefinition, MapCreatedHandler);

      LoadMapTrayButtons();
   }

   /// <summary>
   /// Node objects and data nodes are paired by index, so node object i must correspond to step
   /// i+1. The controller and camera are stored before OnPvEMapLoaded, which reads them.
   /// </summary>
   private void MapCreatedHandler(MapNodes mapNodes) {
      for (int i = 0; i < mapNodes.Nodes.Count; i++) {
         NodeInputHandler nodeInput = mapNodes.Nodes[i].GetComponent<NodeInputHandler>();
         nodeInput.NodePressed = new System.Action<NodeInputHandler>(HandleNodePressed);
         nodeInput.Domain = _domain.PVEStatus.CurrentMap.GetNodeAtIndex(i);
      }

      _currentMapController = mapNodes;
      _currentMapCamera = _currentMapController.MapCamera;

      OnPvEMapLoaded();
   }

   /// <summary>
   /// The battle button uses the asynchronous input blocker and the other buttons use the
   /// synchronous one. The map slider is interactive only in the editor or web player; on other
   /// platforms it is disabled.
   /// </summary>
   public override void UIC_OnReadyToShow() {
      base.UIC_OnReadyToShow();

      Elements.BMGoButton.clickUpCallback =                AsyncBlockInput(OnPVEBattleClicked, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
      Elements.ToggleMapsButton.clickUpCallback =          BlockInput(OnMapsTrayButtonClicked, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
      Elements.InfoButton.clickUpCallback =                BlockInput(OnInfo, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
      Elements.MapNodeDetails.PVEMapInfoButton.clickUpCallback = BlockInput(OnInfo, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");

      Elements.MapButtonLabel.label.text = _localizationManager.Localize("PVE_MAP_LABEL");
      Elements.BMGoButton.label.text = _localizationManager.Localize("PVE_MAP_ENTER");

      if (Application.isEditor || Application.isWebPlayer) {
         Elements.MapSelect_HorizontalSlider.valueChangeCallback = UpdateHorizontalSlider;
         Elements.MapSelect_HorizontalSlider.dragEndCallback = OnHorizontalSliderDragEnd;
      } else {
         Elements.MapSelect_HorizontalSlider.enabled = false;
      }

      // The scroll arrows start disabled until UpdateHorizontalScrollButtons finds the tray wider
      // than its view.
      Elements.MapSelect_LeftScrollButton.enabled = false;
      Elements.MapSelect_RightScrollButton.enabled = false;
      Elements.MapSelect_LeftScrollButton.clickUpCallback = OnLeftScrollButtonUp;
      Elements.MapSelect_RightScrollButton.clickUpCallback = OnRightScrollButtonUp;
      
      Elements.ToggleMapsButton.label.tooltip = _localizationManager.Localize("HOVER_MAP_TOGGLE_1");
   }

   public override bool UIC_Show(UIC_Callback callback) {
      // set padding for transitioning, because it still occurs to the top of the global UI
      Root.padding.top = (int) GlobalUi.Instance.Top.AbsoluteHeight;

      // Edge indicators stay hidden until the input helper reports that the camera has reached a
      // map edge.
      Elements.PreviousMapIndicatorContainer.setOpacity(0);
      Elements.NextMapIndicatorContainer.setOpacity(0);
            
      // The unlock VFX handle arrives later; animations started before then receive a null handle.
      _resourceCache.GetResource("vfx.fx_pve_nodetransition", (rh, payload) => {
            _nodeUnlockVFX = rh;
         }
      );

      // The main camera takes the map camera's pose, which requires the map to have been created
      // before showing.
      if (Camera.main == null) {
         LogExtensions.LogWarning(this, "No camera found");
      } else {
         Camera.main.transform.position = _currentMapCamera.transform.position;
         Camera.main.transform.rotation = _currentMapCamera.transform.rotation;
      }
      _audioSystem.StartUIMusic(true);
      // Destroys the loading screen now that the map is in place.
      UIC.DestroyView<LoadingScreenView>();

      _audioSystem.PlayPVEMapSound();

      Elements.BMGSFtueScrim.enabled = false;

      // Snaps the camera to the selected node with no tween.
      FocusOnAndSelectNode(_domain.PVEStatus.CurrentMap, _currentMapController, true);
      SetMapsTrayVisible(false);


      // A map whose current step is 1 with no wins counts as fresh. It may queue the about screen
      // and always queues the auto-scroll; otherwise a pending progression animation is started,
      // or leftover animations are stopped.
      bool hasUnclaimedRewards = _domain.PVEStatus.CurrentMap.CurrentNodeStep == 1 && _domain.PVEStatus.CurrentMap.CurrentNode.Wins == 0;
      if (hasUnclaimedRewards) {
         if (_context.GetHasPendingGuideDialog() && !_ftueManager.Suspended && _ftueManager.FtueState != FTUEState.Off) {
            _showPveAboutOnReveal = true;
            _context.SetHasPendingGuideDialog(false);
         }
         _autoScrollOnReveal = hasUnclaimedRewards;

      } else if (_context.GetHasPendingProgressAnimation()) {
         // Runs through a coroutine because the animation waits until the screen is enabled and no
         // busy overlay shows.
         _coroutineCreator.StartCoroutine(StartNodeProgressionAnimationHelper(_domain.PVEStatus.CurrentMap, _currentMapController));
         _context.SetHasPendingProgressAnimation(false);

      } else if (_currentMapController != null) {
         StopNodeProgressionAnimation(_currentMapController);
      }
        
      Root.IsTooltipShouldBeShown = IsTooltipShouldBeShown;
      
      return base.UIC_Show(callback);
   }

   /// <summary>
   /// The about screen takes precedence over auto-scroll. The auto-scroll flag is cleared only when
   /// the pan actually plays, so while the FTUE overrides input it carries over to a later fade-in.
   /// </summary>
   public override void UIC_OnFadeInComplete() {
      if (_showPveAboutOnReveal) {
         UpdateMessageOverlay();
         if (!_ftueManager.Suspended) _ftueManager.ShowPveAbout();
         _showPveAboutOnReveal = false;
         // Locks swipes so the camera is not panned while the about screen is up; UIC_Update
         // releases the lock once the about tabs close and the camera is near its target.
         _swipeInputLocked = true;
      } else if (_autoScrollOnReveal && !_ftueManager.IsFtueOverridingInput()) {
         MapAutoScrollAnimation(_domain.PVEStatus.CurrentMap, _currentMapController);
         _autoScrollOnReveal = false;
      }
      base.UIC_OnFadeInComplete();
   }

   public override bool UIC_Hide(UIC_Callback callback) {
      // Stops camera tweens and any node progression animation so nothing keeps running while the
      // screen is hidden.
      Camera.main.transparencySortMode = TransparencySortMode.Default;

      iTweeniGUI.Stop(Camera.main.gameObject);

      if (_currentMapController != null) {
         StopNodeProgressionAnimation(_currentMapController);
      }

      return base.UIC_Hide(callback);
   }

   public override void UIC_Update() {
      // Input counts when any touch or the left or right mouse button is held. The reading is then
      // discarded if an FTUE override, a busy overlay, inactivity, a message or a popup is
      // present, or if it falls under the top bar, on the enter or tray buttons, or on the open
      // tray.
      bool isHandlingInput = (Input.touchCount > 0 || Input.GetMouseButton(0) || Input.GetMouseButton(1));
      Vector3 inputPosition = isHandlingInput ? GetCurrentInputPos() : Vector3.zero;
      // Flips y from screen space (origin bottom-left) to iGUI space (origin top-left): with a
      // screen height of 1080, input y 100 becomes GUI y 980.
      var guiSpacedInputPosition = new Vector3(inputPosition.x, iGUIRoot.screenHeight - inputPosition.y, inputPosition.z);
      if (_ftueManager.IsFtueOverridingInput() ||
          BusyOverlay.IsAnyWaitMessageShowing() ||
          !Active ||
          _messageManager.IsMessageShowing() ||
          UIC.ArePopupsVisible() ||
          (GlobalUi.Instance.Top.ViewHasElements && iGUIRoot.screenHeight - inputPosition.y < GlobalUi.Instance.Top.AbsoluteHeight) ||
          ((Elements.BMGoButton.enabled && Elements.BMGoButton.rect.Contains(guiSpacedInputPosition)) || Elements.ToggleMapsButton.rect.Contains(guiSpacedInputPosition) ||
           (Elements.MapsContainer.enabled && guiSpacedInputPosition.y >= Elements.MapSelectListBox.rect.yMin))) {
         isHandlingInput = false;
      }

      // While locked, the lock is left alone as long as the FTUE about tabs are showing. Otherwise
      // it is released once no popup is visible and either input is up near the final camera
      // position or the info screen was just shown; the FTUE then receives the pan-finished event.
      if (_swipeInputLocked) {
         if (!_ftueManager.Suspended && _ftueManager.View.Elements.AboutTabsContainer.enabled) {
            // The FTUE controller will move things along
            // until the FTUE hands control back over
         } else if (!UIC.ArePopupsVisible() && ((!isHandlingInput && _inputHelper.IsNearFinalCameraPosition(Camera.main)) || _wasShowingInfoScreen)) {
            _swipeInputLocked = false;
            _wasShowingInfoScreen = false;
            _ftueManager.HandleStateEventForFtue(FtueScriptEvents.BattleMapNodePanFinished);
         }
      } else {
         // A dragged slider drives scrolling directly. Otherwise the helper gets the input
         // position, or null once input is released or filtered out.
         if (Elements.MapSelect_HorizontalSlider.isDragging) {
            _inputHelper.OnScrollUpdate();
         } else {
            _inputHelper.Update(isHandlingInput ? GetCurrentInputPos() : (Vector3?) null);
         }
      }
      
      // Input is disabled while the about tab or a popup is on screen, and the property is written
      // only when it disagrees with that.
      bool shouldBeOpened = _ftueManager.IsAboutTabOnScreen() || UIC.ArePopupsVisible();
      if (InputEnabled == shouldBeOpened) {
         InputEnabled = !shouldBeOpened;
      }
      
      UpdateHorizontalScrollButtons();
      UpdateBottomBarLayout();
      
      // Keeps the FTUE scrim anchored at the origin each frame while it is shown.
      if (Elements.BMGSFtueScrim.enabled) {
        Elements.BMGSFtueScrim.updatePosition(new Vector2(0, 0));
        Elements.BMGSFtueScrim.refreshRect();
      }

      base.UIC_Update();
   }

   /// <summary>
   /// Spreads the tray's spare width evenly around fully visible items. Margins are zeroed first so
   /// old margins do not inflate the measured area. Example: area 1000 for 5 maps gives item 200;
   /// view 730 gives 3.65 items, floored to 3; the leftover 130 is split over 2 sides and 3 items,
   /// round(21.67) = 22 per side.
   /// </summary>
   private void UpdateBottomBarLayout() {
      if (System.Math.Abs(_lastMapBarWidth - Elements.MapSelectListBox.rect.width) > 5f) {
         Elements.MapSelectListBox.itemsMargin = new RectOffset(0, 0, 0, 0);
         Elements.MapSelectListBox.refreshRect();

         _lastMapBarWidth = Elements.MapSelectListBox.rect.width;
         int numMaps = _domain.PVEStatus.MapStatuses.Count;
         if (numMaps > 0) {
            float totalMapButtonsWidth = Elements.MapSelectListBox.GetScrollArea().width;
            float itemWidth = totalMapButtonsWidth / numMaps;
            float visibleItems = _lastMapBarWidth / itemWidth;
            int numVisibleItems = Mathf.FloorToInt(visibleItems);
            if (numVisibleItems > numMaps) {
               numVisibleItems = numMaps;
            }

            float containerMarginTotalWidth = (visibleItems - numVisibleItems) * itemWidth;
            int containerMarginSingleSide = Mathf.RoundToInt((containerMarginTotalWidth / 2) / numVisibleItems);
            
            Elements.MapSelectListBox.itemsMargin = new RectOffset(containerMarginSingleSide, containerMarginSingleSide, 0, 0);
            Elements.MapSelectListBox.refreshRect();
         }
      }
   }
   
   /// <summary>
   /// A touch takes priority over the mouse; with neither, it warns and returns zero.
   /// </summary>
   private Vector3 GetCurrentInputPos() {
      if (Input.touchCount > 0) {
         return Input.touches[0].position;
      } else if (Input.GetMouseButton(0) || Input.GetMouseButton(1)) {
         return Input.mousePosition;
      }
      this.LogWarning("No input; you're probably using this method incorrectly.");
      return Vector3.zero;
   }

   public override bool OnBackPressed() {
      return false;
   }
   
   /// <summary>
   /// Plays the same whole-map pan used on fade-in for a fresh map.
   /// </summary>
   public void ShowBossNodeFlip() {
      MapAutoScrollAnimation(_domain.PVEStatus.CurrentMap, _currentMapController);
   }
   
    /// <summary>
    /// Builds the about-screen content from localization keys made of the map Id plus a suffix.
    /// Gems come from the boss node's first-time reward, or 0 when its rewards are not
    /// MapNodeRewardsDO. The map counts as defeated once the boss has a win. Content is pushed only
    /// when the FTUE is not suspended.
    /// </summary>
    private void UpdateMessageOverlay() {
      if (_currentMapController == null) {
         return; // Can occur upon logout after completing Ftue
      }

      // check all map nodes for the one with the correct id
      GameObject mapController = _currentMapController.gameObject;

      // The MapNodes component supplies the quote and thumbnail textures.
      MapNodes node = mapController.GetComponent<MapNodes>();
      string mapDetailsHeader = _localizationManager.Localize(_domain.PVEStatus.CurrentMap.Id + HEADER_LOC_STRING_SUFFIX);
      string mapDetailsDescription = _localizationManager.Localize(_domain.PVEStatus.CurrentMap.Id + DESC_LOC_STRING_SUFFIX);
      string mapDetailsQuote = _localizationManager.Localize(_domain.PVEStatus.CurrentMap.Id + QUOTE_LOC_STRING_SUFFIX);
      string mapDetailsCallToAction = _localizationManager.Localize(_domain.PVEStatus.CurrentMap.Id + DETAILS_CTA_LOC_STRING_SUFFIX);

      IQuestMapNodeDO nodeDo = _domain.PVEStatus.CurrentMap.BossNode;
      bool mapDefeated = nodeDo.Wins > 0;
      MapNodeRewardsDO reward = nodeDo.Rewards as MapNodeRewardsDO;
      int gems = reward == null ? 0 : reward.FirstTimeGemReward;

      if (!_ftueManager.Suspended) {
         _ftueManager.SetPVEAboutContent(mapDetailsHeader, mapDetailsQuote, mapDetailsDescription, mapDetailsCallToAction, node.MapDetailsQuoteTexture, node.MapDetailsThumbnailTexture, gems, mapDefeated);
      }
    }

   private void OnPVEBattleClicked(iGUIElement caller = null) {
      _audioSystem.PlayUIButtonClick();
      OnNodeSelected();
   }

   /// <summary>
   /// Energy popup close callback: frees input and allows another node selection.
   /// </summary>
   private void UnblockInputAfterNodeSelectedMessage(IView view, bool result) {
      UnblockInput();
      _isAlreadyTransitioning = false;
   }

   /// <summary>
   /// Only a node at or below the map's current progress step can be fought. A cost above max
   /// energy shows the exceeds-max popup; a cost above current energy shows the buy popup;
   /// otherwise matchmaking starts in PVE mode. With max 30, energy 10 and cost 12, the buy popup
   /// is shown.
   /// </summary>
   private void OnNodeSelected() {
      if (_domain.PVEStatus.CurrentMap.SelectedStep <= _domain.PVEStatus.CurrentMap.CurrentNodeStep) {
         int energyCost = _domain.PVEStatus.CurrentMap.SelectedNode.EnergyCost;
            
         _isAlreadyTransitioning = true;
         if (_domain.Player.EnergyMax < energyCost) {
            UIC_Callback blockAfterEnergyMessage = UnblockInputAfterNodeSelectedMessage;
            UIC.ShowView<EnergyExceedsMaxPopupView>(null, true, blockAfterEnergyMessage);
         } else if (_domain.Player.Energy < energyCost) {
            UIC_Callback blockAfterEnergyMessage = UnblockInputAfterNodeSelectedMessage;
            UIC.ShowView<BuyEnergyPopupView>(null, true, blockAfterEnergyMessage);
         } else {
            Hashtable data = new Hashtable();
            data.Add("battleMode", BattleMode.PVE);
            StateController.Instance.EnterState<BattleMatchmakingScreenState>(data, overrideTransition: BusyOverlay.BusyOverlayMode.rotatingTips, sticky: "CLICKCATCHER_WAIT");
         }
      } else {
         this.LogWarning("Not eligible to fight a locked node.");
      }
   }

   /// <summary>
   /// The slider value, 0 to 1, is passed to the helper as a scroll position across the map.
   /// </summary>
   private void UpdateHorizontalSlider(iGUIElement caller = null) {
      _inputHelper.ScrollMap(Elements.MapSelect_HorizontalSlider.value);
   }

   private void OnHorizontalSliderDragEnd(iGUIElement caller = null) {
      // Without this condition, dragging the slider would cause the map to switch repeatedly
      if (Elements.MapSelect_HorizontalSlider.value == 0) {
         if (_domain.PVEStatus.CurrentMapStep > 1) {
            ChangeMap(_domain.PVEStatus.CurrentMapStep - 1, PanningDirection.RIGHT);
         }
      } else if (Elements.MapSelect_HorizontalSlider.value == 1 && _domain.PVEStatus.CurrentMapStep != _domain.PVEStatus.MapStatuses.Count) {
         ChangeMap(_domain.PVEStatus.CurrentMapStep + 1, PanningDirection.LEFT);
      }
   }

   /// <summary>
   /// Both arrows are off when the whole list fits. Otherwise the right arrow, which scrolls toward
   /// the start, shows once scrolled past 0, and the left arrow shows while content extends past
   /// the right side of the view.
   /// </summary>
   private void UpdateHorizontalScrollButtons() {
      Rect scrollArea = Elements.MapSelectListBox.GetScrollArea();
      if (scrollArea.width <= Elements.MapSelectListBox.getScrollRect().width) {
         // no scrolling is needed because the list is still small enough to see the entire thing
         Elements.MapSelect_RightScrollButton.enabled = false;
         Elements.MapSelect_LeftScrollButton.enabled = false;
      } else {
         Elements.MapSelect_RightScrollButton.enabled =
            (Elements.MapSelectListBox.getScrollPosition().x > 0);
         Elements.MapSelect_LeftScrollButton.enabled =
            (Elements.MapSelectListBox.getScrollPosition().x + Elements.MapSelectListBox.getScrollRect().width <
             Elements.MapSelectListBox.GetScrollArea().width);
      }
   }

   /// <summary>
   /// Moves forward by 5 items from the item at the view's left edge. With area 1200 for 12 maps
   /// (item 100) and position 250, floor gives 2, so the target is (2+5)*100 = 700.
   /// </summary>
   private void OnLeftScrollButtonUp(iGUIElement caller = null) {
      float itemWidth = Elements.MapSelectListBox.GetScrollArea().width / _domain.PVEStatus.MapStatuses.Count;
      int nextItemToScrollIndex = Mathf.FloorToInt(Elements.MapSelectListBox.getScrollPosition().x / itemWidth);
      Elements.MapSelectListBox.scrollToHorizontal((nextItemToScrollIndex + MAP_TRAY_BUTTON_SCROLL_DELTA) * itemWidth, MAP_TRAY_BUTTON_SCROLL_TIME);
   }

   /// <summary>
   /// Moves back by 5 items, rounding the current index up. With item 100 and position 750, ceil
   /// gives 8, so the target is (8-5)*100 = 300.
   /// </summary>
   private void OnRightScrollButtonUp(iGUIElement caller = null) {
      float itemWidth = Elements.MapSelectListBox.GetScrollArea().width / _domain.PVEStatus.MapStatuses.Count;
      int nextItemToScrollIndex = Mathf.CeilToInt(Elements.MapSelectListBox.getScrollPosition().x / itemWidth);
      Elements.MapSelectListBox.scrollToHorizontal((nextItemToScrollIndex - MAP_TRAY_BUTTON_SCROLL_DELTA) * itemWidth, MAP_TRAY_BUTTON_SCROLL_TIME);
   }
    
   /// <summary>
   /// Requests one texture per map, plus the button prefab key once per map so each map gets its
   /// own instance. A load error is only logged.
   /// </summary>
   private void LoadMapTrayButtons() {
      List<string> resourcesToLoad = new List<string>();

      //Type, and texture name
      foreach (MapStatusDO map in _domain.PVEStatus.MapStatuses) {
         resourcesToLoad.Add(MAP_BUTTON_TEXTURE_PREFIX + map.Id);
         resourcesToLoad.Add(MAP_BUTTON_SMART);
      }

      ResourceCache.Instance.GetResources(
         resourcesToLoad, 
         MapTrayButtonResourceLoadComplete, 
         null, 
         (ResourceError resError, List<object> payload) => {
            //Handle error
            this.LogError("Could not load map assets for the map tray buttons! " + resError);
         }
         , 
         null, 
         true,
         true
      );
   }

   /// <summary>
   /// Rebuilds the tray from scratch. Map step n takes the (n-1)th prefab instance, step 1 starts
   /// selected, and the step is stored in userData for MapSelectButtonHit. Map Ids must be unique,
   /// because Dictionary.Add throws on a duplicate key.
   /// </summary>
   private void MapTrayButtonResourceLoadComplete(ResourceCollection resources, List<object> extraPayload) {
      _mapTrayResources = resources;

      _mapTrayButtons.Clear();

      foreach (MapStatusDO mapStatus in _domain.PVEStatus.MapStatuses) {
         GameObject buttonGO = (GameObject) _mapTrayResources.Get(MAP_BUTTON_SMART)[mapStatus.Step - 1].Get();
         MapButtonSmartElements mapButtonSmartElements = SmartObjectUtil.PushListItemWithAllocatedElement<MapButtonSmartElements>(Elements.MapSelectListBox, buttonGO);
         iGUIButton button = mapButtonSmartElements.MapButton;
         mapButtonSmartElements.MapImage.image = (Texture2D) _mapTrayResources.GetFirst(MAP_BUTTON_TEXTURE_PREFIX + mapStatus.Id).Get();
         mapButtonSmartElements.Selected = mapStatus.Step == 1;
         button.clickUpCallback = MapSelectButtonHit;
         button.userData = mapStatus.Step;
         _mapTrayButtons.Add(mapStatus.Id, mapButtonSmartElements);
      }
      // Resets the tray scroll to the start, recomputes margins, then signals the waiter if the
      // initial load is still pending.
      Elements.MapSelectListBox.refreshRect();
      Elements.MapSelectListBox.setHorizontalScrollPosition(0f);
      UpdateBottomBarLayout();

      if (_loadUIResourcesWaiter.IsWaiting()) {
         _loadUIResourcesWaiter.Called(LoadMapTrayButtons);
      }
   }


   /// <summary>
   /// The enter button goes passive when the node's step is past its map's current node step. With
   /// current step 4, selecting step 5 makes it passive.
   /// </summary>
   private void PopulateSelectedNodeDetails(IQuestMapNodeDO selectedNode) {
     
      Elements.SetMapNodeDetails(_domain.PVEStatus.CurrentMap, selectedNode);
      Elements.SetMapNodeRewards(selectedNode.Rewards);

      if (selectedNode.Step > _domain.PVEStatus.GetMapById(selectedNode.MapId).CurrentNodeStep) {
         //Is locked
         Elements.BMGoButton.passive = true;
      } else {
         Elements.BMGoButton.passive = false;
      }
   }

   /// <summary>
   /// The map step comes from the button's userData. The new-map sound plays only when the map
   /// actually changes.
   /// </summary>
   private void MapSelectButtonHit(iGUIElement element) {
      int mapSelected = (int) element.userData;

      if (_domain.PVEStatus.CurrentMapStep != mapSelected) {
         _audioSystem.PlayNewMapSound();
      }
      
      ChangeMap(mapSelected);
      UpdateHorizontalScrollButtons();
   }

   private void ChangeMap(int mapStep, PanningDirection direction = PanningDirection.NONE, int selectedNodeStep = 0) {
      // ToggleMapsButton.passive serves as a busy flag: set here and cleared at the end of
      // FocusOnAndSelectNode, so taps arriving before the focus completes are dropped.
      if (Elements.ToggleMapsButton.passive) {
         // guard against dual taps
         return;
      }

      Elements.ToggleMapsButton.passive = true;

      // LEFT selects node 1. Otherwise an explicit step is used, or else one past the highest
      // unlocked step, floored at 1: a highest unlocked step of 3 selects 4.
      MapStatusDO map = _domain.PVEStatus.MapStatuses[mapStep - 1];
      switch (direction) {
         case PanningDirection.LEFT:
            // Select first node
            map.SelectedStep = 1;
            break;
         default:
            if (selectedNodeStep != 0) {
               map.SelectedStep = selectedNodeStep;
            } else {
               map.SelectedStep = Mathf.Max(map.HighestUnlockedNodeStep + 1, 1);
            }
            break;
      }

      // Hides both edge indicators until the helper reports an edge on the new view.
      Elements.PreviousMapIndicatorContainer.setOpacity(0);
      Elements.NextMapIndicatorContainer.setOpacity(0);
      Elements.PreviousMapIndicatorFadeDirection = FadeDirection.NONE;
      Elements.NextMapIndicatorFadeDirection = FadeDirection.NONE;

      // A different map is unloaded and rebuilt asynchronously, and focus then happens through
      // MapCreatedHandler and OnPvEMapLoaded. The same map is simply refocused. Either way, the
      // tray's current visibility is reapplied.
      if (map.Step != _domain.PVEStatus.CurrentMapStep) {
        UnloadCurrentMap();
              
        _domain.PVEStatus.CurrentMapStep = mapStep;
        _mapFactory.CreateMap(_domain.PVEStatus.CurrentMap.MapDefinition, mapNodes => {
            MapCreatedHandler(mapNodes);

            SetMapsTrayVisible(Elements.MapsContainer.enabled);
        });
      } else {
        FocusOnAndSelectNode(_domain.PVEStatus.CurrentMap, _currentMapController);
        SetMapsTrayVisible(Elements.MapsContainer.enabled);
      }
      // The slider resets immediately, even though a new map may still be loading.
      Elements.MapSelect_HorizontalSlider.value = 0;
   }

   /// <summary>
   /// Releases the factory map and clears both references; nothing may use them until
   /// MapCreatedHandler sets them again.
   /// </summary>
   private void UnloadCurrentMap() {
      _mapFactory.Release();
      _currentMapCamera = null;
      _currentMapController = null;
   }
    /// <summary>
    /// Shows the whole map. The boss node plays its lock animation, the camera jumps to the boss
    /// node's depth, and it tweens back to the first node over 2 seconds after a 1.5-second delay.
    /// The boss index is read from the current map rather than from mapStatus. Swipes stay locked
    /// until the camera settles.
    /// </summary>
    public void MapAutoScrollAnimation(MapStatusDO mapStatus, MapNodes mapNodes) {
     
        if (mapStatus.NodeCount == 0) {
            // There are no nodes to animate between.
            return;
        }
        
        if (mapNodes == null) {
            return;
        }
        
        _swipeInputLocked = true;
        iTweeniGUI.Stop(Camera.main.gameObject);

        GameObject first = mapNodes.Nodes[0]; // first node on the map
        GameObject last = mapNodes.Nodes[_domain.PVEStatus.CurrentMap.BossNodeIndex]; // the last node on the map

        PVENodeController lastNode = last.GetComponentInChildren<PVENodeController>();
        lastNode.BossLockAnimation(0.5f);

        PanBetweenNodesAnimation(first, last, 2.0f, 1.5f);
    }

    /// <summary>
    /// Stops the progression animation on every node object that has a PVENodeController.
    /// </summary>
    private void StopNodeProgressionAnimation(MapNodes mapNodes) {
      foreach (GameObject nodeTemplate in mapNodes.Nodes) {
         PVENodeController node = nodeTemplate.GetComponentInChildren<PVENodeController>();
            if (node != null) {
                node.StopProgressionAnimation(_nodeUnlockVFX);
            }
        }
    }

    private IEnumerator StartNodeProgressionAnimationHelper(MapStatusDO mapStatus, MapNodes mapNodes) {
        // Waits a frame at a time while the screen is disabled or a busy overlay shows, and ends
        // early once this view no longer exists. The animation starts only if the screen is
        // enabled at the end.
        while (!Enabled || BusyOverlay.IsAnyWaitMessageShowing()) {
            // give base screen a chance to show, then interrupt self if it becomes disabled (e.g. the user hit a button or something)
            if (UIC.GetView<BattleMapScreenView>() != null) {
                yield return null;
            } else {
                yield break;
            }
        }

        if (Enabled) {
            StartNodeProgressionAnimation(mapStatus, mapNodes);
        }
    }

    private void StartNodeProgressionAnimation(MapStatusDO mapStatus, MapNodes mapNodes) {

        // Use this function only for the instance it is highlighting the **next** node - it will **only** work that way.

        if (mapStatus == null) {
            this.LogError("Provided mapStatus appears to be null");
            return;
        }

        if (mapNodes == null) {
            this.LogError("Provided mapNodes appears to be null");
            return;
        }

        if (mapNodes.Nodes == null) {
            this.LogError("Provided mapNodes.Nodes appears to be null");
            return;
        }

        if (Camera.main == null) {
            this.LogError("There doesn't appear to be a main camera!");
            return;
        }

        // SelectedStep 3 gives current index 2 and completed index 1. SelectedStep 1 gives
        // completed index -1, which is logged and skipped.
        int currentNodeIndex = mapStatus.SelectedStep - 1; // current node to highlight to is where the player is
        int completedNodeIndex = currentNodeIndex - 1; // current node's highlight is where we lock at
        if (completedNodeIndex < 0 || completedNodeIndex >= mapNodes.Nodes.Count) {
            this.LogError("Error - invalid completedNodeIndex " + completedNodeIndex + " for completion animation");
            return;
        }

        if (currentNodeIndex < 0 || currentNodeIndex >= mapNodes.Nodes.Count) {
            this.LogError("Error - invalid currentNodeIndex " + currentNodeIndex + " for completion animation");
            return;
        }

        PVENodeController currentNode = mapNodes.Nodes[currentNodeIndex].GetComponentInChildren<PVENodeController>();
        PVENodeController lastNode = mapNodes.Nodes[completedNodeIndex].GetComponentInChildren<PVENodeController>();

        if (currentNode == null || lastNode == null) {
            this.LogError("Error - invalid node for completion animation");
            return;
        }

        // The completed node animates at once. The current node follows after 2 seconds, unless
        // the completed node is mastered. The camera then pans from the completed node to the
        // current one over 1 second after a 1-second delay.
        lastNode.DoProgressionAnimation(0f, _nodeUnlockVFX);
        if(!lastNode.IsMastered) {
            currentNode.DoProgressionAnimation(2f, _nodeUnlockVFX);
        }
        
        _swipeInputLocked = true;
        iTweeniGUI.Stop(Camera.main.gameObject);

        GameObject first = mapNodes.Nodes[currentNodeIndex]; // current node on the map that we are animating to
        GameObject last = mapNodes.Nodes[completedNodeIndex]; // the last node on the map that was completed

        PanBetweenNodesAnimation(first, last, 1.0f, 1.0f);
    }

    /// <summary>
    /// Only z changes; x and y stay those of the map camera. The camera jumps to lastNode's depth
    /// and tweens to firstNode's depth. The challenge popup is scheduled when the selection is past
    /// the boss, the boss has exactly one win and no FTUE script is running; for time 1 and delay 1
    /// it appears after 3 seconds.
    /// </summary>
    private void PanBetweenNodesAnimation(GameObject firstNode, GameObject lastNode, float time, float delay = 0f) {
        Vector3 firstNodePosition = firstNode.transform.position;
        Vector3 lastNodePosition = lastNode.transform.position;
        Vector3 finalPosition = _currentMapCamera.transform.position;

        finalPosition.z = lastNodePosition.z;
        Camera.main.transform.position = finalPosition; // move camera there

        finalPosition.z = firstNodePosition.z;
        Hashtable mapTweenArgs = new Hashtable();

        mapTweenArgs.Add("position", finalPosition); //where the camera goes
        mapTweenArgs.Add("time", time); //how long the camera travel takes in seconds
        mapTweenArgs.Add("easetype", "easeInOutQuad");
        mapTweenArgs.Add("delay", delay);

        iTweeniGUI.MoveTo(Camera.main.gameObject, mapTweenArgs);

        if (_domain.PVEStatus.CurrentMap.SelectedStep > _domain.PVEStatus.CurrentMap.BossNode.Step && _domain.PVEStatus.CurrentMap.BossNode.Wins == 1 && !_ftueManager.IsFtueScriptInPlay()) {
            this._coroutineCreator.DelayAction(DelayedShowChallengePopup, time + delay + CHALLENGEPOPUP_ADDITIONAL_SHOW_DELAY);
        }
    }

    /// <summary>
    /// Skipped if the screen was disabled while waiting.
    /// </summary>
    private void DelayedShowChallengePopup() {
        if (Enabled) {
            UIC.ShowView<ChallengeNodeUnlockedPopupView>(TransitionInfo);
        }
    }

    /// <summary>
    /// The camera target keeps the map camera's x and y and takes the node's z. The helper stores
    /// it so the swipe lock can be released near it. The camera snaps or tweens over 4 seconds, and
    /// the ChangeMap busy flag is cleared at the end.
    /// </summary>
    private void FocusOnAndSelectNode(MapStatusDO mapStatus, MapNodes mapNodes, bool goImmediately = false) {
        GameObject selectedNode = mapNodes.Nodes[mapStatus.SelectedStep - 1];
        Vector3 finalPosition = _currentMapCamera.transform.position;
        finalPosition.z = selectedNode.transform.position.z;
        mapNodes.SelectNode(selectedNode);
        PopulateSelectedNodeDetails(mapStatus.SelectedNode);

        Elements.PreviousMapIndicatorFadeDirection = FadeDirection.DOWN;
        Elements.NextMapIndicatorFadeDirection = FadeDirection.DOWN;

        _inputHelper.SetFinalCameraPosition(finalPosition);

        iTweeniGUI.Stop(Camera.main.gameObject);

        if (goImmediately) {
            Camera.main.transform.position = finalPosition;
        } else {
            iTweeniGUI.MoveTo(Camera.main.gameObject, finalPosition, 4);
        }
        
        Elements.ToggleMapsButton.passive = false;
    }

    /// <summary>
    /// Node taps go to the input helper, which decides whether to call back into
    /// OnHandleNodeReleased.
    /// </summary>
    private void HandleNodePressed(NodeInputHandler node) {
      _inputHelper.OnNodeWasTapped(node);
    }

   /// <summary>
   /// nodeIndex is 0-based, so node step = nodeIndex + 1. Nothing happens when that node on that
   /// map is already selected.
   /// </summary>
   public void SetActiveNode(string mapID, int nodeIndex) {
      this.Log("SetActiveNode " + mapID + " " + nodeIndex);
      if (_domain.PVEStatus.CurrentMap.Id.Equals(mapID) && _domain.PVEStatus.CurrentMap.SelectedStep == (nodeIndex + 1)) {
         return;
      }

      MapStatusDO mapStatus = _domain.PVEStatus.GetMapById(mapID);
      ChangeMap(mapStatus.Step, PanningDirection.NONE, nodeIndex + 1);
      UpdateHorizontalScrollButtons();
   }

   /// <summary>
   /// Focuses on the selected step, or on the current node step when the selection is invalid. Each
   /// node's visuals and data are set, and grind nodes are hidden until unlocked. The camera then
   /// snaps, the about content refreshes, the helper is told of the map change and the waiter is
   /// signalled.
   /// </summary>
   private void OnPvEMapLoaded() {
      int currentStep;
      if (_domain.PVEStatus.CurrentMap.SelectedNode == null) {
         currentStep = _domain.PVEStatus.CurrentMap.CurrentNodeStep;
      } else {
         currentStep = _domain.PVEStatus.CurrentMap.SelectedStep;
      }

      if (_domain.PVEStatus.CurrentMap != null) {
         _currentMapController.SelectNode(_currentMapController.Nodes[currentStep - 1]);
         for (int i = 0; i < _domain.PVEStatus.CurrentMap.NodeCount; i++) {
            PVENodeController node = _currentMapController.Nodes[i].GetComponentsInChildren<PVENodeController>(true)[0];
            node.SetState(_domain.PVEStatus.CurrentMap.GetNodeAtIndex(i));
            _currentMapController.Nodes[i].GetComponent<NodeInputHandler>().Domain = _domain.PVEStatus.CurrentMap.GetNodeAtIndex(i);
            if(node.IsGrind) {
                _currentMapController.Nodes[i].SetActive(node.IsUnlocked);
            }
         }
      } else {
         this.LogError("No map status DO found for map " + _currentMapController.MapId);
      }

      FocusOnAndSelectNode(_domain.PVEStatus.CurrentMap, _currentMapController, true);

      UpdateMessageOverlay();

      _inputHelper.OnMapChanged();

      if (_loadUIResourcesWaiter.IsWaiting()) {
         _loadUIResourcesWaiter.Called(OnPvEMapLoaded);
      }
   }

   private void OnMapsTrayButtonClicked(iGUIElement caller = null) {
      _audioSystem.PlayUnitDetailsSound();
      // Camera tweens are stopped only when swipes are unlocked, so a locked scripted pan keeps
      // running.
      if (!_swipeInputLocked) {
         iTweeniGUI.Stop(Camera.main.gameObject);
      }
        
      UpdateHorizontalScrollButtons();
      SetMapsTrayVisible(!Elements.MapsContainer.enabled);
   }

   /// <summary>
   /// Opening the tray hides the enter button, node details and rewards, fills the call-to-action
   /// from tray textures and localized strings, highlights the current map's button and scrolls to
   /// it if its center is off-view. Both need the tray resources and an entry for the current map
   /// Id. The map node is deselected while the tray is open and reselected when it closes.
   /// </summary>
   private void SetMapsTrayVisible(bool trayOpened) {
      Elements.BMGoButton.setEnabled(trayOpened == false);

      Elements.MapNodeDetails.ToggleDisplay(trayOpened == false);
      Elements.MapNodeRewards.ToggleDisplay(trayOpened == false);

      Elements.MapsContainer.setEnabled(trayOpened);

      string currentMapId = _domain.PVEStatus.CurrentMap.Id;

      if (trayOpened) {
         Elements.CallToActionIcon.image = (Texture2D) _mapTrayResources.GetFirst(MAP_BUTTON_TEXTURE_PREFIX + currentMapId).Get();
         Elements.CallToActionTitleLabel.label.text = _localizationManager.Localize(currentMapId + HEADER_LOC_STRING_SUFFIX);
         Elements.CallToActionTextLabel.label.text = _localizationManager.Localize(currentMapId + CTA_LOC_STRING_SUFFIX);
         
         foreach (MapButtonSmartElements item in _mapTrayButtons.Values) {
            item.Selected = false;
         }
         MapButtonSmartElements mapButton = _mapTrayButtons[currentMapId];
         mapButton.Selected = true;

         Rect mapButtonRect = mapButton.MapButton.getAbsoluteRect();

         Vector2 mapButtonCenter = mapButtonRect.center;
         if (!Elements.MapSelectListBox.getAbsoluteRect().Contains(mapButtonCenter)) {
            Elements.MapSelectListBox.scrollTo(new Vector2(mapButton.MapButton.rect.x, mapButton.MapButton.rect.y));
         }
      }
        
      Elements.CallToActionTextContainer.setEnabled(trayOpened);
      _currentMapController.SelectNode(trayOpened ? null : _currentMapController.Nodes[_domain.PVEStatus.CurrentMap.SelectedStep - 1]);
   }

   /// <summary>
   /// Sets both flags so UIC_Update releases the swipe lock once the about tabs close and no popup
   /// is visible.
   /// </summary>
   private void OnInfo(iGUIElement caller = null) {
      _audioSystem.PlayUIHelpSound();
      UpdateMessageOverlay();
      _ftueManager.ShowPveAbout();
      _swipeInputLocked = true;
      _wasShowingInfoScreen = true;
   }
   
   // This method will be called every time ftue is ready to pulse a new element
   public override void HighlightElementForFtue(FtueHighlightedElements elementType, float toOpacity, float duration) {
      // Enter button: the scrim fades from 0 over duration, or is set at once when duration is not
      // positive, and the bottom buttons are layered above it. Energy bar: the scrim always
      // re-fades and the energy glow pulses. Mastery bar: only its glow pulses.
      if (elementType == FtueHighlightedElements.PveMapScreen_EnterButton) {
         if (!Elements.BMGSFtueScrim.enabled) {
            Elements.BMGSFtueScrim.enabled = true;

            if (duration > 0) {
               Elements.BMGSFtueScrim.setOpacity(0);
               Elements.BMGSFtueScrim.fadeTo(toOpacity, 0, duration);
            } else {
               Elements.BMGSFtueScrim.setOpacity(toOpacity);
            }
         }
         Elements.BottomButtonsContainer.layer = Elements.BMGSFtueScrim.layer + 1;
         // refresh the main container, otherwise the button border gets cropped
         Elements.MainContainer.refreshRect();

         GlobalUi.Instance.Top.FadeForFtue(true, duration, toOpacity);
      } else if (elementType == FtueHighlightedElements.PveMapScreen_EnergyBar) {
         Elements.BMGSFtueScrim.enabled = true;
         Elements.BMGSFtueScrim.setOpacity(0);
         Elements.BMGSFtueScrim.fadeTo(toOpacity, 0, duration);

         iGUIImage energyGlow = GlobalUi.Instance.Top.GetEnergyFtueGlow();
         energyGlow.enabled = true;
         UIUtils.PulseElement(energyGlow, 0.25f, toOpacity, 0.75f);
      } else if (elementType == FtueHighlightedElements.PveMapScreen_MasteryBar) {
         Elements.MapNodeDetails.ProgressFtueGlow.enabled = true;
         UIUtils.PulseElement(Elements.MapNodeDetails.ProgressFtueGlow, 0.25f, toOpacity, 0.75f);
      }
   }

   // This method will reset all things highlighted for ftue
   public override void ResetElementHighlightForFtue(FtueHighlightedElements elementType) {
      // The scrim and top-bar fade are reset for every type; the extra reset depends on which
      // element was highlighted.
      Elements.BMGSFtueScrim.enabled = false;
      GlobalUi.Instance.Top.FadeForFtue(false);

      if (elementType == FtueHighlightedElements.PveMapScreen_EnterButton) {
         Elements.BottomButtonsContainer.layer = 0;
      } else if (elementType == FtueHighlightedElements.PveMapScreen_EnergyBar) {
         GlobalUi.Instance.Top.GetEnergyFtueGlow().enabled = false;
      } else if (elementType == FtueHighlightedElements.PveMapScreen_MasteryBar) {
         Elements.MapNodeDetails.ProgressFtueGlow.enabled = false;
      }
   }

   public override MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType) {
      // Maps each supported FTUE target to its UI element; any other type gets null.
      if (elementType == FtueHighlightedElements.PveMapScreen_EnterButton) {
         return Elements.BMGoButton;
      } else if (elementType == FtueHighlightedElements.PveMapScreen_HomeButton) {
         return GlobalUi.Instance.Top.Elements.HomeButton;
      } else if (elementType == FtueHighlightedElements.PveMapScreen_EnergyBar) {
         return GlobalUi.Instance.Top.Elements.EnergyFrame;
      } else if (elementType == FtueHighlightedElements.PveMapScreen_MasteryBar) {
         return Elements.MapNodeDetails.NodeCompletionProgressLabel;
      }

      return null;
   }

   public override bool TriggerButtonEvent(FtueHighlightedElements elementType) {
      // Only the enter and home targets perform an action, yet true is returned for every type.
      if (elementType == FtueHighlightedElements.PveMapScreen_EnterButton) {
         OnPVEBattleClicked(Elements.BMGoButton);
      } else if (elementType == FtueHighlightedElements.PveMapScreen_HomeButton) {
         GlobalUi.Instance.Top.DefaultHomeAction();
      }

      return true;
   }

   public override bool IsTooltipShouldBeShown() {
      // Tooltips are hidden while the FTUE overrides input.
      if (FTUEManager.Instance.IsFtueOverridingInput()) {
          return false;
      }

      return base.IsTooltipShouldBeShown();
   }
}
