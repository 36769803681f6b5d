/*
 * Holds references to the widgets of a node completion screen: in-progress and mastery
 * backgrounds, labels for completion, unlocks, victories and gold and gem payouts, a whole-screen
 * image and a tap prompt. It contains no logic.
 */
using UnityEngine;
using iGUI;

public class PVENodeCompletionScreenElements : Elements
{
	[HideInInspector]
	public iGUIImage InProgressBackgroundImage;
	[HideInInspector]
	public iGUIImage MasteryBackgroundImage;
	
	[HideInInspector]
	public iGUILabel QuestCompleteLabel;

	[HideInInspector]
	public iGUILabel UnlockedLabel;
	
	[HideInInspector]
	public iGUILabel InProgressVictoriesLabel;
	
	[HideInInspector]
	public iGUILabel GoldPayoutLabel;
	
	[HideInInspector]
	public iGUILabel MasteryVictoriesLabel;
	
	[HideInInspector]
	public iGUILabel GemsPayoutLabel;

	/// <summary>
	/// WholeScreenButton is declared as an iGUIImage, not an iGUIButton.
	/// </summary>
	[HideInInspector]
	public iGUIImage WholeScreenButton;

	[HideInInspector]
	public iGUILabel TapAnywhereLabel;

}
