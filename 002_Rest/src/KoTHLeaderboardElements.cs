using UnityEngine;
using iGUI;

/// <summary>
/// Holds the event leaderboard's iGUI elements: the event's title, the list of players with the
/// row each is copied from, and the close button.
/// </summary>
public class KoTHLeaderboardElements : Elements
{
	[HideInInspector]
	public iGUILabel TitleLabel;
	[HideInInspector]
	public iGUIButton CloseButton;
	[HideInInspector]
	public iGUIListBox LeaderboardList;
	[HideInInspector]
	public GameObject LeaderboardItemTemplate;
}
