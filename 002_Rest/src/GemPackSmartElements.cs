using iGUI;
using UnityEngine;

/// <summary>
/// One tile of the store's gems page: a gem pack with its quantity, picture, banner, price and buy
/// buttons, or, with the pack container off and the tip container on, the quest-for-gems tile.
/// </summary>
public class GemPackSmartElements : Elements
{
	[HideInInspector]
	public iGUIContainer PackContainer;

	[HideInInspector]
	public iGUILabel GemQuantityLabel;

	[HideInInspector]
	public iGUIImage PackIcon;

	[HideInInspector]
	public iGUIContainer BannerContainer;

	[HideInInspector]
	public iGUILabel BannerLabel;

	[HideInInspector]
	public iGUILabel PriceLabel;

	[HideInInspector]
	public iGUIButton PurchaseButton;

	/// <summary>
	/// The pack's picture buys it too.
	/// </summary>
	[HideInInspector]
	public iGUIButton PackImagePurchaseButton;

	[HideInInspector]
	public iGUIContainer TipButtonContainer;

	[HideInInspector]
	public iGUIButton QuestButton;

	[HideInInspector]
	public iGUILabel QuestLabel;

	/// <summary>
	/// The gem pack shown; null on the quest tile.
	/// </summary>
	public StoreItemDO ItemData;
}
