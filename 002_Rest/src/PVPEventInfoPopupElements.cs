using UnityEngine;
using iGUI;

/// <summary>
/// Holds the event popup's iGUI elements: the title, the place the event's own part goes, the
/// player's banners and rank, the rank rewards list with the row each bracket is copied from and
/// the selected bracket's reward, and the fight, leaderboard and close buttons.
/// </summary>
public class PVPEventInfoPopupElements : Elements
{
	[HideInInspector]
	public iGUILabel TitleLabel;
	[HideInInspector]
	public iGUIButton CloseButton;
	[HideInInspector]
	public iGUIContainer EventContainer;
	[HideInInspector]
	public iGUILabel BannersLabel;
	[HideInInspector]
	public iGUILabel RankLabel;
	[HideInInspector]
	public iGUIListBox RankRewardsList;
	[HideInInspector]
	public GameObject RankRewardTemplate;
	[HideInInspector]
	public iGUILabel SelectedRewardLabel;
	[HideInInspector]
	public iGUIImage SelectedRewardImage;
	[HideInInspector]
	public iGUIButton FightButton;
	[HideInInspector]
	public iGUIButton LeaderboardButton;
}
