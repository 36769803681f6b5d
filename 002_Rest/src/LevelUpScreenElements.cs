using iGUI;
using UnityEngine;

/// <summary>
/// Controls of the screen that shows each unit that levelled up: its name, rarity header and
/// label, level, experience, power and health with their gains, the experience bar, and the
/// full-screen button that goes on.
/// </summary>
public class LevelUpScreenElements : Elements
{
	[HideInInspector]
	public iGUIButton FullScreenButton;

	[HideInInspector]
	public iGUILabel TitleLabel;

	[HideInInspector]
	public iGUILabel TapToContinueLabel;

	[HideInInspector]
	public iGUIContainer LevelUpContainer;

	[HideInInspector]
	public iGUILabel LevelUpTitleLabel;

	[HideInInspector]
	public iGUILabel LevelUpRarityLabel;

	[HideInInspector]
	public iGUIImage LevelUpCommonHeader;

	[HideInInspector]
	public iGUIImage LevelUpUncommonHeader;

	[HideInInspector]
	public iGUIImage LevelUpRareHeader;

	[HideInInspector]
	public iGUIImage LevelUpEpicHeader;

	[HideInInspector]
	public iGUIImage LevelUpLegendaryHeader;

	[HideInInspector]
	public iGUIImage LevelUpMythicHeader;

	[HideInInspector]
	public iGUILabel LevelUpScreen_LevelLabel;

	[HideInInspector]
	public iGUILabel XP;

	[HideInInspector]
	public iGUILabel LevelUpXPLabel;

	[HideInInspector]
	public iGUICGProgressBar LevelXPBar;

	[HideInInspector]
	public iGUILabel Power;

	[HideInInspector]
	public iGUILabel LevelUpPowerLabel;

	[HideInInspector]
	public iGUILabel Health;

	[HideInInspector]
	public iGUILabel LevelUpHealthLabel;
}
