using iGUI;
using UnityEngine;

/// <summary>
/// Controls of the popup that reports received incentives: the congratulations, the message drawn
/// over four shadow copies of itself, and the OK button.
/// </summary>
public class IncentiveRecievedPopupElements : Elements
{
	[HideInInspector]
	public iGUILabel IncentiveRecievedPopup_CongratsLabel;

	[HideInInspector]
	public iGUILabel IncentiveRecievedPopup_MessageLabelShadow1;

	[HideInInspector]
	public iGUILabel IncentiveRecievedPopup_MessageLabelShadow2;

	[HideInInspector]
	public iGUILabel IncentiveRecievedPopup_MessageLabelShadow3;

	[HideInInspector]
	public iGUILabel IncentiveRecievedPopup_MessageLabelShadow4;

	[HideInInspector]
	public iGUILabel IncentiveRecievedPopup_MessageLabel;

	[HideInInspector]
	public iGUIButton IncentiveRecievedPopup_OkButton;
}
