using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// One rune icon, in the runes roster tray or in an activation slot: the rune's icon and buff value,
/// and a button whose userData is the rune's UUID, so its press and hover handlers can tell which
/// rune it is.
/// </summary>
public class RuneRosterSmartElements : Elements
{
	[HideInInspector] public iGUIContainer RuneRosterSmartContainer;
	[HideInInspector] public iGUIContainer RuneIconContainer;
	[HideInInspector] public iGUIImage RuneTrayBackgroundImage;
	[HideInInspector] public iGUIImage RuneImage;
	[HideInInspector] public iGUILabel RuneValueLabel;
	[HideInInspector] public iGuiNineSlice SelectionImage;
	[HideInInspector] public iGUIButton RuneButton;

	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	public void SetData(RuneDO rune, iGUIEventCallback clickDown, iGUIEventCallback mouseOver, iGUIEventCallback mouseOut)
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(rune.Icon, RuneImage, _textureHandles);
		RuneValueLabel.label.text = rune.BuffValueFormatted;

		RuneButton.userData = rune.UUID;
		RuneButton.clickDownCallback = clickDown;
		RuneButton.mouseOverCallback = mouseOver;
		RuneButton.mouseOutCallback = mouseOut;

		SelectionImage.setEnabled(false);
	}

	/// <summary>
	/// In the tray a rune shows its background and its buff value.
	/// </summary>
	public void SetTrayVisibility()
	{
		RuneTrayBackgroundImage.setEnabled(true);
		RuneValueLabel.setEnabled(true);
	}

	/// <summary>
	/// In a slot the slot shows the rune's value, so the icon stands alone.
	/// </summary>
	public void SetSlotVisibility()
	{
		RuneTrayBackgroundImage.setEnabled(false);
		RuneValueLabel.setEnabled(false);
	}

	private void OnDestroy()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
	}
}
