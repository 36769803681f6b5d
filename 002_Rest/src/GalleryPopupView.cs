/*
 * Browses unit promotion groups in a gallery popup, chosen by a category (all, group, rarity,
 * faction, specialty), a subcategory within it, and an owned/fought/defeated toggle filter.
 * UIC_Initialize snapshots the domain's group and specialty names, and UIC_OnReadyToShow wires the
 * buttons. UIC_Show applies the transition info (reset or preselection), clears the filter and
 * restores the slide panel one frame later. Every selection change goes through UpdateUnitPages,
 * which defers a rebuild by one frame. The rebuild fetches promotion group ids from the domain,
 * sorts them with PromotionGroupComparator and hands them to the elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using iGUI;

public class GalleryPopupView : PopupView
{
	/// <summary>
	/// Transition info key; when present and true, UIC_Show resets the category and subcategory
	/// selections and forces the slide panel back to page 0.
	/// </summary>
	public const string RESET_KEY = "RESET_KEY";
	/// <summary>
	/// Transition info key holding an int compared against GAME_CHANGER_TYPE_FACTION or
	/// GAME_CHANGER_TYPE_GROUP; GAME_CHANGER_VALUE holds a string array whose first element picks
	/// the faction or group.
	/// </summary>
	public const string GAME_CHANGER_TYPE = "GAME_CHANGER_TYPE";
	public const string GAME_CHANGER_VALUE = "GAME_CHANGER_VALUE";

	private const string GALLERY_PAGE_STRING = "GALLERY_PAGE";

	/// <summary>
	/// Only these two values of GAME_CHANGER_TYPE change the selection; any other value leaves it
	/// as it was.
	/// </summary>
	private const int GAME_CHANGER_TYPE_FACTION = 0;
	private const int GAME_CHANGER_TYPE_GROUP = 7;

	/// <summary>
	/// Selection state survives between shows unless RESET_KEY clears it; each subcategory field is
	/// read only while its own category is current.
	/// </summary>
	private GalleryCategory _currentCategory = GalleryCategory.ALL;
	private RarityEnum _currentRarity = RarityEnum.Common;
	private UnitFaction _currentFaction = UnitFaction.BLACK;
	private string _currentGroup;
	private string _currentSpecialty;
	private GalleryFilter _currentFilter = GalleryFilter.None;

	/// <summary>
	/// Slide panel page saved in UIC_Hide and restored on the next show, unless that show forces
	/// page 0.
	/// </summary>
	private int _lastVisitActivePanel;

	/// <summary>
	/// Copies taken once in UIC_Initialize; subcategory cycling and the category order both depend
	/// on whether these are empty.
	/// </summary>
	private List<string> _cachedGroups;
	private List<string> _cachedSpecialties;
	/// <summary>
	/// Stays false until the delayed step in UIC_Show runs; UpdateUnitPagesHelper and OnBackPressed
	/// check it.
	/// </summary>
	private bool _readyToShow;

	private GalleryPopupElements Elements { get { return (GalleryPopupElements)_elements; } }

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("GalleryPopupV");

		Profile.StartProfile("GalleryPopupView::UIC_Initialize");
		_cachedGroups = new List<string>(_domain.UnitDefinitions.GetGroups());
		_cachedSpecialties = new List<string>(_domain.UnitDefinitions.GetSpecialties());
		Profile.EndProfile("GalleryPopupView::UIC_Initialize");

		// Defaults to the first entry, or an empty string when the list is empty.
		_currentGroup = _cachedGroups.Count <= 0 ? string.Empty : _cachedGroups[0];
		_currentSpecialty = _cachedSpecialties.Count <= 0 ? string.Empty : _cachedSpecialties[0];

		_readyToShow = false;

		return base.UIC_Initialize(callback);
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		return base.UIC_Destroy(callback);
	}

	public override bool UIC_LoadState(UIC_Callback callback)
	{
		// Opening the gallery clears its badge count.
		_domain.UnitDefinitions.GalleryBadgeCount = 0;

		return base.UIC_LoadState(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		// The three filter buttons use += so that UIC_Hide can detach them with -=; the other
		// callbacks are plain assignments and are simply overwritten each time this runs.
		Elements.GalleryPopup_CloseButton.clickUpCallback = OnClose;
		Elements.GalleryPopup_CategoryLeftButton.clickUpCallback = OnDecrementCategory;
		Elements.GalleryPopup_CategoryRightButton.clickUpCallback = OnIncrementCategory;
		Elements.GalleryPopup_SubcategoryLeftButton.clickUpCallback = OnDecrementSubcategory;
		Elements.GalleryPopup_SubcategoryRightButton.clickUpCallback = OnIncrementSubcategory;
		Elements.GalleryPopup_SummonedFilterButton.clickUpCallback += OnOwnedFilter;
		Elements.GalleryPopup_FoughtFilterButton.clickUpCallback += OnFoughtFilter;
		Elements.GalleryPopup_DefeatedFilterButton.clickUpCallback += OnDefeatedFilter;
		Elements.GalleryPopup_LeftScrollButton.clickUpCallback = OnLeftScrollButtonUp;
		Elements.GalleryPopup_RightScrollButton.clickUpCallback = OnRightScrollButtonUp;
		Elements.GalleryPopup_LeftScrollButton.clickDownCallback = OnScrollButtonDown;
		Elements.GalleryPopup_RightScrollButton.clickDownCallback = OnScrollButtonDown;
		// The mouse-out and enable actions cover a press that never ends in a click-up, since only
		// OnScrollButtonDown and the up handlers set the colour here.
		Elements.GalleryPopup_LeftScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onMouseOut");
		Elements.GalleryPopup_RightScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onMouseOut");
		Elements.GalleryPopup_LeftScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onEnable");
		Elements.GalleryPopup_RightScrollButton.addAction<SetElementToWhiteOnMouseOutAction>("onEnable");
		Elements.GalleryPopup_SlidePanel.enableHorizontalScrollingByWheel = true;
		Elements.GalleryPopup_SlidePanel.panelChangeCallback = OnGallerySlidePanelChange;

		Elements.SetPageString(_localizationManager.Localize(GALLERY_PAGE_STRING));
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		// Needs the key to be present and its value to be true; the value is cast straight to
		// bool.
		bool resetActivePanel = HasTransitionInfoItem(RESET_KEY) && (bool)GetTransitionInfoItem(RESET_KEY);

		if(resetActivePanel)
		{
			// Reset filters
			_currentCategory = GalleryCategory.ALL;
			_currentRarity = RarityEnum.Common;
			_currentFaction = UnitFaction.BLACK;
			_currentGroup = _cachedGroups.Count <= 0 ? string.Empty : _cachedGroups[0];
			_currentSpecialty = _cachedSpecialties.Count <= 0 ? string.Empty : _cachedSpecialties[0];

		}

		// Runs after the reset so a preselection overrides the defaults. For example, type 0 with
		// a non-empty value array parses its first string as a UnitFaction and switches to the
		// FACTION category.
		if (HasTransitionInfoItem(GAME_CHANGER_TYPE)
			&& HasTransitionInfoItem(GAME_CHANGER_VALUE)
			&& !string.IsNullOrEmpty(GetTransitionInfoItemString(GAME_CHANGER_VALUE)))
		{
			if ((int)GetTransitionInfoItem(GAME_CHANGER_TYPE) == GAME_CHANGER_TYPE_FACTION)
			{
				_currentFaction = EnumUtil.Parse<UnitFaction>(((string[]) GetTransitionInfoItem(GAME_CHANGER_VALUE))[0]);
				_currentCategory = GalleryCategory.FACTION;
			}
			else if ((int)GetTransitionInfoItem(GAME_CHANGER_TYPE) == GAME_CHANGER_TYPE_GROUP)
			{
				_currentGroup = ((string[]) GetTransitionInfoItem(GAME_CHANGER_VALUE))[0];
				_currentCategory = GalleryCategory.GROUP;
			}
		}

		// Worked out before ApplyFilter, because that call clears _currentFilter.
		// ApplyFilter(None) always ends at None: an active filter differs from None and is
		// replaced, and None equals None and so toggles to None.
		bool shouldForcePanelReset = resetActivePanel || (_currentFilter != GalleryFilter.None);
		ApplyFilter(GalleryFilter.None);

		// Queued after the rebuild that ApplyFilter scheduled. The caller's callback is invoked
		// here rather than passed to base, so it fires only once the panel is positioned.
		_coroutineCreator.DelayActionOneFrame(() =>
		{
			Elements.GalleryPopup_SlidePanel.setActivePanel(shouldForcePanelReset ? 0 : _lastVisitActivePanel);
			_readyToShow = true;
			if (callback != null)
			{
				callback(this, true);
			}
		});
		
		Elements.UpdateCountLabels();

		return base.UIC_Show(null);
	}

	public override bool UIC_Hide(UIC_Callback callback)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		// Recorded before the popup closes so the next show can return to this page.
		_lastVisitActivePanel = Elements.GalleryPopup_SlidePanel.activePanel;
		Elements.GalleryPopup_SummonedFilterButton.clickUpCallback -= OnOwnedFilter;
		Elements.GalleryPopup_FoughtFilterButton.clickUpCallback -= OnFoughtFilter;
		Elements.GalleryPopup_DefeatedFilterButton.clickUpCallback -= OnDefeatedFilter;
		
		return base.UIC_Hide(callback);
	}

	public override void UIC_OnScrimClicked()
	{
		OnClose();
	}

	#region event handlers
	private void OnClose(iGUIElement caller = null)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}

	private void OnOwnedFilter(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		ApplyFilter(GalleryFilter.Owned);
	}

	private void OnFoughtFilter(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		ApplyFilter(GalleryFilter.Fought);
	}

	private void OnDefeatedFilter(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		ApplyFilter(GalleryFilter.Defeated);
	}

	private void ApplyFilter(GalleryFilter filter)
	{
		Profile.StartProfile("GalleryPopupView::ApplyFilter");
		
		// Clicking the active filter clears it. For example, with Owned active, Owned gives None
		// and Fought gives Fought.
		_currentFilter = _currentFilter != filter ? filter : GalleryFilter.None; // If off, toggle, else toggle off and clear
		Elements.UpdateFilterToggleButtons(_currentFilter);
		
		UpdateUnitPages();
		
		Profile.EndProfile("GalleryPopupView::ApplyFilter");
	}

	// Ugh...this really should be done with iGUI, but it doesn't appear to support 'scroll left'
	private void OnLeftScrollButtonUp(iGUIElement caller)
	{
		caller.backgroundColor = Color.white;
		// On page 0 the index becomes -1 and nothing moves.
		int pageIndex = Elements.GalleryPopup_SlidePanel.activePanel - 1;
		if (pageIndex >= 0)
		{
			Elements.GalleryPopup_SlidePanel.setActivePanel(pageIndex);
		}
	}

	private void OnRightScrollButtonUp(iGUIElement caller)
	{
		caller.backgroundColor = Color.white;
		// On the last page the index equals itemCount and nothing moves.
		int pageIndex = Elements.GalleryPopup_SlidePanel.activePanel + 1;
		if (pageIndex < Elements.GalleryPopup_SlidePanel.itemCount)
		{
			Elements.GalleryPopup_SlidePanel.setActivePanel(pageIndex);
		}
	}

	private void OnScrollButtonDown(iGUIElement caller)
	{
		// Yellow marks the pressed state; the up handlers set the button back to white.
		caller.backgroundColor = Color.yellow;
	}

	private void OnGallerySlidePanelChange(iGUIElement caller)
	{
		// The ALL view has no pages to step through, so the arrows and the page label are hidden.
		if (_currentCategory == GalleryCategory.ALL)
		{
			Elements.GalleryPopup_LeftScrollButton.setEnabled(false);
			Elements.GalleryPopup_RightScrollButton.setEnabled(false);
			Elements.GalleryPopup_PageLabel.setEnabled(false);
		}
		else
		{
			// With 3 panels and index 0, left is disabled, right is enabled and SetPageLabel gets
			// (0, 3).
			int activePanelIndex = Elements.GalleryPopup_SlidePanel.activePanel;
			Elements.GalleryPopup_LeftScrollButton.setEnabled(activePanelIndex > 0);
			Elements.GalleryPopup_RightScrollButton.setEnabled(activePanelIndex < Elements.GalleryPopup_SlidePanel.itemCount - 1);
			Elements.GalleryPopup_PageLabel.setEnabled(true);
			Elements.SetPageLabel(activePanelIndex, Elements.GalleryPopup_SlidePanel.itemCount);
		}
		
	}

	private void OnIncrementSubcategory(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUITabSound();

		// ALL has no subcategory, so nothing changes here, but the pages are still rebuilt.
		switch(_currentCategory)
		{
			case GalleryCategory.RARITY:
				_currentRarity = RarityUtils.Next(_currentRarity);
				break;
			case GalleryCategory.FACTION:
				_currentFaction = FactionUtils.Next(_currentFaction);
				break;
			case GalleryCategory.GROUP:
				// Wraps past the last entry back to the first.
				_currentGroup = GetNextStringInList(_cachedGroups, _currentGroup);
				break;
			case GalleryCategory.SPECIALTY:
				_currentSpecialty = GetNextStringInList(_cachedSpecialties, _currentSpecialty);
				break;
		}

		UpdateUnitPages();		
	}

	private void OnDecrementSubcategory(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUITabSound();
		
		switch(_currentCategory)
		{
			case GalleryCategory.RARITY:
				_currentRarity = RarityUtils.Previous(_currentRarity);
				break;
			case GalleryCategory.FACTION:
				_currentFaction = FactionUtils.Previous(_currentFaction);
				break;
			case GalleryCategory.GROUP:
				_currentGroup = GetPreviousStringInList(_cachedGroups, _currentGroup);
				break;
			case GalleryCategory.SPECIALTY:
				_currentSpecialty = GetPreviousStringInList(_cachedSpecialties, _currentSpecialty);
				break;
		}

		UpdateUnitPages();
	}

	private void OnIncrementCategory(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUITabSound();

		// With both lists non-empty the order is ALL, GROUP, RARITY, FACTION, SPECIALTY, ALL. With
		// no groups it runs ALL, RARITY, FACTION, SPECIALTY, then back to RARITY.
		bool hasGroups = _cachedGroups.Count > 0;
		bool hasSpecialties = _cachedSpecialties.Count > 0;

		switch(_currentCategory)
		{
			case GalleryCategory.ALL:
				_currentCategory = hasGroups ? GalleryCategory.GROUP : GalleryCategory.RARITY;
				break;
			case GalleryCategory.GROUP:
				_currentCategory = GalleryCategory.RARITY;
				break;
			case GalleryCategory.RARITY:
				_currentCategory = GalleryCategory.FACTION;
				break;
			case GalleryCategory.FACTION:
				_currentCategory = hasSpecialties ? GalleryCategory.SPECIALTY : (hasGroups ? GalleryCategory.GROUP : GalleryCategory.RARITY);
				break;
			case GalleryCategory.SPECIALTY:
				_currentCategory = !hasGroups ? GalleryCategory.RARITY : GalleryCategory.ALL;
				break;
		}

		UpdateUnitPages();
	}

	private void OnDecrementCategory(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUITabSound();

		// With both lists non-empty this is the increment order reversed: ALL, SPECIALTY, FACTION,
		// RARITY, GROUP, ALL. With no groups, RARITY steps back to SPECIALTY.
		bool hasGroups = _cachedGroups.Count > 0;
		bool hasSpecialties = _cachedSpecialties.Count > 0;

		switch(_currentCategory)
		{
			case GalleryCategory.ALL:
				// Skips SPECIALTY when _cachedSpecialties is empty.
				_currentCategory = hasSpecialties ? GalleryCategory.SPECIALTY : GalleryCategory.FACTION;
				break;
			case GalleryCategory.GROUP:
				_currentCategory = !hasSpecialties ? GalleryCategory.FACTION : GalleryCategory.ALL;
				break;
			case GalleryCategory.RARITY:
				_currentCategory = hasGroups ? GalleryCategory.GROUP : (hasSpecialties ? GalleryCategory.SPECIALTY : GalleryCategory.FACTION);
				break;
			case GalleryCategory.FACTION:
				_currentCategory = GalleryCategory.RARITY;
				break;
			case GalleryCategory.SPECIALTY:
				_currentCategory = GalleryCategory.FACTION;
				break;
		}

		UpdateUnitPages();
	}
	#endregion

	#region helper methods
	private void UpdateUnitPages()
	{
		// Each call queues its own rebuild, so several changes within one frame each rebuild once.
		_coroutineCreator.DelayActionOneFrame(UpdateUnitPagesHelper);
	}

	private void UpdateUnitPagesHelper()
	{
		// Once shown, a disabled view skips the rebuild; before the first show the rebuild runs
		// regardless.
		if(_readyToShow && !Enabled)
		{
			Log.Debug("_view<GalleryPopupElements> is disabled");
			return;
		}

		// ALL shows the summary image, summoned and stats containers; every other category shows
		// progress, the unit list and the subcategory controls.
		bool isAll = _currentCategory == GalleryCategory.ALL;

		Elements.GalleryPopup_AllImage.setEnabled(isAll);
		Elements.GalleryPopup_SummonedContainer.setEnabled(isAll);
		Elements.GalleryPopup_StatsContainer.setEnabled(isAll);
		Elements.GalleryPopup_ProgressContainer.setEnabled(!isAll);
		Elements.GalleryPopup_UnitsContainer.setEnabled(!isAll);
		Elements.GalleryPopup_SubcategoryLabel.setEnabled(!isAll);
		Elements.GalleryPopup_SubcategoryLeftButton.setEnabled(!isAll);
		Elements.GalleryPopup_SubcategoryRightButton.setEnabled(!isAll);

		IEnumerable<int> promotionGroupIds = null;
		string subcategoryString = null;

		switch(_currentCategory)
		{
			case GalleryCategory.RARITY:
				promotionGroupIds = _domain.UnitDefinitions.GetPromotionGroupForRarity(_currentRarity);
				subcategoryString = _currentRarity.ToString();
				break;
			case GalleryCategory.GROUP:
				promotionGroupIds = _domain.UnitDefinitions.GetPromotionGroupForGroup(_currentGroup);
				subcategoryString = _currentGroup;
				break;
			case GalleryCategory.FACTION:
				promotionGroupIds = _domain.UnitDefinitions.GetPromotionGroupForFaction(_currentFaction);
				// MULTI is shown as "DUAL"; other factions use their enum name.
				subcategoryString = _currentFaction != UnitFaction.MULTI ? _currentFaction.ToString() : "DUAL";
				break;
			case GalleryCategory.SPECIALTY:
				promotionGroupIds = _domain.UnitDefinitions.GetPromotionGroupForSpecialty(_currentSpecialty);
				subcategoryString = _currentSpecialty;
				break;
			case GalleryCategory.ALL:
				// ALL shows no unit pages, so it passes an empty id list.
				promotionGroupIds = new List<int>();
				subcategoryString = "ALL";
				break;
		}

		// Copied into a list so it can be sorted in place without touching the sequence the domain
		// returned.
		List<int> sortedPromotionGroupIds = new List<int>(promotionGroupIds);

		Profile.StartProfile("GalleryPopupView::Sort");
		{
			sortedPromotionGroupIds.Sort(new PromotionGroupComparator());
		}
		Profile.EndProfile("GalleryPopupView::Sort");

		Profile.StartProfile("GalleryPopupView::ShowPromotionGroups");
		{
			Elements.ShowPromotionGroups(_currentCategory.ToString(), subcategoryString, sortedPromotionGroupIds);
		}
		Profile.EndProfile("GalleryPopupView::ShowPromotionGroups");

	}

	private string GetNextStringInList(List<string> listToNavigate, string currentString)
	{
		// A string not in the list gives -1, so next yields element 0. In GetPreviousStringInList
		// it gives -2, which wraps to the last element.
		int index = listToNavigate.IndexOf(currentString);
		index++;
		return listToNavigate[index >= listToNavigate.Count ? 0 : index];
	}

	private string GetPreviousStringInList(List<string> listToNavigate, string currentString)
	{
		int index = listToNavigate.IndexOf(currentString);
		index--;
		return listToNavigate[index < 0 ? listToNavigate.Count - 1 : index];
	}
	#endregion

	public override bool OnBackPressed()
	{
		// Ignores back presses until the first show completes, but always reports the press as
		// handled.
		if (_readyToShow)
			OnClose();
		return true;
	}

	#region helper classes
	/// <summary>
	/// Orders promotion groups by each group's lowest-PromotionLevel unit: higher Rarity first,
	/// then higher BasePower. Groups with no units sort after those that have units.
	/// </summary>
	private class PromotionGroupComparator : IComparer<int>
	{	
		public int Compare(int x, int y)
		{	
			// The domain is resolved and both groups' units are fetched on every comparison.
			List<UnitDefinitionDO> xUnitDefinitions = Injector.Instance.Get<Domain>().UnitDefinitions.GetUnitsForPromotionGroup(x, true);
			List<UnitDefinitionDO> yUnitDefinitions = Injector.Instance.Get<Domain>().UnitDefinitions.GetUnitsForPromotionGroup(y, true);
			
			UnitDefinitionDO xUnit = null;
			foreach (UnitDefinitionDO unit in xUnitDefinitions)
			{
				// The strict less-than keeps the first unit found when several share the lowest
				// level.
				if (xUnit == null || unit.PromotionLevel < xUnit.PromotionLevel)
				{
					xUnit = unit;
				}
			}
			
			UnitDefinitionDO yUnit = null;
			foreach (UnitDefinitionDO unit in yUnitDefinitions)
			{
				if (yUnit == null || unit.PromotionLevel < yUnit.PromotionLevel)
				{
					yUnit = unit;
				}
			}
			
			if (xUnit == null)
			{
				return 1;		
			}
			
			if (yUnit == null)
			{
				return -1;
			}
			
			if (xUnit.Rarity != yUnit.Rarity)
			{
				// Subtracting y from x's value sorts in descending order; for example, rarities 2
				// and 4 give 2, placing the rarity-4 group first.
				return yUnit.Rarity - xUnit.Rarity;
			}
			
			return yUnit.BasePower - xUnit.BasePower;
		}
	}
	#endregion
}
