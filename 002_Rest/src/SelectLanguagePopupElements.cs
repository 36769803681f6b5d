using iGUI;
using UnityEngine;

/// <summary>
/// Controls of the popup that picks the game's language: the list of languages and the close
/// button.
/// </summary>
public class SelectLanguagePopupElements : Elements
{
	[HideInInspector]
	public iGUILabel TitleLabel;

	[HideInInspector]
	public iGUIListBox LanguageListBox;

	[HideInInspector]
	public iGUIButton CloseButton;
}
