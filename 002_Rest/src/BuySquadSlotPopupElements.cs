/*
 * Holds the buy-squad-slot popup's close and purchase buttons and its question, cost and
 * explanation labels; it has no behaviour of its own.
 */
using UnityEngine;

public class BuySquadSlotPopupElements : Elements
{
	[HideInInspector] public iGUI.iGUIButton BuySquadSlot_CloseButton;
	[HideInInspector] public iGUI.iGUILabel BuySquadSlot_QuestionLabel;
	[HideInInspector] public iGUI.iGUILabel BuySquadSlot_CostTitleLabel;
	[HideInInspector] public iGUI.iGUILabel BuySquadSlot_CostLabelElement;
	[HideInInspector] public iGUI.iGUIButton BuySquadSlot_PurchaseButton;
	[HideInInspector] public iGUI.iGUILabel BuySquadSlot_ExplanationLabel;	
}
