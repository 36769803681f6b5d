using iGUI;
using UnityEngine;

/// <summary>
/// Controls of the popup that picks the player's country: the list of countries and the close
/// button.
/// </summary>
public class SelectCountryPopupElements : Elements
{
	[HideInInspector]
	public iGUILabel TitleLabel;

	[HideInInspector]
	public iGUIListBox CountryListBox;

	[HideInInspector]
	public iGUIButton CloseButton;
}
