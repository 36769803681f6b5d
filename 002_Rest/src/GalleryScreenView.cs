/*
 * Screen view that shows one unit model per promotion group. The user cycles through groups with
 * next/previous and picks a promotion tier with four tier buttons. The group list and starting
 * group come from the transition data in UIC_LoadState. UIC_Show then selects tier 0, which loads
 * the model, and it hides the next/previous controls when there is only one group. Each load
 * disposes the previous UnitResource, shows a busy overlay until the model is ready, then picks a
 * camera preset from the unit's size. The shared hero nav bar sends its buttons to other screen
 * states and is hidden whenever this view is occluded or destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GalleryScreenView : ScreenView
{
	public const string PROMOTION_GROUPS_KEY = "PROMOTION_GROUPS_KEY";
	public const string SELECTED_PROMOTION_GROUP_KEY = "SELECTED_PROMOTION_GROUP_KEY";

	public const string GALLERY_UNIT_MARKER_NAME = "GalleryUnitMarker";
	const string GALLERY_CAMERA_KEY = "GalleryScreenView";
	const string GALLERY_CAMERA_TALL_KEY = "GalleryScreenView_Tall";
	const string GALLERY_CAMERA_GIANT_KEY = "GalleryScreenView_Giant";
	const string HEROES_SCREENS_NAV_SMART = "ui.HeroesScreensNavSmart";
	
	/// <summary>
	/// The currently loaded unit model; disposed before each new load and on destroy.
	/// </summary>
	UnitResource _displayedUnit;
	/// <summary>
	/// Group ids the view cycles through, in order; the selected group is located in this list by
	/// value.
	/// </summary>
	List<int> _promotionGroups;
	private int _selectedPromotionGroup;
	/// <summary>
	/// Set to -1 on load so the first SelectPromotionLevel(0) always differs and triggers ShowUnit.
	/// </summary>
	int _selectedPromotionLevel;
	
	ResourceCollection _smartObjects;

	protected HeroesScreensNavSmartElements _navBar = null; 

	GalleryScreenElements Elements { get { return (GalleryScreenElements)_elements; } }

	private void PrepareNavBar()
	{
		// The nav bar belongs to the global top UI and is shared, so this view only configures and
		// shows it and never destroys it.
		_navBar = GlobalUi.Instance.Top.GetNavBar();
		_navBar.SetGalleryScreenActive();
		// Each handler is wrapped by AsyncBlockAction with a busy-overlay mode; the gallery button
		// uses a disabled overlay because it opens a popup instead of changing state.
		_navBar.FortifyButtonClickedCallback = AsyncBlockAction(OnFortify, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.ConsumeButtonClickedCallback = AsyncBlockAction(OnConsumeSelect, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.RunesButtonClickedCallback = AsyncBlockAction(OnRunes, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.SquadButtonClickedCallback = AsyncBlockAction(OnSquadFormation, BusyOverlay.BusyOverlayMode.rotatingTips, 0f);
		_navBar.GalleryButtonClickedCallback = AsyncBlockAction(OnGallery, BusyOverlay.BusyOverlayMode.disabled);  
		_navBar.InteractionEnabled = true;
	}

	#region ScreenView implementation

	public override bool UIC_Initialize (UIC_Callback callback)
	{
		SetPrefab("GalleryScreenV");
		
		PrepareNavBar();

		return base.UIC_Initialize (callback);
	}
	
	public override bool UIC_Destroy (UIC_Callback callback)
	{
		// The nav bar is hidden before the reference is dropped, because the bar outlives this
		// view.
		_navBar.ShowHeroScreenNavBar(false);
		
		if (_displayedUnit != null)
		{
			_displayedUnit.Dispose();
			_displayedUnit = null;
		}
		
		if ( _smartObjects != null )
		{
			_smartObjects.ReleaseAll();
			_smartObjects = null;
		}

		_navBar = null; 
		
		// The tier handlers were added with +=, so they are removed here to avoid duplicate calls
		// if the same element objects are used again.
		Elements.GalleryScreen_Tier1Button.clickUpCallback -= OnTier1Button;
		Elements.GalleryScreen_Tier2Button.clickUpCallback -= OnTier2Button;
		Elements.GalleryScreen_Tier3Button.clickUpCallback -= OnTier3Button;
		Elements.GalleryScreen_Tier4Button.clickUpCallback -= OnTier4Button;
		
		return base.UIC_Destroy(callback);
	}
	
	public override bool UIC_LoadState (UIC_Callback callback)
	{
		// Both keys must be in TransitionInfo with these types, or the casts throw.
		_promotionGroups = (List<int>)TransitionInfo[PROMOTION_GROUPS_KEY];
		_selectedPromotionGroup = (int)TransitionInfo[SELECTED_PROMOTION_GROUP_KEY];
		_selectedPromotionLevel = -1;
		
		return base.UIC_LoadState(callback);
	}
	
	public override void UIC_OnReadyToShow ()
	{
		base.UIC_OnReadyToShow ();
		
		// Next/previous are assigned with =, which replaces any earlier handler, so they need no
		// removal on destroy.
		Elements.GalleryScreen_NextButton.clickUpCallback = OnNextButton;
		Elements.GalleryScreen_PreviousButton.clickUpCallback = OnPreviousButton;
		
		Elements.GalleryScreen_Tier1Button.clickUpCallback += OnTier1Button;
		Elements.GalleryScreen_Tier2Button.clickUpCallback += OnTier2Button;
		Elements.GalleryScreen_Tier3Button.clickUpCallback += OnTier3Button;
		Elements.GalleryScreen_Tier4Button.clickUpCallback += OnTier4Button;
	}
	
	void SaveAndGotoState<TState>(Hashtable transitionData=null, BusyOverlay.BusyOverlayMode busyOverlayMode=BusyOverlay.BusyOverlayMode.existing) where TState : State, new()
	{
		// A null argument is replaced by an empty Hashtable before GotoState.
		Hashtable resultData = transitionData != null ? transitionData : new Hashtable();
		
		GotoState<TState>(resultData, busyOverlayMode);
	}
	
	void GotoState<TState>(Hashtable transitionData=null, BusyOverlay.BusyOverlayMode busyOverlayMode=BusyOverlay.BusyOverlayMode.existing) where TState : State, new()
	{
		if (transitionData == null)
		{
			transitionData = new Hashtable();
		}

		StateController.Instance.EnterState<TState>(transitionData, busyOverlayMode);
	}
	
	void OnConsumeSelect()
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		SaveAndGotoState<ConsumeSelectState>(null, BusyOverlay.BusyOverlayMode.existing);
	}
	
	void OnFortify()
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		SaveAndGotoState<FortifyScreenState>(null, BusyOverlay.BusyOverlayMode.existing);
	}
	
	void OnSquadFormation()
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
	    SaveAndGotoState<EditFormationScreenState>(null, BusyOverlay.BusyOverlayMode.existing);
	}
	
	void OnRunes()
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		SaveAndGotoState< RunesScreenState >(null, BusyOverlay.BusyOverlayMode.existing);
	}
	
	void OnGallery()
	{
		AudioPoolSystem.Instance.PlayUIBigButtonClick();
		// The popup's completion callback restores input.
		UIC_Callback unBlock = (IView view, bool result) =>
		{
			UnblockInput ();
		};

		UIC.ShowView<GalleryPopupView>(null, true, unBlock, BusyOverlay.BusyOverlayMode.darkenedScreen );
	}
	
	public override bool UIC_Show (UIC_Callback callback)
	{
		//If there is only one group to show don't enable the next and previous buttons
		bool hideNextAndPrev = _promotionGroups == null || _promotionGroups.Count == 1;

		Elements.GalleryScreen_NextButton.enabled = !hideNextAndPrev;
		Elements.GalleryScreen_PreviousButton.enabled = !hideNextAndPrev;
		// The view starts on tier 0; because the stored level was reset to -1 on load, this call
		// always loads a model.
		SelectPromotionLevel(0);
		
		//we want to show our bar for the user all of the time on this screen.  
		_navBar.ShowGalleryBadge(_domain.UnitDefinitions.GetNumberOfNewUnitsToShowOnBadgeString());
		_navBar.ShowHeroScreenNavBar(true);
		return base.UIC_Show(callback);
	}

	public override void UIC_OnOccluded (IView occludedBy)
	{
		base.UIC_OnOccluded(occludedBy);
		
		_navBar.ShowHeroScreenNavBar(false);

		// While covered, swipe rotation is turned off so input meant for the covering view does
		// not turn the model.
		if (_displayedUnit != null && _displayedUnit.IsLoaded() == true)
		{
			_displayedUnit.UnitActionController.interactionHandler.SwipeRotationEnabled = false;
		}
	}

	public override void UIC_OnRevealed ()
	{
		base.UIC_OnRevealed();
		
		if (_displayedUnit != null && _displayedUnit.IsLoaded() == true)
		{
			_displayedUnit.UnitActionController.interactionHandler.SwipeRotationEnabled = true;
		}
		// The nav bar comes back only when this view is the top-most fully visible interactable
		// view, not when some other view is still above it.
		if(this == UIController.Instance.TopMostView(ViewType.Any, onlyFullyVisible:true, onlyIfInteractable:true, checkCustomContainers:false))
		{
			_navBar.ShowHeroScreenNavBar(true);
			_navBar.ShowGalleryBadge(_domain.UnitDefinitions.GetNumberOfNewUnitsToShowOnBadgeString());
		}
	}

	public override bool OnBackPressed ()
	{
		// True while no unit is displayed or its model is still loading.
		return _displayedUnit == null || _displayedUnit.IsLoaded() == false;
	}

	#endregion

	void OnNextButton(iGUI.iGUIElement element)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		// Wraps around: with groups [5, 8, 12] and 12 selected, index 2 becomes 3, which resets to
		// 0, selecting 5. A group not in the list gives IndexOf -1, so next selects the first
		// group.
		int currentIndex = _promotionGroups.IndexOf(_selectedPromotionGroup);
		currentIndex++;
		currentIndex = currentIndex >= _promotionGroups.Count ? 0 : currentIndex;
		_selectedPromotionGroup = _promotionGroups[currentIndex];
		ShowUnit();
	}
	
	void OnPreviousButton(iGUI.iGUIElement element)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		// Wraps backward: with [5, 8, 12] and 5 selected, index 0 becomes -1, which resets to 2,
		// selecting 12. A group not in the list gives -2 here, which also selects the last group.
		int currentIndex = _promotionGroups.IndexOf(_selectedPromotionGroup);
		currentIndex--;
		currentIndex = currentIndex < 0 ? _promotionGroups.Count - 1 : currentIndex;
		_selectedPromotionGroup = _promotionGroups[currentIndex];
		ShowUnit();
	}
	
	void OnGalleryPopupButton(iGUI.iGUIElement element)
	{
		// Acts only once the model has loaded, and turns off swipe rotation while the popup covers
		// it.
		if (_displayedUnit != null && _displayedUnit.IsLoaded() == true)
		{
			AudioPoolSystem.Instance.PlayUIBigButtonClick();
			UIC.ShowView<GalleryPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.disabled);
			_displayedUnit.UnitActionController.interactionHandler.SwipeRotationEnabled = false;
		}
	}

	void OnStoreButton(iGUI.iGUIElement element)
	{
		if (_displayedUnit != null && _displayedUnit.IsLoaded() == true)
		{
			AudioPoolSystem.Instance.PlayUIBigButtonClick();
			UIC.ShowView<StoreTabsPopupView>(null, true, null, BusyOverlay.BusyOverlayMode.disabled);
			_displayedUnit.UnitActionController.interactionHandler.SwipeRotationEnabled = false;
		}
	}
	
	void OnTier1Button(iGUI.iGUIElement element)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		SelectPromotionLevel(0);
	}
	
	void OnTier2Button(iGUI.iGUIElement element)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		SelectPromotionLevel(1);
	}
	
	void OnTier3Button(iGUI.iGUIElement element)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		SelectPromotionLevel(2);
	}
	
	void OnTier4Button(iGUI.iGUIElement element)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		SelectPromotionLevel(3);
	}
	
	void SelectPromotionLevel(int promotionLevel)
	{
		// The tier highlight is always updated, but the model reloads only when the tier actually
		// changes.
		Elements.SelectPromotionLevel(promotionLevel);
		if (promotionLevel != _selectedPromotionLevel)
		{
			_selectedPromotionLevel = promotionLevel;
			ShowUnit();
		}
	}
	
	void ShowUnit()
	{
		List<UnitDefinitionDO> unitsInGroup = _domain.UnitDefinitions.GetUnitsForPromotionGroup(_selectedPromotionGroup, filterObtainable:true);
		// When the group has only one obtainable unit, that unit is shown whatever tier is
		// selected; otherwise the unit for the selected tier is looked up.
		bool showFixedDisplayIfPromotable = unitsInGroup.Count == 1;
		UnitDefinitionDO unitToShow = (showFixedDisplayIfPromotable ? unitsInGroup[0] : _domain.UnitDefinitions.GetUnitAtPromotionLevelForPromotionGroup(_selectedPromotionGroup, _selectedPromotionLevel));
		
		// Viewing a unit clears the new, fought and defeated flags on every obtainable unit in its
		// promotion group.
		foreach(UnitDefinitionDO unitDefinition in _domain.UnitDefinitions.GetUnitsForPromotionGroup(unitToShow.PromoteGroup, filterObtainable:true))
		{
			unitDefinition.NewlyOwned = false;
			unitDefinition.NewlyFought = false;
			unitDefinition.NewlyDefeated = false;
		}

		if (_displayedUnit != null)
		{
			_displayedUnit.Dispose();
		}

		Elements.ShowMaxUnit(unitToShow);
		
		// The model is placed at the scene object found by this name.
		GameObject marker = GameObject.Find(GALLERY_UNIT_MARKER_NAME);
		
		BusyOverlay bo = new BusyOverlay();
		// The overlay is hidden only in the load callback, so it stays up until the model is
		// ready.
		bo.Show(BusyOverlay.BusyOverlayMode.disabled);

		_displayedUnit = new UnitResource(unitToShow, marker, delegate(UnitResource resource) 
		                                      {
			                                  		bo.Hide();

			                                  		resource.UnitActionController.interactionHandler.SetTogglePressCallback();
			                                  		
													resource.UnitActionController.interactionHandler.SwipeRotationEnabled = true;
			
													// Units the player does not own are shown with the
													// shadow material.
													if (unitToShow.Owned == false)
													{			
													    resource.UseAlternateMaterial(Elements.ShadowUnitMaterial);
													}
			                                  		
													// Camera choice: the Giant flag wins first, then the
													// top of the skinned mesh bounds above 3 picks the
													// tall preset (3.5 gives tall, exactly 3 gives the
													// default).
													float height = resource.UnitGO.GetComponentInChildren<SkinnedMeshRenderer>().bounds.max.y;
													if (unitToShow.Giant)
													{
													    CameraTransitionManager.Instance.BeginTransition(GALLERY_CAMERA_GIANT_KEY, Camera.main, null, null);
													}
													else if (height > 3)
													{
														CameraTransitionManager.Instance.BeginTransition(GALLERY_CAMERA_TALL_KEY, Camera.main, null, null);
													}
													else
													{
														CameraTransitionManager.Instance.BeginTransition(GALLERY_CAMERA_KEY, Camera.main, null, null);
													}

		                                      }
		                                  );


	}
}
