using iGUI;
using UnityEngine;

/// <summary>
/// One subscription of the store's subscriptions page: its pictures, name, details, price and buy
/// button, and while it runs the time left and a check mark.
/// </summary>
public class SubscriptionPackSmartElements : Elements
{
	[HideInInspector]
	public iGUILabel SubPack_TitleLabel;

	[HideInInspector]
	public iGUILabel SubPack_DetailsLabel;

	[HideInInspector]
	public iGUIImage SubPack_TopBarImage;

	[HideInInspector]
	public iGUIImage SubPack_MainBackgroundImage;

	[HideInInspector]
	public iGUIImage SubPack_PackIcon;

	[HideInInspector]
	public iGUIContainer SubPack_TimerContainer;

	[HideInInspector]
	public iGUILabel SubPack_TimerLabel;

	[HideInInspector]
	public iGUIImage SubPack_CheckmarkIcon;

	[HideInInspector]
	public iGUILabel SubPack_FooterLabel;

	[HideInInspector]
	public iGUIButton SubPack_PackButton;

	[HideInInspector]
	public iGUILabel SubPack_PriceLabel;

	[HideInInspector]
	public iGUILabel SubPack_FullPriceLabel;

	[HideInInspector]
	public iGUIImage SubPack_CurrencyIcon;

	public string PackId;

	public StoreItemDO ItemData;

	/// <summary>
	/// Shows the subscription as not running, with no time left or check mark, until the view fills
	/// it in.
	/// </summary>
	public void Init()
	{
		SubPack_TimerContainer.enabled = false;
		SubPack_CheckmarkIcon.enabled = false;
	}
}
