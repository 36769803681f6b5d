/*
 * Fills one matchmaking reward tag with either a quantity label on the short background or free
 * description text on the long background. It also loads an icon into texture handles, which are
 * released on destroy or before SetIcon loads a new icon.
 */
using System.Collections.Generic;
using UnityEngine;
using iGUI;

public class MatchmakingRewardSmartElements : Elements
{
	/// <summary>
	/// N0 adds group separators and no decimals, so 1234 becomes +1,234 under a culture that groups
	/// with commas.
	/// </summary>
	private const string QUANTITY_FORMAT = "+{0:N0}";

	[HideInInspector]
	public iGUILabel quantityLabel;

	[HideInInspector]
	public iGUIImage iconImage;

	[HideInInspector]
	public iGUIContainer matchmakingRewardItemContainer;

	[HideInInspector]
	public iGUIImage TagBackgroundShort;

	[HideInInspector]
	public iGUIImage TagBackgroundLong;

	private List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
	
	public void SetData(int quantity, string iconName)
	{
		quantityLabel.label.text = string.Format(QUANTITY_FORMAT,quantity);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(iconName, iconImage, _textureHandles, null, null, true);
		matchmakingRewardItemContainer.setEnabled(true);

		TagBackgroundLong.setEnabled(false);
		TagBackgroundShort.setEnabled(true);
	}
	
	public void SetLabelText(string description)
	{
		quantityLabel.label.text = description;
		TagBackgroundLong.setEnabled(true);
		TagBackgroundShort.setEnabled(false);
	}
	
	public void SetIcon(string iconName)
	{
		// Releasing first keeps only the newest icon's texture held.
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(iconName, iconImage, _textureHandles, null, null, true);
	}
	
	public void OnDestroy()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
	}
}
