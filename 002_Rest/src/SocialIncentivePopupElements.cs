using iGUI;
using UnityEngine;

/// <summary>
/// Holds references to the widgets of the pop-up that invites friends for the viral incentive.
/// </summary>
public class SocialIncentivePopupElements : Elements
{
	[HideInInspector]
	public iGUILabel SocialIncentivePopup_TitleLabel;
	[HideInInspector]
	public iGUILabel SocialIncentivePopup_MessageLabel;
	[HideInInspector]
	public iGUIImage SocialIncentivePopup_IncentiveImage;
	[HideInInspector]
	public iGUILabel SocialIncentivePopup_IncentiveQuantityLabel;
	[HideInInspector]
	public iGUIButton SocialIncentivePopup_InviteEmailButton;
	[HideInInspector]
	public iGUIButton SocialIncentivePopup_InviteSMSButton;
	[HideInInspector]
	public iGUIButton SocialIncentivePopup_CloseButton;
}
