/*
 * Drives the gallery popup. It preloads the page and portrait prefabs, the owned unit thumbnails
 * and the rarity icons. It then lays out promotion groups as pages of up to nine portraits inside
 * a slide panel, and fills the progress and collection count labels. Initialize must finish before
 * ShowPromotionGroups, because creating a page reads prefab handles from the resource collection
 * that Initialize stores. Each ShowPromotionGroups call first parks every existing page in a pool
 * container, tallies counts over all given groups, filters the groups by the toggle states, and
 * moves only the needed pages back into the slide panel. Pages are created on demand and kept for
 * reuse; Shutdown detaches them and releases the handles, and UpdateCountLabels tallies owned
 * against obtainable units separately.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using iGUI;

public class GalleryPopupElements : Elements {
    /// <summary>
    /// Page capacity used when partitioning visible promotion groups in ShowPromotionGroups; a new
    /// page starts whenever the running visible count is a multiple of this value.
    /// </summary>
    public const int PORTRAITS_PER_PAGE = 9;
    /// <summary>
    /// These widget references are marked HideInInspector, so Unity keeps them out of the
    /// inspector; nothing here assigns them, and each is dereferenced directly, so all must be
    /// populated before Initialize or any other method runs.
    /// </summary>
    [HideInInspector] public iGUIButton GalleryPopup_CloseButton;

    [HideInInspector] public iGUILabel GalleryPopup_TitleLabel;
    [HideInInspector] public iGUIButton GalleryPopup_CategoryLeftButton;

    [HideInInspector] public iGUIButton GalleryPopup_CategoryRightButton;

    [HideInInspector] public iGUIButton GalleryPopup_SubcategoryLeftButton;

    [HideInInspector] public iGUIButton GalleryPopup_SubcategoryRightButton;

    [HideInInspector] public iGUILabel GalleryPopup_CategoryLabel;

    [HideInInspector] public iGUILabel GalleryPopup_SubcategoryLabel;

    [HideInInspector] public iGUILabel GalleryPopup_LoreLabel;

    [HideInInspector] public iGUISlidePanel GalleryPopup_SlidePanel;       

    [HideInInspector] public iGUILabel GalleryPopup_SummonedProgressLabel;

    [HideInInspector] public iGUILabel GalleryPopup_FoughtProgressLabel;

    [HideInInspector] public iGUILabel GalleryPopup_DefeatedProgressLabel;

    [HideInInspector] public iGUIImage GalleryPopup_SummonedProgressImage;

    [HideInInspector] public iGUIImage GalleryPopup_FoughtProgressImage;

    [HideInInspector] public iGUIImage GalleryPopup_DefeatedProgressImage;

    [HideInInspector] public iGUILabel GalleryPopup_SummonedNewLabel;

    [HideInInspector] public iGUILabel GalleryPopup_FoughtNewLabel;

    [HideInInspector] public iGUILabel GalleryPopup_DefeatedNewLabel;

    [HideInInspector] public iGUIToggleButton GalleryPopup_SummonedFilterButton;

    [HideInInspector] public iGUIToggleButton GalleryPopup_FoughtFilterButton;

    [HideInInspector] public iGUIToggleButton GalleryPopup_DefeatedFilterButton;

    [HideInInspector] public iGUIContainer GalleryPopup_ProgressContainer;

    [HideInInspector] public iGUIContainer GalleryPopup_StatsContainer;

    [HideInInspector] public iGUIContainer GalleryPopup_UnitsContainer;

    [HideInInspector] public iGUIContainer GalleryPopup_PagePoolContainer;

    [HideInInspector] public iGUIContainer GalleryPopup_SummonedContainer;

    [HideInInspector] public iGUIImage GalleryPopup_AllImage;

    [HideInInspector] public iGUILabel GalleryPopup_SummonedLabel;

    [HideInInspector] public iGUILabel GalleryPopup_LegendaryCountLabel;

    [HideInInspector] public iGUILabel GalleryPopup_EpicCountLabel;

    [HideInInspector] public iGUILabel GalleryPopup_RareCountLabel;

    [HideInInspector] public iGUILabel GalleryPopup_UncommonCountLabel;

    [HideInInspector] public iGUILabel GalleryPopup_CommonCountLabel;

    [HideInInspector] public iGUILabel GalleryPopup_IVCountLabel;

    [HideInInspector] public iGUILabel GalleryPopup_IIICountLabel;

    [HideInInspector] public iGUILabel GalleryPopup_IICountLabel;

    [HideInInspector] public iGUILabel GalleryPopup_ICountLabel;

    [HideInInspector] public iGUICGProgressBar GalleryPopup_LegendaryCountProgressBar;

    [HideInInspector] public iGUICGProgressBar GalleryPopup_EpicCountProgressBar;

    [HideInInspector] public iGUICGProgressBar GalleryPopup_RareCountProgressBar;

    [HideInInspector] public iGUICGProgressBar GalleryPopup_UncommonCountProgressBar;

    [HideInInspector] public iGUICGProgressBar GalleryPopup_CommonCountProgressBar;

    [HideInInspector] public iGUICGProgressBar GalleryPopup_IVCountProgressBar;

    [HideInInspector] public iGUICGProgressBar GalleryPopup_IIICountProgressBar;

    [HideInInspector] public iGUICGProgressBar GalleryPopup_IICountProgressBar;

    [HideInInspector] public iGUICGProgressBar GalleryPopup_ICountProgressBar;

    [HideInInspector] public iGUIContainer GalleryPopup_UnitListArrowContainer;

    [HideInInspector] public iGUIButton GalleryPopup_LeftScrollButton;

    [HideInInspector] public iGUIButton GalleryPopup_RightScrollButton;

    [HideInInspector] public iGUILabel GalleryPopup_PageLabel;

	/// <summary>
	/// Set only by the success callback of the resource request in Initialize; ShowPromotionGroups
	/// pulls the page and portrait prefabs from it and Shutdown releases all of it.
	/// </summary>
	private ResourceCollection _resourceHandles;

	/// <summary>
	/// Composite format string for the page label; SetPageLabel passes the 1-based current page as
	/// {0} and the page count as {1}.
	/// </summary>
	private string _pageString;

	/// <summary>
	/// Every page ever created, in creation order; the list only grows, so index i is reused as
	/// page i of each later layout, and pages beyond the current page count stay parked in the pool
	/// container.
	/// </summary>
	private List<GalleryPageSmartElements> _galleryPages = new List<GalleryPageSmartElements>();
	public GalleryPopupElements() {
	}
	
	/// <summary>
	/// Localizes the fixed labels, then asynchronously requests prefabs and images from
	/// ResourceCache; initializedCallback runs from whichever of the success or error callbacks
	/// fires, and both close the profiling section opened here.
	/// </summary>
	public override void Initialize(Action initializedCallback) {
        Profile.StartProfile("GalleryPopupElements::Initialize");
		
		// Set all labels to the correct locale.
		GalleryPopup_TitleLabel.label.text = LocalizationManager.Instance.Localize("GALLERY_TITLE");
		GalleryPopup_SummonedNewLabel.label.text = LocalizationManager.Instance.Localize("GALLERY_NEW");
		GalleryPopup_FoughtNewLabel.label.text = LocalizationManager.Instance.Localize("GALLERY_NEW");
		GalleryPopup_DefeatedNewLabel.label.text = LocalizationManager.Instance.Localize("GALLERY_NEW");

        // The two smart prefabs are looked up again by these ids through GetFirst in
        // ShowPromotionGroups.
        List<string> resourceIds = new List<string>();
        resourceIds.Add("ui.GalleryPageSmart");
        resourceIds.Add("ui.GalleryPortraitSmart");

        // Add the icons of owned units.
        Domain domain = _domain ?? Injector.Instance.Get<Domain>();
        // Only the lowest-tier unit of each promotion group is considered, and its thumbnail is
        // preloaded only when it is owned, so the request grows with the player's collection.
        foreach (UnitDefinitionDO unitDefinitionDO in domain.UnitDefinitions.GetLowestTierForPromotionGroups()) {
            if(unitDefinitionDO.Owned) {
                resourceIds.Add (unitDefinitionDO.ThumbImage);
            }
        }
        // Add Rarity icons too
        resourceIds.AddRange(RarityUtils.GetUnityRarityBorderlessIcons());

		// Grab our resources from the ResourceCache.
		ResourceCache.Instance.GetResources(resourceIds,
                           (handles, payload) => {
			// Stored before the callback runs, so code reached from initializedCallback can
			// already use the handles.
			_resourceHandles = handles;

			// Finally we call the Initialize callback.
			initializedCallback();

            Profile.EndProfile("GalleryPopupElements::Initialize");
		}, null, (resError, payload) => {
			// On failure _resourceHandles is not assigned, but completion is still reported so the
			// caller is not left waiting.
			Log.Error("Unable to obtain ui.GalleryPageSmart and ui.GalleryPortraitSmart from resource cache");
			// Fallback to calling the initializedCallback, although things will probably break at this point.
			initializedCallback();
            Profile.EndProfile("GalleryPopupElements::Initialize");
		}, null, false, true);
	}
	
	/// <summary>
	/// Undoes the page setup: each page is removed from the slide panel or from the pool container,
	/// depending on where it currently sits; then the list is emptied and every cached resource
	/// handle is released.
	/// </summary>
	public override void Shutdown() {
        foreach (GalleryPageSmartElements galleryPageSmartElements in _galleryPages) {
            // The panel reference is taken before the page's own Shutdown runs and is then used to
            // detach the page from its parent.
            iGUIElement galleryPagePanel = galleryPageSmartElements.GalleryPage_PortraitPanel;
            galleryPageSmartElements.Shutdown();
            if (!galleryPageSmartElements.IsInPool) {
                GalleryPopup_SlidePanel.removePanel(galleryPagePanel);
            } else {
                GalleryPopup_PagePoolContainer.removeElement(galleryPagePanel);
            }
        }
        _galleryPages.Clear();
        _resourceHandles.ReleaseAll();
	}

	/// <summary>
	/// Must be called before SetPageLabel, including the call that ShowPromotionGroups makes
	/// whenever at least one page exists.
	/// </summary>
	public void SetPageString(string pageString) {
		_pageString = pageString;
	}

	/// <summary>
	/// At most one toggle ends up active, the one matching filter; ShowPromotionGroups reads these
	/// states when it decides which groups are visible.
	/// </summary>
	public void UpdateFilterToggleButtons(GalleryFilter filter) {
		GalleryPopup_SummonedFilterButton.Active = filter == GalleryFilter.Owned;
		GalleryPopup_FoughtFilterButton.Active = filter == GalleryFilter.Fought;
		GalleryPopup_DefeatedFilterButton.Active = filter == GalleryFilter.Defeated;
	}

    /// <summary>
    /// Keys are built as GALLERY_{key}_TITLE and GALLERY_{key}_LORE and upper-cased, so a
    /// subcategory key "fire" reads GALLERY_FIRE_TITLE and GALLERY_FIRE_LORE. The promotionGroups
    /// sequence is enumerated here once and then handed to each page as well.
    /// </summary>
    public void ShowPromotionGroups(string categoryLocKey, string subcategoryLocKey, IEnumerable<int> promotionGroups) {
        Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups");

        #region Initialization

        Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups 1");

        // Localize category and subcategory.
        string categoryLocalizationKey = string.Format("GALLERY_{0}_TITLE", categoryLocKey).ToUpper(); //Localizing with .ToUpper()
        string subcategoryLocalizationKey = string.Format("GALLERY_{0}_TITLE", subcategoryLocKey).ToUpper(); //Localizing with .ToUpper()
        string subcategoryLoreLocalizationKey = string.Format("GALLERY_{0}_LORE", subcategoryLocKey).ToUpper(); //Localizing with .ToUpper()
        GalleryPopup_CategoryLabel.label.text = LocalizationManager.Instance.Localize(categoryLocalizationKey);
        GalleryPopup_SubcategoryLabel.label.text = LocalizationManager.Instance.Localize(subcategoryLocalizationKey);
        GalleryPopup_LoreLabel.label.text = LocalizationManager.Instance.Localize(subcategoryLoreLocalizationKey);

        // Parking every page in the pool first means no page from an earlier call stays in the
        // slide panel, whatever the new page count; the active panel is then reset to the first.
        foreach (GalleryPageSmartElements galleryPage in _galleryPages) {
            galleryPage.ReParent(GalleryPopup_PagePoolContainer, true);
        }
        GalleryPopup_SlidePanel.setActivePanel(0);
        
        Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups 1");

        #endregion

        // Iterate through the specified promotion groups and calculate the common variables that we'll need to display.
        int summonedCount = 0;
        int foughtCount = 0;
        int defeatedCount = 0;
        int totalCount = 0;
        bool hasNewOwned = false;
        bool hasNewFought = false;
        bool hasNewDefeated = false;
        // One inner list per visible page, each holding up to PORTRAITS_PER_PAGE promotion group
        // ids in input order.
        List<List<int>> promotionGroupsPartitionedIntoPages = new List<List<int>>();
        List<int> currentPageList = null;
        int numPromotionGroupsFiltered = 0;

        Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups 2");
        foreach (int tpid in promotionGroups) {
            // Determine the total stats. (these should not be filtered)
            bool isOwned = false;
            bool isFought = false;
            bool isDefeated = false;
            // A group counts as owned, fought or defeated when any of its units is; the "new"
            // flags are OR-ed across every unit of every group, whether or not that group is
            // filtered out.
            foreach (UnitDefinitionDO unitDefinitionDO in (_domain ?? Injector.Instance.Get<Domain>()).UnitDefinitions.GetUnitsForPromotionGroup(tpid, true)) {
                isOwned |= unitDefinitionDO.Owned;
                isFought |= unitDefinitionDO.Fought;
                isDefeated |= unitDefinitionDO.Defeated;
                hasNewOwned |= unitDefinitionDO.NewlyOwned;
                hasNewFought |= unitDefinitionDO.NewlyFought;
                hasNewDefeated |= unitDefinitionDO.NewlyDefeated;
            }
            // Tallied before filtering, so the progress labels always describe all given groups,
            // not just the visible ones.
            summonedCount += isOwned ? 1 : 0;
            foughtCount += isFought ? 1 : 0;
            defeatedCount += isDefeated ? 1 : 0;

            // Now filter and see if this will be visible.
            bool isVisible = !(
                (GalleryPopup_SummonedFilterButton.Active && !isOwned) ||
                (GalleryPopup_FoughtFilterButton.Active && !isFought) ||
                (GalleryPopup_DefeatedFilterButton.Active && !isDefeated));
            // A group is hidden when any active filter toggle requires a state it lacks; with no
            // toggle active, every group is visible.
            if (isVisible) {
                // Check if we have more than one promotion group for this page, or if we need a new page.
                if ((numPromotionGroupsFiltered % PORTRAITS_PER_PAGE) == 0) {
                    // Taken when the visible count so far is 0, 9, 18 and so on; 20 visible groups
                    // become pages of 9, 9 and 2 ids.
                    currentPageList = new List<int>();
                    promotionGroupsPartitionedIntoPages.Add(currentPageList);
                }
                // Add the promotion group to the current page.
                currentPageList.Add(tpid);
                ++numPromotionGroupsFiltered;
            }
            // Counts every group passed in, visible or not, and serves as the denominator of all
            // three progress figures.
            ++totalCount;
        }
        Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups 2");

        Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups 3");

        // Set the progress bar.
        var summonedLocalizedString = LocalizationManager.Instance.Localize("GALLERY_SUMMONED");
        var foughtLocalizedString = LocalizationManager.Instance.Localize("GALLERY_FOUGHT");
        var defeatedLocalizedString = LocalizationManager.Instance.Localize("GALLERY_DEFEATED");
        // Each localized format receives the matching count as {0} and totalCount as {1}.
        GalleryPopup_SummonedProgressLabel.label.text = string.Format(summonedLocalizedString, summonedCount, totalCount);
        GalleryPopup_FoughtProgressLabel.label.text = string.Format(foughtLocalizedString, foughtCount, totalCount);
        GalleryPopup_DefeatedProgressLabel.label.text = string.Format(defeatedLocalizedString, defeatedCount, totalCount);
        // With no groups the fractions below would be 0/0, which gives NaN in float division, so
        // the widths are set to zero instead.
        if (totalCount == 0) {
            GalleryPopup_SummonedProgressImage.setWidth(0.0f);
            GalleryPopup_FoughtProgressImage.setWidth(0.0f);
            GalleryPopup_DefeatedProgressImage.setWidth(0.0f);
        }
        else {
            // The width passed is a fraction of the total: 3 summoned out of 12 groups gives 0.25.
            GalleryPopup_SummonedProgressImage.setWidth(summonedCount / (float)totalCount);
            GalleryPopup_FoughtProgressImage.setWidth(foughtCount / (float)totalCount);
            GalleryPopup_DefeatedProgressImage.setWidth(defeatedCount / (float)totalCount);
        }

        // Display New stars.
        GalleryPopup_SummonedNewLabel.setEnabled(hasNewOwned);
        GalleryPopup_FoughtNewLabel.setEnabled(hasNewFought);
        GalleryPopup_DefeatedNewLabel.setEnabled(hasNewDefeated);
        
        Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups 3");

        Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups 4");

        // Expand the number of gallery pages if necessary.
        if (promotionGroupsPartitionedIntoPages.Count > _galleryPages.Count) {
            var galleryPageResourceHandle = _resourceHandles.GetFirst("ui.GalleryPageSmart");
            var galleryPortraitResourceHandle = _resourceHandles.GetFirst("ui.GalleryPortraitSmart");
            for (int i = _galleryPages.Count; i < promotionGroupsPartitionedIntoPages.Count; ++i) {
                Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups 4 Push");
                // Each new page is instantiated under the pool container, initialized with an
                // empty callback, given the portrait prefab and parked in the pool until the
                // placement loop below moves it.
                var galleryPageElements = SmartObjectUtil.PushListItem<GalleryPageSmartElements>(GalleryPopup_PagePoolContainer, galleryPageResourceHandle.Get(), false);
                Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups 4 Push");

                galleryPageElements.Initialize(() => {});
                Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups 4 InitializePortraits");
                galleryPageElements.InitializePortraits(galleryPortraitResourceHandle.Get());
                Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups 4 InitializePortraits");
                galleryPageElements.ReParent(GalleryPopup_PagePoolContainer, true);
                _galleryPages.Add(galleryPageElements);
            }
        }

        Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups 4");

        Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups 5");

        // Pages move into the slide panel in index order, so slide position i shows partition i;
        // addPanelBulkDone follows the whole batch of additions.
        for (int i = 0; i < promotionGroupsPartitionedIntoPages.Count; ++i) {
            GalleryPageSmartElements galleryPage = _galleryPages[i];
            Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups 5 ShowPromotionGroups");
            // The page receives both the full promotion group sequence and its own slice of ids.
            galleryPage.ShowPromotionGroups(promotionGroups, promotionGroupsPartitionedIntoPages[i]);
            Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups 5 ShowPromotionGroups");
            Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups 5 ReParent");
            galleryPage.ReParent(GalleryPopup_SlidePanel, false);
            Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups 5 ReParent");
        }
        GalleryPopup_SlidePanel.addPanelBulkDone();

        Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups 5");

        Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups 6");

        // Refresh the slide panel when there are no pages so that it clears properly.
        if (promotionGroupsPartitionedIntoPages.Count == 0) {
            GalleryPopup_SlidePanel.refreshRect();
        }

        Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups 6");

        Profile.StartProfile("GalleryPopupElements::ShowPromotionGroups 7");

        // Enable or disable paging controls depending on the number of pages.
        GalleryPopup_LeftScrollButton.setEnabled(false);
        // The view starts on the first page, so there is nothing to the left; the right button is
        // enabled only when a second page exists.
        GalleryPopup_RightScrollButton.setEnabled(promotionGroupsPartitionedIntoPages.Count > 1);
        GalleryPopup_PageLabel.setEnabled(promotionGroupsPartitionedIntoPages.Count > 0);
        // The label is enabled only when at least one page exists, so SetPageLabel here never
        // receives a page count of zero.
        if (GalleryPopup_PageLabel.enabled) {
            SetPageLabel(0, promotionGroupsPartitionedIntoPages.Count);
        }

        Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups 7");

        Profile.EndProfile("GalleryPopupElements::ShowPromotionGroups");
    }

	/// <summary>
	/// Converts a 0-based page index into the label text; SetPageString must have been called
	/// first, since string.Format throws on a null format.
	/// </summary>
	public void SetPageLabel(int currentPage, int pageCount) {
		// Make current page from 0-indexed to 1-indexed, and flip order of parameters.
		currentPage++;
		// Keeps the shown page within 1..pageCount: index 5 of 3 pages shows 3, and index -4 shows
		// 1. With a pageCount of 0, Unity's Clamp returns 0.
		currentPage = Mathf.Clamp(currentPage, 1, pageCount);
		GalleryPopup_PageLabel.label.text = string.Format(_pageString, currentPage, pageCount);
	}

	/// <summary>
	/// Fills the collection summary independently of the current filter or category. The rarity
	/// figures count one lowest-tier unit per promotion group, while the tier figures count every
	/// unit definition. Only units marked Obtainable count toward either figure, and owned ones
	/// also add to the current figure.
	/// </summary>
	public void UpdateCountLabels() {
        Profile.StartProfile("GalleryPopupElements::UpdateCountLabels");

        int totalCount = 0;
        int currentCount = 0;
        // Init rarity counts.
        Dictionary<RarityEnum, int> currentRarityCounts = new Dictionary<RarityEnum, int> {
            { RarityEnum.Legendary, 0 },
            { RarityEnum.Epic, 0 },
            { RarityEnum.Rare, 0 },
            { RarityEnum.Uncommon, 0 },
            { RarityEnum.Common, 0 }
        };
        // All five rarities start at zero so the increments and label lookups below find their
        // keys; a rarity value outside these five would raise KeyNotFoundException on the
        // increment.
        Dictionary<RarityEnum, int> totalRarityCounts = new Dictionary<RarityEnum, int> {
            { RarityEnum.Legendary, 0 },
            { RarityEnum.Epic, 0 },
            { RarityEnum.Rare, 0 },
            { RarityEnum.Uncommon, 0 },
            { RarityEnum.Common, 0 }
        };
        // Init tier counts.
        Dictionary<int, int> currentTierCounts = new Dictionary<int, int>();
        Dictionary<int, int> totalTierCounts = new Dictionary<int, int>();
        for (int i = 0; i < 4; ++i) {
            currentTierCounts.Add(i, 0);
            totalTierCounts.Add(i, 0);
        }

        // Iterate through all unit definitions (one representative per promotion group) and record the counts.
        foreach (UnitDefinitionDO unitDefinitionDO in (_domain ?? Injector.Instance.Get<Domain>()).UnitDefinitions.GetLowestTierForPromotionGroups()) {
            if (unitDefinitionDO.Obtainable) {
                if (unitDefinitionDO.Owned) {
                    // Rarity is cast to RarityEnum so it can index the dictionaries.
                    ++currentRarityCounts[(RarityEnum)unitDefinitionDO.Rarity];
                    ++currentCount;
                }
                ++totalRarityCounts[(RarityEnum)unitDefinitionDO.Rarity];
                ++totalCount;
            }
        }

        // Now count all of the total variants.
        foreach (UnitDefinitionDO unitDefinitionDO in (_domain ?? Injector.Instance.Get<Domain>()).UnitDefinitions.UnitDefinitions.Values) {
            if (unitDefinitionDO.Obtainable) {
                if (unitDefinitionDO.Owned) {
                    ++currentTierCounts[unitDefinitionDO.PromotionLevel];
                }
                ++totalTierCounts[unitDefinitionDO.PromotionLevel];
            }
        }

        // Update the labels.
        string formatString = "({0}/{1})";
        // Labels read "(owned/total)", for example "(3/10)" for three owned out of ten obtainable.
        GalleryPopup_LegendaryCountLabel.label.text = string.Format(formatString, currentRarityCounts[RarityEnum.Legendary], totalRarityCounts[RarityEnum.Legendary]);
        GalleryPopup_EpicCountLabel.label.text = string.Format(formatString, currentRarityCounts[RarityEnum.Epic], totalRarityCounts[RarityEnum.Epic]);
        GalleryPopup_RareCountLabel.label.text = string.Format(formatString, currentRarityCounts[RarityEnum.Rare], totalRarityCounts[RarityEnum.Rare]);
        GalleryPopup_UncommonCountLabel.label.text = string.Format(formatString, currentRarityCounts[RarityEnum.Uncommon], totalRarityCounts[RarityEnum.Uncommon]);
        GalleryPopup_CommonCountLabel.label.text = string.Format(formatString, currentRarityCounts[RarityEnum.Common], totalRarityCounts[RarityEnum.Common]);
        // Each bar gets 0, the obtainable total and the owned count, in that order.
        GalleryPopup_LegendaryCountProgressBar.SetProgress(0.0f, totalRarityCounts[RarityEnum.Legendary], currentRarityCounts[RarityEnum.Legendary]);
        GalleryPopup_EpicCountProgressBar.SetProgress(0.0f, totalRarityCounts[RarityEnum.Epic], currentRarityCounts[RarityEnum.Epic]);
        GalleryPopup_RareCountProgressBar.SetProgress(0.0f, totalRarityCounts[RarityEnum.Rare], currentRarityCounts[RarityEnum.Rare]);
        GalleryPopup_UncommonCountProgressBar.SetProgress(0.0f, totalRarityCounts[RarityEnum.Uncommon], currentRarityCounts[RarityEnum.Uncommon]);
        GalleryPopup_CommonCountProgressBar.SetProgress(0.0f, totalRarityCounts[RarityEnum.Common], currentRarityCounts[RarityEnum.Common]);
        GalleryPopup_IVCountLabel.label.text = string.Format(formatString, currentTierCounts[3], totalTierCounts[3]);
        GalleryPopup_IIICountLabel.label.text = string.Format(formatString, currentTierCounts[2], totalTierCounts[2]);
        GalleryPopup_IICountLabel.label.text = string.Format(formatString, currentTierCounts[1], totalTierCounts[1]);
        GalleryPopup_ICountLabel.label.text = string.Format(formatString, currentTierCounts[0], totalTierCounts[0]);
        GalleryPopup_IVCountProgressBar.SetProgress(0.0f, totalTierCounts[3], currentTierCounts[3]);
        GalleryPopup_IIICountProgressBar.SetProgress(0.0f, totalTierCounts[2], currentTierCounts[2]);
        GalleryPopup_IICountProgressBar.SetProgress(0.0f, totalTierCounts[1], currentTierCounts[1]);
        GalleryPopup_ICountProgressBar.SetProgress(0.0f, totalTierCounts[0], currentTierCounts[0]);
        // The overall label reuses the GALLERY_SUMMONED format from ShowPromotionGroups, filled
        // with the owned and obtainable group counts.
        GalleryPopup_SummonedLabel.label.text = string.Format(LocalizationManager.Instance.Localize("GALLERY_SUMMONED"), currentCount, totalCount);

        Profile.EndProfile("GalleryPopupElements::UpdateCountLabels");
    }
}
