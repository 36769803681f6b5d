/*
 * Holds the element references for a fortify confirmation popup. These are the title, body,
 * current health and power, and the bonus health and power with rarity, faction and tier
 * breakdowns in their containers. It also holds a slot scroll view and confirm and cancel buttons
 * with their labels. There is no logic of its own.
 */
using UnityEngine;
using iGUI;

public class FortifyConfirmPopupElements : Elements
{
	/// <summary>
	/// Unlike the element references below, this field has no HideInInspector, so it is visible in
	/// the Inspector.
	/// </summary>
	public GridLayout GridLayout;

	#region ElementsReferences
	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_BonusHealth;
	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_BonusPower;
	[HideInInspector]
	public iGUIButton FortifyConfirmPopup_ConfirmButton;
	[HideInInspector]
	public iGUIButton FortifyConfirmPopup_CancelButton;
	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_Body;
	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_Title;
	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_ConfirmLabel;
	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_CancelLabel;
	[HideInInspector]
	public iGUIScrollView FortifyConfirmPopup_SlotScrollView;

	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_RarityBonusHealth;
	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_FactionBonusHealth;
	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_TierBonusHealth;

	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_RarityBonusPower;
	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_FactionBonusPower;
	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_TierBonusPower;

	[HideInInspector]
	public iGUIContainer FortifyConfirm_BonusContainerHealth;
	[HideInInspector]
	public iGUIContainer FortifyConfirm_BonusContainerPower;

	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_Health;
	[HideInInspector]
	public iGUILabel FortifyConfirmPopup_Power;

	#endregion
}
