using UnityEngine;
using iGUI;

/// <summary>
/// Holds the matchmaking screen's iGUI elements: both names, the opponent's details, a place for
/// each unit of both squads (the four grid cells, then the giant), what a win brings, and the fight,
/// next and retreat buttons.
/// </summary>
public class BattleMatchmakingScreenElements : Elements
{
	[HideInInspector]
	public iGUILabel PlayerNameLabel;
	[HideInInspector]
	public iGUILabel OpponentNameLabel;
	[HideInInspector]
	public iGUILabel OpponentDetailsLabel;
	[HideInInspector]
	public CombatUnitSmartElements[] PlayerUnits;
	[HideInInspector]
	public CombatUnitSmartElements[] OpponentUnits;
	[HideInInspector]
	public MatchmakingRewardSmartElements WinReward;
	[HideInInspector]
	public iGUIButton FightButton;
	[HideInInspector]
	public iGUIButton NextButton;
	[HideInInspector]
	public iGUIButton RetreatButton;
}
