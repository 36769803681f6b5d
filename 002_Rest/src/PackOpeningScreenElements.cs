using iGUI;
using UnityEngine;

/// <summary>
/// Controls of the pack opening screen: the skip, next and buy another buttons, the unit's details,
/// the rune, gear and tome that came with it with their bursts, the buttons to the squad, runes and
/// training screens with the rune badge, and the tutorial's scrim and glow.
/// </summary>
public class PackOpeningScreenElements : Elements
{
	[HideInInspector]
	public iGUIContainer NextButtonsContainer;

	[HideInInspector]
	public iGUIButton SkipButton;

	[HideInInspector]
	public iGUIButton nextButton;

	[HideInInspector]
	public iGUIButton BuyAnotherButton;

	[HideInInspector]
	public iGUIContainer UnitDetailsContainer;

	/// <summary>
	/// The unit shown, in the unit details container.
	/// </summary>
	[HideInInspector]
	public UnitDetailsSmartElements UnitDetails;

	[HideInInspector]
	public iGUIContainer RuneContainer;

	[HideInInspector]
	public iGUIImage RuneImage;

	[HideInInspector]
	public iGUIImage RuneBurstImage;

	[HideInInspector]
	public iGUIImage RuneFtueGlow;

	[HideInInspector]
	public iGUIContainer GearContainer;

	[HideInInspector]
	public iGUIImage GearImage;

	[HideInInspector]
	public iGUIImage GearBurstImage;

	[HideInInspector]
	public iGUIContainer TomeContainer;

	[HideInInspector]
	public iGUIImage TomeImage;

	[HideInInspector]
	public iGUIImage TomeBurstImage;

	[HideInInspector]
	public iGUIContainer SquadButtonsContainer;

	[HideInInspector]
	public iGUIButton PackOpenSquadButton;

	[HideInInspector]
	public iGUIButton PackOpenRunesButton;

	[HideInInspector]
	public iGUIButton PackOpenTrainingButton;

	[HideInInspector]
	public iGUIContainer RuneBadgeContainer;

	[HideInInspector]
	public iGUILabel RuneBadgeLabel;

	[HideInInspector]
	public iGUIImage PackOpeningFtueScrim;
}
