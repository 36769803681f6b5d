using iGUI;
using UnityEngine;

/// <summary>
/// Controls of the player level up popup: the new level, what a level up gives, the gold and energy
/// rewards, and the background that takes the tap to go on.
/// </summary>
public class PlayerLevelUpPopupElements : Elements
{
	[HideInInspector]
	public iGUIImage PlayerLevelUp_Background;

	[HideInInspector]
	public iGUILabel LevelUpLabel;

	[HideInInspector]
	public iGUILabel LevelUpMessage1;

	[HideInInspector]
	public iGUILabel LevelUpMessage2;

	[HideInInspector]
	public iGUILabel LevelUpMessage3;

	[HideInInspector]
	public iGUIContainer GoldRewardContainer;

	[HideInInspector]
	public iGUILabel GoldRewardLabel;

	[HideInInspector]
	public iGUIContainer EnergyRewardContainer;

	[HideInInspector]
	public iGUILabel EnergyRewardLabel;

	[HideInInspector]
	public iGUILabel TapToContinueLabel;

	/// <summary>
	/// Shows the rise of the maximum energy, or nothing when it did not rise.
	/// </summary>
	public void SetupEnergyReward(int energyMaxGain)
	{
		EnergyRewardContainer.setEnabled(energyMaxGain > 0);
		EnergyRewardLabel.label.text = "+" + energyMaxGain;
	}
}
