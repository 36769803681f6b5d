/*
 * Tracks a map node button's selection. Setting Selected enables exactly one of the selected and
 * unselected images.
 */
using UnityEngine;

public class MapButtonSmartElements : Elements
{
	public iGUI.iGUIImage NodeSelectedImage;

	public iGUI.iGUIImage NodeUnselectedImage;

	public iGUI.iGUIImage MapImage;

	public iGUI.iGUIButton MapButton;

	private bool mSelected;

	public bool Selected
	{
		get
		{
			return mSelected;
		}
		set
		{
			mSelected = value;
			NodeSelectedImage.setEnabled(value);
			NodeUnselectedImage.setEnabled(!value);
		}
	}
}
