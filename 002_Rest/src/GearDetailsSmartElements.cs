/*
 * Fills a gear card's labels and icon from a gear definition. It releases the texture handles held
 * for the previous gear before loading the new icon, and releases them again on shutdown.
 */
using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// A gear card: title, icon, rarity and description, shown by the reward popups.
/// </summary>
public class GearDetailsSmartElements : Elements
{
	[HideInInspector] public iGUILabel GearTitleLabel;
	[HideInInspector] public iGUILabel GearRarityLabel;
	[HideInInspector] public iGUIImage GearImage;
	[HideInInspector] public iGUILabel GearDescriptionLabel;

	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	public void ShowGear(GearDefinitionDO gear)
	{
		LocalizationManager localizationManager = LocalizationManager.Instance;
		// Releasing first keeps a reused card from holding on to the previous gear's icon texture.
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);

		GearTitleLabel.label.text = localizationManager.Localize(gear.Title);
		// The rarity's number is reread as a RarityLocalizedNameEnum, and that member's name
		// serves as the localization key.
		GearRarityLabel.label.text = localizationManager.Localize(((RarityLocalizedNameEnum)gear.Rarity).ToString());
		GearRarityLabel.setColor(RarityUtils.GetColor(gear.Rarity));
		ResourceCacheUtil.LoadTextureIntoIGUIImage(gear.Icon, GearImage, _textureHandles);
		GearDescriptionLabel.label.text = localizationManager.Localize(gear.Description);
	}

	public override void Shutdown()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		base.Shutdown();
	}
}
