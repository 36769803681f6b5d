/*
 * Fills in and runs a featured-pack interstitial: SetData copies an InterstitialMessageDO into the
 * labels, the guarantee icons, up to two purchase buttons and six image columns. Initialize wires
 * the click handlers and resolves _domain. The purchase handlers then read the pack ids and
 * transition info that SetData stored, so SetData has to run before a purchase click. Every
 * texture loaded here adds its handle to _textureHandles, and Shutdown releases each of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using iGUI;


public class FeaturedPackSmartElements : Elements, ILoggable {

	public const string FEATURED_PACK_SMART_PREFAB = "ui.FeaturedPackSmart";

	/// <summary>
	/// Must match the six FeaturedPack_Image and FeaturedPack_Panel fields, since SetData indexes
	/// both lists from 0 to this count minus one.
	/// </summary>
	private const int IMAGE_CACHE_COUNT = 6;

	[HideInInspector]
	public iGUISlidePanel FeaturedPack_SlidePanel;
	[HideInInspector]
	public iGUILabel FeaturedPack_MessageLabel;
	[HideInInspector]
	public iGUIButton FeaturedPack_ToggleDetailsButton;
	[HideInInspector]
	public iGUILabel FeaturedPack_SingleDealLabel;
	[HideInInspector]
	public iGUILabel FeaturedPack_BulkDealLabel;
	[HideInInspector]
	public iGUIContainer FeaturedPack_GuaranteeContainer;
	[HideInInspector]
	public iGUIImage FeaturedPack_BaseGuaranteeImage;
	[HideInInspector]
	public iGUILabel FeaturedPack_BaseGuaranteeLabel;
	[HideInInspector]
	public iGUIImage FeaturedPack_AdditionalGuaranteeImage;
	[HideInInspector]
	public iGUILabel FeaturedPack_AdditionalGuaranteeLabel;
	[HideInInspector]
	public iGUIImage FeaturedPack_SingleDealImage;
	[HideInInspector]
	public iGUIImage FeaturedPack_BulkDealImage;
	[HideInInspector]
	public iGUIContainer FeaturedPack_SinglePackContainer;
	[HideInInspector]
	public iGUIButton FeaturedPack_SinglePackButton;
	[HideInInspector]
	public iGUIImage FeaturedPack_SinglePackCurrencyIcon;
	[HideInInspector]
	public iGUILabel FeaturedPack_SinglePackLabel;
	[HideInInspector]
	public iGUILabel FeaturedPack_SinglePackPriceLabel;
	[HideInInspector]
	public iGUILabel FeaturedPack_SinglePackFullLabel;
	[HideInInspector]
	public iGUIContainer FeaturedPack_BulkPackContainer;
	[HideInInspector]
	public iGUIButton FeaturedPack_BulkPackButton;
	[HideInInspector]
	public iGUIImage FeaturedPack_BulkPackCurrencyIcon;
	[HideInInspector]
	public iGUILabel FeaturedPack_BulkPackLabel;
	[HideInInspector]
	public iGUILabel FeaturedPack_BulkPackPriceLabel;
	[HideInInspector]
	public iGUILabel FeaturedPack_BulkPackFullLabel;
	[HideInInspector]
	public iGUIContainer FeaturedPack_Container;
	[HideInInspector]
	public iGUIImage FeaturedPack_Image1;
	[HideInInspector]
	public iGUIImage FeaturedPack_Image2;
	[HideInInspector]
	public iGUIImage FeaturedPack_Image3;
	[HideInInspector]
	public iGUIImage FeaturedPack_Image4;
	[HideInInspector]
	public iGUIImage FeaturedPack_Image5;
	[HideInInspector]
	public iGUIImage FeaturedPack_Image6;
	[HideInInspector]
	public iGUIPanel FeaturedPack_Panel1;
	[HideInInspector]
	public iGUIPanel FeaturedPack_Panel2;
	[HideInInspector]
	public iGUIPanel FeaturedPack_Panel3;
	[HideInInspector]
	public iGUIPanel FeaturedPack_Panel4;
	[HideInInspector]
	public iGUIPanel FeaturedPack_Panel5;
	[HideInInspector]
	public iGUIPanel FeaturedPack_Panel6;

	/// <summary>
	/// True shows the guarantee container and hides the message label; false does the reverse.
	/// </summary>
	private bool _showingGuarantees;
	/// <summary>
	/// Both pack ids stay empty until SetData runs, and SetData stores them even when their buttons
	/// end up hidden.
	/// </summary>
	private string _packId = string.Empty;
	private string _bulkPackId = string.Empty;
	/// <summary>
	/// Kept from SetData and read by OnPurchasePack to tell the post-battle flow apart from the
	/// normal one.
	/// </summary>
	private Hashtable _transitionInfo;
	/// <summary>
	/// Grows with each texture load in SetData and is only released in Shutdown.
	/// </summary>
	private List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	public override void Initialize(Action initializedCallback)
	{
		
		// Starts with the guarantees visible, so the first toggle click switches to the message
		// text.
		_showingGuarantees = true;
		FeaturedPack_MessageLabel.enabled = !_showingGuarantees;
		FeaturedPack_GuaranteeContainer.enabled = _showingGuarantees;

		FeaturedPack_ToggleDetailsButton.clickCallback = OnToggleDetailsButton;
		FeaturedPack_BulkPackButton.clickCallback = OnPurchaseBulkPack;
		FeaturedPack_SinglePackButton.clickCallback = OnPurchasePack;
		// All six column images share one handler, so a click on any of them moves the slide
		// panel.
		FeaturedPack_Image1.clickCallback = OnChangePanel;
		FeaturedPack_Image2.clickCallback = OnChangePanel;
		FeaturedPack_Image3.clickCallback = OnChangePanel;
		FeaturedPack_Image4.clickCallback = OnChangePanel;
		FeaturedPack_Image5.clickCallback = OnChangePanel;
		FeaturedPack_Image6.clickCallback = OnChangePanel;

		// Resolved here, but SetData falls back to the Injector when it runs before this
		// assignment.
		_domain = Injector.Instance.Get<Domain>();

		initializedCallback();
	}

	private void OnChangePanel(iGUIElement element)
	{
		UIUtils.ChangePanel(FeaturedPack_SlidePanel);
	}

	private void OnToggleDetailsButton(iGUIElement element)
	{
		_showingGuarantees = !_showingGuarantees;
		FeaturedPack_MessageLabel.enabled = !_showingGuarantees;
		FeaturedPack_GuaranteeContainer.enabled = _showingGuarantees;
	}

	private void OnPurchasePack(iGUIElement element)
	{
		PurchaseLocationEnum location;
		StoreItemDO storeItemDO = _domain.Store.StoreItems[_packId];

    // The flag must be present and also true; only then is the pack opened from the battle result.
    if (_transitionInfo.ContainsKey("in-battle-result-flow") && (bool)_transitionInfo["in-battle-result-flow"]) {
			WorldSceneSystem.Instance.SetWorldElementsActive(true);
			// Cleared first so that only this interstitial's transition info plus the two flags
			// below reach the pack opening screen.
			_domain.PackOpenTransitionInfo.Clear();
			_domain.PackOpenTransitionInfo.AddRange(_transitionInfo);
			_domain.PackOpenTransitionInfo.Add("PackOpeningScreenView.HideNavigation", true);
      _domain.PackOpenTransitionInfo.Add("PackOpeningScreenView.ReturnToPostBattleFlow", true);
			location = PurchaseLocationEnum.NewPackReveal;
		} else {
			// On the normal path the two flags are added to whatever PackOpenTransitionInfo
			// already holds, with no Clear.
			_domain.PackOpenTransitionInfo.Add("PackOpeningScreenView.ShowNewsfeed", true);
			_domain.PackOpenTransitionInfo.Add("PackOpeningScreenView.ReturnToMainCampScreen", true);
      location = PurchaseLocationEnum.FeaturedPackInterstitial;
    }

    AudioPoolSystem.Instance.PlayUIButtonClick();

		if (storeItemDO != null)
		{
			// Only an ITEMS pack registers the helper callback, which shows the rune reveal popup
			// once the purchase completes.
			if(storeItemDO.Category == "ITEMS") {
				StoreManager.GetStoreInstance().SetHelperCallback(() => { RunePackPurchaseCompletedCallback(_packId); });
			}

			StoreManager.GetStoreInstance().Purchase(_packId, location);
		}
		else
		{
			// When the pack id is not a known store item, nothing is bought and only this error is
			// logged.
			this.LogError("FeaturedPackSmartElements : storeItem value is null within OnPurchasePack()");
		}
	}

	public void RunePackPurchaseCompletedCallback(string packId)
	{
		// Clears its own registration so a later purchase does not show the rune reveal again.
		StoreManager.GetStoreInstance().ClearHelperCallback();
		// Show rune reveal here
		RuneRevealPopupView.Show();
	}

	/// <summary>
	/// Unlike the single pack, the bulk pack skips the store lookup and the battle flag, and always
	/// uses the interstitial purchase location.
	/// </summary>
	private void OnPurchaseBulkPack(iGUIElement element)
	{
		_domain.PackOpenTransitionInfo.Add("PackOpeningScreenView.ShowNewsfeed", true);
		_domain.PackOpenTransitionInfo.Add("PackOpeningScreenView.ReturnToMainCampScreen", true);

		AudioPoolSystem.Instance.PlayUIButtonClick();

		StoreManager.GetStoreInstance().Purchase(_bulkPackId, PurchaseLocationEnum.FeaturedPackInterstitial);
	}

	public void SetData(InterstitialMessageDO interstitial, Hashtable transitionInfo)
	{
		bool isSmartObject = interstitial.UseFeaturedPackSmartObject();
		// A non-smart interstitial leaves every field and element from any earlier call untouched.
		if (!isSmartObject)
		{
			Log.Warning("Attempted to initialize FeaturedPackSmartElements with a non-featured interstitial");
			return;
		}

		_transitionInfo = transitionInfo;

		FeaturedPack_MessageLabel.label.text = LocalizationManager.Instance.Localize(interstitial.MessageKey);

		// Guarantee. Sometimes 1 and sometimes 2.
		bool containsGuarantees = interstitial.Guarantees.Count > 0;
		FeaturedPack_BaseGuaranteeImage.enabled = containsGuarantees;
		FeaturedPack_BaseGuaranteeLabel.enabled = containsGuarantees;
		if (containsGuarantees)
		{
			GuaranteeDO guarantee = interstitial.Guarantees[0];
			// The first guarantee's icon loads only when its key is non-empty; the second
			// guarantee below loads its icon without that check.
			if (!String.IsNullOrEmpty(guarantee.IconKey)) 
				ResourceCacheUtil.LoadTextureIntoIGUIImage(guarantee.IconKey, FeaturedPack_BaseGuaranteeImage, _textureHandles);
			FeaturedPack_BaseGuaranteeLabel.label.text = LocalizationManager.Instance.Localize(guarantee.IconDescriptionKey);
		}

		bool hasMoreGuarantees = interstitial.Guarantees.Count > 1;
		FeaturedPack_AdditionalGuaranteeImage.enabled = hasMoreGuarantees;
		FeaturedPack_AdditionalGuaranteeLabel.enabled = hasMoreGuarantees;
		if (hasMoreGuarantees)
		{
			GuaranteeDO guarantee = interstitial.Guarantees[1];
			ResourceCacheUtil.LoadTextureIntoIGUIImage(guarantee.IconKey, FeaturedPack_AdditionalGuaranteeImage, _textureHandles);
			FeaturedPack_AdditionalGuaranteeLabel.label.text = LocalizationManager.Instance.Localize(guarantee.IconDescriptionKey);
		}

		// Single pack
		StoreItemDO singlePack = null;
		// True only when PackID is set and names an item in the store, and TryGetValue also fills
		// singlePack for the setup below.
		bool isSinglePack = 
			interstitial.PackID != null && 
			(_domain ?? Injector.Instance.Get<Domain>())
			.Store.StoreItems.TryGetValue(interstitial.PackID, out singlePack);

		// Only the key's presence is checked, whatever its value, and it hides the single pack
		// button as well as the bulk one below.
		if (transitionInfo.ContainsKey("INTERSTITIAL_NOT_STARTED_YET")) {
			isSinglePack = false;
		}

		FeaturedPack_SinglePackContainer.enabled = isSinglePack;
		_packId = interstitial.PackID;
		if (isSinglePack)
		{
			string currencyIconKey2;
			// SetupStoreButton hands back the currency icon key, which is loaded here only when it
			// is non-empty.
			UIUtils.SetupStoreButton(FeaturedPack_SinglePackPriceLabel, FeaturedPack_SinglePackFullLabel, FeaturedPack_SinglePackCurrencyIcon, singlePack, out currencyIconKey2);
			if (!String.IsNullOrEmpty(currencyIconKey2)) {
				ResourceCacheUtil.LoadTextureIntoIGUIImage(currencyIconKey2, FeaturedPack_SinglePackCurrencyIcon, _textureHandles);
			}
			FeaturedPack_SinglePackLabel.label.text = BuildPackString(singlePack);

			bool hasSingleDeal = !String.IsNullOrEmpty(interstitial.SingleDealKey);
			FeaturedPack_SingleDealLabel.setEnabled(hasSingleDeal);
			FeaturedPack_SingleDealImage.setEnabled(hasSingleDeal);
			if (hasSingleDeal)
			{
				FeaturedPack_SingleDealLabel.label.text = LocalizationManager.Instance.Localize(interstitial.SingleDealKey);
			}
		}

		// Bulk pack
		StoreItemDO bulkPack = null;
		bool isBulkPack = interstitial.BulkPackID != null &&
            (_domain ?? Injector.Instance.Get<Domain>()).Store.StoreItems.TryGetValue(interstitial.BulkPackID, out bulkPack);

		if (transitionInfo.ContainsKey("INTERSTITIAL_NOT_STARTED_YET")) {
			isBulkPack = false;
		}

		FeaturedPack_BulkPackContainer.enabled = isBulkPack;
		_bulkPackId = interstitial.BulkPackID;
		if (isBulkPack)
		{
			string currencyIconKey;
			UIUtils.SetupStoreButton(FeaturedPack_BulkPackPriceLabel, FeaturedPack_BulkPackFullLabel, FeaturedPack_BulkPackCurrencyIcon, bulkPack, out currencyIconKey);
			if (!String.IsNullOrEmpty(currencyIconKey)) {
				ResourceCacheUtil.LoadTextureIntoIGUIImage(currencyIconKey, FeaturedPack_BulkPackCurrencyIcon, _textureHandles);
			}
			FeaturedPack_BulkPackLabel.label.text = BuildPackString(bulkPack);

			bool hasBulkDeal = !String.IsNullOrEmpty(interstitial.BulkDealKey);
			FeaturedPack_BulkDealLabel.setEnabled(hasBulkDeal);
			FeaturedPack_BulkDealImage.setEnabled(hasBulkDeal);
			if (hasBulkDeal)
			{
				FeaturedPack_BulkDealLabel.label.text = LocalizationManager.Instance.Localize(interstitial.BulkDealKey);
			}
		}
		else if (isSinglePack)
		{
			// move the single pack button container into the bulk pack's spot if we don't have a bulk pack
			float leftSpot = FeaturedPack_BulkPackContainer.positionAndSize.xMin;
			// The bulk container's top-left corner becomes the single container's new position, so
			// one button sits where the bulk button would be.
			float topSpot = FeaturedPack_BulkPackContainer.positionAndSize.yMin;
			Vector2 newSpot = new Vector2(leftSpot, topSpot);
			FeaturedPack_SinglePackContainer.setPosition(newSpot);
		}

		// Load cached images
		List<iGUIImage> imageCaches = new List<iGUIImage>() {
			FeaturedPack_Image1,
			FeaturedPack_Image2,
			FeaturedPack_Image3,
			FeaturedPack_Image4,
			FeaturedPack_Image5,
			FeaturedPack_Image6
		};

		List<iGUIPanel> columnPanels = new List<iGUIPanel>() {
			FeaturedPack_Panel1,
			FeaturedPack_Panel2,
			FeaturedPack_Panel3,
			FeaturedPack_Panel4,
			FeaturedPack_Panel5,
			FeaturedPack_Panel6
		};

		// Column i is shown only when texture key i exists. For example, with three keys, panels 1
		// to 3 get their images and the slide panel, while panels 4 to 6 are disabled; any keys
		// past the sixth are ignored.
		for (int i = 0; i < IMAGE_CACHE_COUNT; ++i)
		{
			if (i < interstitial.TextureKeys.Count)
			{
				ResourceCacheUtil.LoadTextureIntoIGUIImage(interstitial.TextureKeys[i], imageCaches[i], _textureHandles);
				// Reparenting puts only the filled columns under the slide panel, and the empty
				// ones are parked under FeaturedPack_Container.
				columnPanels[i].transform.parent = FeaturedPack_SlidePanel.transform;
				columnPanels[i].setEnabled(true);
			}
			else
			{
				columnPanels[i].transform.parent = FeaturedPack_Container.transform;
				columnPanels[i].setEnabled(false);
			}
		}

		// Runs after the reparenting so the container's layout reflects the panels that moved.
		FeaturedPack_Container.refreshRect();
	}

	private string BuildPackString(StoreItemDO pack) {
		// A MinRosterSpace of 0 or 1 gives the single-pack text. A larger value, for example 5, is
		// passed as the format argument of the bulk-pack text.
		return pack.MinRosterSpace <= 1 ? 
			LocalizationManager.Instance.Localize("FEATURED_INTERSTITIAL_SINGLE_PACK") :
			string.Format(LocalizationManager.Instance.Localize("FEATURED_INTERSTITIAL_BULK_PACK"), pack.MinRosterSpace);
	}

	public override void Shutdown()
	{
		// Release texture handles
		foreach (ResourceHandle handle in _textureHandles)
		{
			// Releases every handle gathered over all SetData calls.
			handle.Release();
		}
	}
}
