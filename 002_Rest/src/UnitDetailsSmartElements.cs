using System;
using System.Collections.Generic;
using iGUI;
using Protos;
using UnityEngine;

/// <summary>
/// A hero's card: portrait, name, rarity, level, power and health, either at the hero's first level
/// or at its highest, or of a hero of the roster as it stands, with its evolve offered when its
/// definition names an evo upgrade.
/// </summary>
public class UnitDetailsSmartElements : Elements
{
	/// <summary>
	/// The tomes an evolve takes (EvoUpgradeUnitService takes one from the wallet).
	/// </summary>
	private const int EVOLVE_TOME_COST = 1;

	[HideInInspector] public iGUIImage UnitPortraitImage;
	[HideInInspector] public iGUILabel UnitNameLabel;
	[HideInInspector] public iGUILabel UnitRarityLabel;
	[HideInInspector] public iGUILabel UnitLevelLabel;
	[HideInInspector] public iGUILabel UnitPowerLabel;
	[HideInInspector] public iGUILabel UnitHealthLabel;
	[HideInInspector] public iGUIButton UnitEvolveButton;
	/// <summary>
	/// Called with the hero of ShowUnit once its evolve has come back from the server.
	/// </summary>
	public Action<UnitDO> Evolved;
	/// <summary>
	/// Set where the unit is only shown (pack opening): its slots take no input.
	/// </summary>
	[HideInInspector] public bool ReadOnlySlots;

	private readonly List<ResourceHandle> _textureHandles = new List<ResourceHandle>();
	private UnitDO _unit;

	/// <summary>
	/// The hero as it stands, with the evolve button when its definition evolves.
	/// </summary>
	public void ShowUnit(UnitDO unit)
	{
		_unit = unit;
		ShowUnit(unit.UnitDef, unit.Level, unit.Power, unit.Health);
		UnitEvolveButton.setEnabled(EvolvesTo(unit.UnitDef) != null);
		UnitEvolveButton.clickUpCallback = OnEvolve;
	}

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

	private static UnitDefinitionDO EvolvesTo(UnitDefinitionDO unitDef)
	{
		int id;
		return int.TryParse(unitDef.EvoUpgradeId, out id) ? Injector.Instance.Get<Domain>().UnitDefinitions.FindUnitDefinition(id) : null;
	}

	/// <summary>
	/// The ascension message names the two heroes and gives the tomes the evolve costs and, in its
	/// footer, the tomes the player holds; yes sends the evolve, which the server refuses when the
	/// tomes don't reach.
	/// </summary>
	private void OnEvolve(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		LocalizationManager localizationManager = LocalizationManager.Instance;
		int tomes = Mathf.Max(0, Injector.Instance.Get<Domain>().Player.CurrencyOnHand((int)CurrencyEnum.Tome));
		MessageManager.Instance.ShowAscensionMessage(
			localizationManager.LocalizeAndFormat("ASCEND_MESSAGE", localizationManager.Localize(_unit.UnitDef.DefaultName), localizationManager.Localize(EvolvesTo(_unit.UnitDef).DefaultName)),
			EVOLVE_TOME_COST.ToString(),
			localizationManager.LocalizeAndFormat("ASCEND_TOMES_OWNED", tomes),
			Evolve);
	}

	private void Evolve()
	{
		UnitDO unit = _unit;
		EvoUpgradeUnitRequest request = new EvoUpgradeUnitRequest();
		request.UnitId = unit.UUID;
		Injector.Instance.Get<EvoUpgradeUnitService>().Call(new ServiceActions(
			succeeded: () =>
			{
				ShowUnit(unit);
				if (Evolved != null)
				{
					Evolved(unit);
				}
			},
			failed: error => MessageManager.Instance.ShowGeneralErrorMessage()), request);
	}

	public override void Shutdown()
	{
		ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);
		base.Shutdown();
	}
}
