/*
 * Fills a rune card from a RuneDefinitionDO: localized title, description and rarity name, the
 * rarity colour, duration, buff type and value, and the rune and buff icons loaded through
 * ResourceCacheUtil. Texture handles gathered in _textureHandles are released before each new rune
 * is shown and on Shutdown.
 */
using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// A rune's card: name, description, icon, rarity, duration and buff, shown by the reward popups.
/// </summary>
public class RuneDetailsSmartElements : Elements
{
	[HideInInspector] public iGUILabel RuneTitleLabel;
	[HideInInspector] public iGUILabel RuneDescriptionLabel;
	[HideInInspector] public iGUILabel RuneRarityLabel;
	[HideInInspector] public iGUIImage RuneImage;
	[HideInInspector] public iGUILabel DurationTitleLabel;
	[HideInInspector] public iGUILabel DurationLabel;
	[HideInInspector] public iGUIImage BoostImage;
	[HideInInspector] public iGUILabel BoostTypeLabel;
	[HideInInspector] public iGUILabel BoostValueLabel;

	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	public override void Initialize(Action initializedCallback)
	{
		// The duration title is the same for every rune, so it is set once here, not in ShowRune.
		DurationTitleLabel.label.text = LocalizationManager.Instance.Localize("RUNE_DURATION");
		base.Initialize(initializedCallback);
	}

	public void ShowRune(RuneDefinitionDO rune)
	{
		LocalizationManager localizationManager = LocalizationManager.Instance;
		// Releases the last rune's textures first, so repeated calls hold only the current rune's.
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);

		RuneTitleLabel.label.text = localizationManager.Localize(rune.Id);
		RuneDescriptionLabel.label.text = localizationManager.Localize("desc-" + rune.Id);
		// The rarity's RarityLocalizedNameEnum name is the localization key.
		RuneRarityLabel.label.text = localizationManager.Localize(((RarityLocalizedNameEnum)rune.Rarity).ToString());
		RuneRarityLabel.setColor(RarityUtils.GetColor((RarityEnum)rune.Rarity));
		// Without clearImage, the previous rune's icon stays shown until this one loads.
		ResourceCacheUtil.LoadTextureIntoIGUIImage(rune.Icon, RuneImage, _textureHandles);
		DurationLabel.label.text = RuneDefinitionDO.GetTimeSpanString(rune.Duration);
		ResourceCacheUtil.LoadTextureIntoIGUIImage(rune.BuffTypeIcon, BoostImage, _textureHandles);
		BoostTypeLabel.label.text = localizationManager.Localize("buff-type-" + rune.BuffType);
		BoostValueLabel.label.text = rune.BuffValueFormatted;
	}

	public override void Shutdown()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		base.Shutdown();
	}
}
