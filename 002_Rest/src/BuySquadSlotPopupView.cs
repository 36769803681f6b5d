/*
 * Lets the player buy the next squad slot with gems, or sends them to the gem store when they are
 * short. UIC_Show recomputes affordability, cost and unlock-level text each time the popup shows.
 * UIC_Hide clears the purchase handler so a hidden popup can't act. The purchase button becomes
 * clickable only after fade-in finishes.
 */
using System;
using System.Collections;
using Protos;
using UnityEngine;
using iGUI;

public class BuySquadSlotPopupView : PopupView
{
	private BuySquadSlotPopupElements Elements
	{
		get
		{
			return (BuySquadSlotPopupElements)this._elements;
		}
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		this.SetPrefab("BuySquadSlotPopupV");
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_LoadState(UIC_Callback callback)
	{
		return base.UIC_LoadState(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		this.Elements.BuySquadSlot_CloseButton.clickUpCallback = new iGUIEventCallback(this.OnClose);
		this.Elements.BuySquadSlot_ExplanationLabel.label.text = LocalizationManager.Instance.Localize(
			"SQUAD_SLOT_INFO");
		this.Elements.BuySquadSlot_CostTitleLabel.label.text = LocalizationManager.Instance.Localize(
			"SQUAD_SLOT_COST_LABEL");
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		// Compares currency 1 on hand with the next slot's cost; the result picks the button label
		// and its handler.
		bool flag = this._domain.Player.CurrencyOnHand(1) >= this._domain.Squads.CostOfNextSquadSlot;
		this.Elements.BuySquadSlot_QuestionLabel.label.text = LocalizationManager.Instance.LocalizeAndFormat(
			"SQUAD_SLOT_UNLOCK_LEVEL", new object[]
			{
				this._domain.Squads.UnlockLevelOfNextSquadSlot
			}) + " " + LocalizationManager.Instance.Localize("SQUAD_SLOT_MESSAGE");
		this.Elements.BuySquadSlot_PurchaseButton.label.text = LocalizationManager.Instance.Localize(
			(!flag ) ? "SQUAD_SLOT_BUY_MORE_GEMS" : "SQUAD_SLOT_BUY");
		if (flag)
		{
			// Both handlers are wrapped by AsyncBlockInput with the overlay disabled and the wait
			// message key.
			this.Elements.BuySquadSlot_PurchaseButton.clickUpCallback = this.AsyncBlockInput(
				new iGUIEventCallback(this.DoBuySquadSlotRpcCall), BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
		}
		else
		{
			this.Elements.BuySquadSlot_PurchaseButton.clickUpCallback = this.AsyncBlockInput(
				new iGUIEventCallback(this.OnOpenCurrencyStore), BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
		}
		this.Elements.BuySquadSlot_CostLabelElement.label.text = this._domain.Squads.CostOfNextSquadSlot.ToString();
		return base.UIC_Show(callback);
	}

	public override bool UIC_Hide(UIC_Callback callback)
	{
		// Because the handler is removed here, UIC_Show must run again before the button works.
		this.Elements.BuySquadSlot_PurchaseButton.clickUpCallback = null;
		return base.UIC_Hide(callback);
	}

	public override void UIC_OnFadeInComplete()
	{
		// The purchase button becomes clickable only once the fade-in ends.
		this.Elements.BuySquadSlot_PurchaseButton.passive = false;
	}

	public override bool UseScrim
	{
		get
		{
			return true;
		}
	}

	public override void UIC_OnScrimClicked()
	{
		this.OnClose(null);
	}

	private void OnOpenCurrencyStore(iGUIElement element = null)
	{
		// The popup closes only after the store view reports that it has been shown.
		UIC_Callback callback = delegate(IView view, bool result)
		{
			this.OnClose(null);
		};
		Hashtable transitionInfo = new Hashtable();
		transitionInfo.Add("OpenTabKey", "GEMS");
		UIC.ShowView<StoreTabsPopupView>(transitionInfo, true, callback, 
			BusyOverlay.BusyOverlayMode.disabled, 0f);
	}

	private void OnClose(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		this.Destroy();
	}

	private void DoBuySquadSlotRpcCall(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		// The Completed handler destroys the popup after the call; Succeeded only plays the coin
		// sound.
		Services.BuySquadSlot(new ServiceActions
		{
			Succeeded = new Action(this.OnBuySquadSlotRpcCallSucceeded),
			Completed = new Action(this.Destroy)
		}, new BuySquadSlotRequest());
	}

	private void OnBuySquadSlotRpcCallSucceeded()
	{
		AudioPoolSystem.Instance.PlayCoinSound();
	}
}
