using iGUI;
using UnityEngine;

/// <summary>
/// Holds references to the widgets of the pop-up that tells of the reward an ally request brought.
/// </summary>
public class AddAllyIncentivePopupElements : Elements
{
	[HideInInspector]
	public iGUILabel AddAllyIncentivePopup_TitleLabel;
	[HideInInspector]
	public iGUILabel AddAllyIncentivePopup_MessageLabel;
	[HideInInspector]
	public iGUIButton AddAllyIncentivePopup_OkButton;
}
