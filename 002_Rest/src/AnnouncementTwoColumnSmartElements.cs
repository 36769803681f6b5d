/*
 * Puts the given text and texture into the row's label and image; its caller sizes the row.
 */
using iGUI;
using UnityEngine;

public class AnnouncementTwoColumnSmartElements : Elements, ILoggable
{
	[HideInInspector]
	public iGUILabel Text;

	[HideInInspector]
	public iGUIImage InterstitialImage;

	public void Initialize(string text, Texture interstitialImage)
	{
		Text.label.text = text;
		InterstitialImage.image = interstitialImage;
	}
}
