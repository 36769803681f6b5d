using iGUI;
using UnityEngine;

/// <summary>
/// Holds references to the widgets of the pop-up that asks the player, after a battle, to invite
/// friends.
/// </summary>
public class SocialInviteFriendsPopupElements : Elements
{
	[HideInInspector]
	public iGUILabel SocialInviteFriendsPopup_TitleLabel;
	[HideInInspector]
	public iGUILabel SocialInviteFriendsPopup_MessageLabel;
	[HideInInspector]
	public iGUIButton SocialInviteFriendsPopup_InviteButton;
	[HideInInspector]
	public iGUIButton SocialInviteFriendsPopup_CloseButton;
}
