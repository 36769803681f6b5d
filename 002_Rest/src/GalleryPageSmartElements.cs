using System.Collections;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// One page of the gallery popup: a panel of up to GalleryPopupElements.PORTRAITS_PER_PAGE
/// portraits, one a promotion group. An owned hero shows its picture, any other its rarity's icon;
/// a portrait opens the gallery screen on its hero. The gallery keeps its pages for reuse, in the
/// slide panel or in a hidden pool.
/// </summary>
public class GalleryPageSmartElements : Elements
{
	private const string NEW_LOC_KEY = "GALLERY_NEW";

	/// <summary>
	/// The page itself, which holds the portraits.
	/// </summary>
	[HideInInspector]
	public iGUIPanel GalleryPage_PortraitPanel;

	private readonly List<GalleryPortraitSmartElements> _portraits = new List<GalleryPortraitSmartElements>();

	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	public bool IsInPool { get; private set; }

	/// <summary>
	/// Makes the page's portraits from the portrait prefab, three a row.
	/// </summary>
	public void InitializePortraits(Object portraitPrefab)
	{
		const int perRow = 3;
		for (int i = 0; i < GalleryPopupElements.PORTRAITS_PER_PAGE; ++i)
		{
			GalleryPortraitSmartElements portrait = SmartObjectUtil.PushListItem<GalleryPortraitSmartElements>(GalleryPage_PortraitPanel, portraitPrefab, false);
			iGUIElement element = portrait.GetComponent<iGUIElement>();
			element.positionAndSize = new Rect((i % perRow) / (float)(perRow - 1), (i / perRow) / (float)(perRow - 1), 1f / perRow, 1f / perRow);
			portrait.Initialize(() => {});
			_portraits.Add(portrait);
		}
	}

	/// <summary>
	/// Moves the page into the pool container or into the gallery's slide panel.
	/// </summary>
	public void ReParent(iGUIElement parent, bool intoPool)
	{
		GalleryPage_PortraitPanel.transform.parent = parent.transform;
		IsInPool = intoPool;
	}

	/// <summary>
	/// Shows the page's promotion groups; a portrait closes the gallery and opens the gallery screen,
	/// which steps through all the groups shown.
	/// </summary>
	public void ShowPromotionGroups(IEnumerable<int> allPromotionGroups, List<int> pagePromotionGroups)
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		List<int> allGroups = new List<int>(allPromotionGroups);
		Domain domain = _domain ?? Injector.Instance.Get<Domain>();
		for (int i = 0; i < _portraits.Count; ++i)
		{
			GalleryPortraitSmartElements portrait = _portraits[i];
			iGUIElement element = portrait.GetComponent<iGUIElement>();
			if (i >= pagePromotionGroups.Count)
			{
				element.setEnabled(false);
				continue;
			}
			element.setEnabled(true);
			int promotionGroup = pagePromotionGroups[i];
			List<UnitDefinitionDO> units = domain.UnitDefinitions.GetUnitsForPromotionGroup(promotionGroup);
			UnitDefinitionDO shown = units.Count > 0 ? units[0] : null;
			bool owned = false;
			bool isNew = false;
			foreach (UnitDefinitionDO unit in units)
			{
				owned |= unit.Owned;
				isNew |= unit.NewlyOwned || unit.NewlyFought || unit.NewlyDefeated;
			}
			if (shown != null)
			{
				string icon = owned ? shown.ThumbImage : RarityUtils.GetUnitIconFromRarityEnum((RarityEnum)shown.Rarity) + "_Borderless";
				ResourceCacheUtil.LoadTextureIntoIGUIImage(icon, portrait.PortraitImage, _textureHandles, null, null, true);
			}
			portrait.PortraitNewLabel.label.text = LocalizationManager.Instance.Localize(NEW_LOC_KEY);
			portrait.PortraitNewLabel.setEnabled(isNew);
			portrait.PortraitButton.clickUpCallback = caller =>
			{
				UIC.DestroyView<GalleryPopupView>();
				StateController.Instance.EnterState<GalleryScreenState>(new Hashtable
				{
					{ GalleryScreenView.PROMOTION_GROUPS_KEY, allGroups },
					{ GalleryScreenView.SELECTED_PROMOTION_GROUP_KEY, promotionGroup }
				}, BusyOverlay.BusyOverlayMode.rotatingTips);
			};
		}
	}

	public override void Shutdown()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		_portraits.Clear();
	}
}
