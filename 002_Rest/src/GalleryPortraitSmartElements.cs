using iGUI;
using UnityEngine;

/// <summary>
/// One portrait of a gallery page: the hero's picture, which opens the hero, and a mark for what
/// is new about it.
/// </summary>
public class GalleryPortraitSmartElements : Elements
{
	[HideInInspector]
	public iGUIButton PortraitButton;

	[HideInInspector]
	public iGUIImage PortraitImage;

	[HideInInspector]
	public iGUILabel PortraitNewLabel;
}
