/*
 * Holds the widget references of the buy-energy popup: close, battle and refill buttons, a
 * currency icon, cost and question labels, and labels for the next energy and a timer. It has no
 * behaviour of its own.
 */
using UnityEngine;

public class BuyEnergyPopupElements : Elements
{
	[HideInInspector] public iGUI.iGUIButton CloseButton;
	[HideInInspector] public iGUI.iGUIContainer BuyContentContainerElement;
	[HideInInspector] public iGUI.iGUILabel QuestionLabel;
	[HideInInspector] public iGUI.iGUILabel CostTitleLabel;
	[HideInInspector] public iGUI.iGUIImage CurrencyIconElement;
	[HideInInspector] public iGUI.iGUILabel CostLabelElement;
	[HideInInspector] public iGUI.iGUILabel NextEnergyLabel;
	[HideInInspector] public iGUI.iGUIButton BattleButton;
	[HideInInspector] public iGUI.iGUIButton RefillButton;
	[HideInInspector] public iGUI.iGUILabel TimerLabel;
}
