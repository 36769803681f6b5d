/*
 * Holds references to the level-up tutorial popup's containers, label, go and skip buttons and
 * guide image, with no behaviour of its own.
 */
using iGUI;
using UnityEngine;

public class LevelUpTutorialMessagePopupElements : Elements
{
	[HideInInspector]
	public iGUIContainer LevelUpTutorialMessage;

	[HideInInspector]
	public iGUIContainer LevelUpTutorialMessageContainer;

	[HideInInspector]
	public iGUILabel LevelUpLabel;

	[HideInInspector]
	public iGUIButton LevelUpGoButton;

	[HideInInspector]
	public iGUIButton LevelUpSkipButton;

	[HideInInspector]
	public iGUIImage LevelUpGuideImage;
}
