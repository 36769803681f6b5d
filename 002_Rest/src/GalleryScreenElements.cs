using iGUI;
using UnityEngine;

/// <summary>
/// Controls of the gallery screen: the hero shown at its highest level (name, rarity, level, power
/// and health), the buttons of the four promotion tiers, the next and previous buttons that step
/// through the promotion groups, and the material an unowned hero is drawn with.
/// </summary>
public class GalleryScreenElements : Elements
{
	[HideInInspector]
	public iGUIButton GalleryScreen_NextButton;

	[HideInInspector]
	public iGUIButton GalleryScreen_PreviousButton;

	[HideInInspector]
	public iGUIButton GalleryScreen_Tier1Button;

	[HideInInspector]
	public iGUIButton GalleryScreen_Tier2Button;

	[HideInInspector]
	public iGUIButton GalleryScreen_Tier3Button;

	[HideInInspector]
	public iGUIButton GalleryScreen_Tier4Button;

	[HideInInspector]
	public iGUILabel GalleryScreen_NameLabel;

	[HideInInspector]
	public iGUILabel GalleryScreen_RarityLabel;

	[HideInInspector]
	public iGUILabel GalleryScreen_LevelLabel;

	[HideInInspector]
	public iGUILabel GalleryScreen_PowerLabel;

	[HideInInspector]
	public iGUILabel GalleryScreen_HealthLabel;

	/// <summary>
	/// Draws a hero the player does not own as a shadow.
	/// </summary>
	public Material ShadowUnitMaterial;

	/// <summary>
	/// Shows the tier's button pressed and the others free.
	/// </summary>
	public void SelectPromotionLevel(int promotionLevel)
	{
		iGUIButton[] tierButtons = { GalleryScreen_Tier1Button, GalleryScreen_Tier2Button, GalleryScreen_Tier3Button, GalleryScreen_Tier4Button };
		for (int i = 0; i < tierButtons.Length; ++i)
		{
			tierButtons[i].passive = i == promotionLevel;
		}
	}

	/// <summary>
	/// Shows the hero's name, rarity, and level, power and health at its highest level.
	/// </summary>
	public void ShowMaxUnit(UnitDefinitionDO unitDef)
	{
		LocalizationManager localizationManager = LocalizationManager.Instance;
		GalleryScreen_NameLabel.label.text = localizationManager.Localize(unitDef.DefaultName);
		GalleryScreen_RarityLabel.label.text = localizationManager.Localize(((RarityLocalizedNameEnum)unitDef.Rarity).ToString());
		GalleryScreen_RarityLabel.setColor(RarityUtils.GetColor((RarityEnum)unitDef.Rarity));
		GalleryScreen_LevelLabel.label.text = unitDef.MaxLevel.ToString();
		GalleryScreen_PowerLabel.label.text = unitDef.PowerAtMaxLevel.ToString();
		GalleryScreen_HealthLabel.label.text = unitDef.HealthAtMaxLevel.ToString();
	}
}
