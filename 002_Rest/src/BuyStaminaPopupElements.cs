/*
 * Holds the widget references of the buy-stamina popup: close, quest and refill buttons, a
 * currency icon, cost and question labels, and labels for the next stamina and a timer. It has no
 * behaviour.
 */
using UnityEngine;

public class BuyStaminaPopupElements : Elements
{
	[HideInInspector] public iGUI.iGUIButton CloseButton;
	[HideInInspector] public iGUI.iGUIContainer BuyContentContainerElement;
	[HideInInspector] public iGUI.iGUILabel QuestionLabel;
	[HideInInspector] public iGUI.iGUILabel CostTitleLabel;
	[HideInInspector] public iGUI.iGUIImage CurrencyIconElement;
	[HideInInspector] public iGUI.iGUILabel CostLabelElement;
	[HideInInspector] public iGUI.iGUILabel NextStaminaLabel;
	[HideInInspector] public iGUI.iGUIButton QuestButton;
	[HideInInspector] public iGUI.iGUIButton RefillButton;
	[HideInInspector] public iGUI.iGUILabel TimerLabel;
}
