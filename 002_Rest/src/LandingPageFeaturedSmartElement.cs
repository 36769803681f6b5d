/*
 * Holds hidden-from-inspector references to a featured landing-page category's container, button,
 * label and image.
 */
using UnityEngine;

public class LandingPageFeaturedSmartElement : Elements
{
	[HideInInspector]
	public iGUI.iGUIContainer MainContainer;

	[HideInInspector]
	public iGUI.iGUIButton CategoryButton;

	[HideInInspector]
	public iGUI.iGUILabel CategoryLabel;

	[HideInInspector]
	public iGUI.iGUIImage CategoryImage;
}
