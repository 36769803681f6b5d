/*
 * Holds the buy-revive popup's title, body and cost labels, its currency icon, and its cancel and
 * revive buttons, with no logic.
 */
using UnityEngine;

public class BuyRevivePopupElements : Elements
{
	[HideInInspector] public iGUI.iGUILabel TitleLabel;
	[HideInInspector] public iGUI.iGUILabel BodyLabel;
	[HideInInspector] public iGUI.iGUIImage CurrencyIconElement;
	[HideInInspector] public iGUI.iGUILabel CostTitleLabel;
	[HideInInspector] public iGUI.iGUILabel CostLabel;
	[HideInInspector] public iGUI.iGUIButton CancelButton;
	[HideInInspector] public iGUI.iGUIButton ReviveButton;
}
