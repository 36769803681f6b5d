using iGUI;
using UnityEngine;

/// <summary>
/// Controls of the popup that hands over a purchase finished while the player was away: the title
/// and message, the currency amount with its icon or the pack, and the claim button.
/// </summary>
public class TransactionCompletePopupElements : Elements
{
	[HideInInspector]
	public iGUILabel TitleLabel;

	[HideInInspector]
	public iGUILabel MessageLabel;

	[HideInInspector]
	public iGUIContainer CurrencyContainer;

	[HideInInspector]
	public iGUIImage CurrencyIconImage;

	[HideInInspector]
	public iGUILabel CurrencyLabel;

	[HideInInspector]
	public iGUIContainer PackContainer;

	[HideInInspector]
	public iGUIButton ClaimButton;
}
