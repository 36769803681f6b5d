using UnityEngine;
using iGUI;

/// <summary>
/// Holds the leaderboard popup's iGUI elements: the leaderboard, missions and history tabs, the
/// player's rank and trophies, the list of players with the row each is copied from, the missions
/// list with its row and the count of claimed missions, and the battle history with its row.
/// </summary>
public class LeaderboardPopupElements : Elements
{
	[HideInInspector]
	public iGUIButton CloseButton;
	[HideInInspector]
	public iGUIButton LeaderboardTabButton;
	[HideInInspector]
	public iGUIButton MissionsTabButton;
	[HideInInspector]
	public iGUIButton HistoryTabButton;

	[HideInInspector]
	public iGUIContainer LeaderboardContainer;
	[HideInInspector]
	public iGUILabel PlayerRankLabel;
	[HideInInspector]
	public iGUIListBox LeaderboardList;
	[HideInInspector]
	public GameObject LeaderboardItemTemplate;

	[HideInInspector]
	public iGUIContainer MissionsContainer;
	[HideInInspector]
	public iGUILabel MissionTotalsLabel;
	[HideInInspector]
	public iGUIListBox MissionsList;
	[HideInInspector]
	public GameObject MissionLineTemplate;

	[HideInInspector]
	public iGUIContainer HistoryContainer;
	[HideInInspector]
	public iGUIListBox HistoryList;
	[HideInInspector]
	public GameObject HistoryLineTemplate;
}
