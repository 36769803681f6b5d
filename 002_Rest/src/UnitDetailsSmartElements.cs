using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// A hero's card: portrait, name, rarity, level, power and health, either at the hero's first level
/// or at its highest.
/// </summary>
public class UnitDetailsSmartElements : Elements
{
	[HideInInspector] public iGUIImage UnitPortraitImage;
	[HideInInspector] public iGUILabel UnitNameLabel;
	[HideInInspector] public iGUILabel UnitRarityLabel;
	[HideInInspector] public iGUILabel UnitLevelLabel;
	[HideInInspector] public iGUILabel UnitPowerLabel;
	[HideInInspector] public iGUILabel UnitHealthLabel;
	/// <summary>
	/// Set where the unit is only shown (pack opening): its slots take no input.
	/// </summary>
	[HideInInspector] public bool ReadOnlySlots;

	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

	/// <summary>
	/// The hero at level 1.
	/// </summary>
	public void ShowBaseUnit(UnitDefinitionDO unitDef)
	{
		ShowUnit(unitDef, 1, unitDef.BasePower, unitDef.BaseHealth);
	}

	/// <summary>
	/// The hero at its highest level, with the most its fortify slots can add when
	/// withFortifyBonus is set.
	/// </summary>
	public void ShowMaxUnit(UnitDefinitionDO unitDef, bool withFortifyBonus)
	{
		ShowUnit(unitDef, unitDef.MaxLevel,
			unitDef.PowerAtMaxLevel + (withFortifyBonus ? unitDef.MaxFortifyPowerBonus : 0),
			unitDef.HealthAtMaxLevel + (withFortifyBonus ? unitDef.MaxFortifyHealthBonus : 0));
	}

	private void ShowUnit(UnitDefinitionDO unitDef, int level, int power, int health)
	{
		LocalizationManager localizationManager = LocalizationManager.Instance;
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);

		ResourceCacheUtil.LoadTextureIntoIGUIImage(unitDef.ThumbImage, UnitPortraitImage, _textureHandles);
		UnitNameLabel.label.text = localizationManager.Localize(unitDef.DefaultName);
		UnitRarityLabel.label.text = localizationManager.Localize(((RarityLocalizedNameEnum)unitDef.Rarity).ToString());
		UnitRarityLabel.setColor(RarityUtils.GetColor((RarityEnum)unitDef.Rarity));
		UnitLevelLabel.label.text = level.ToString();
		UnitPowerLabel.label.text = power.ToString();
		UnitHealthLabel.label.text = health.ToString();
	}

	public override void Shutdown()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		base.Shutdown();
	}
}
