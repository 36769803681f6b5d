/*
 * Asks the player to buy revives with gems, for a store item passed in through transition info.
 * The title shows the player's current revive potion count. Revive either sends a player who can't
 * afford it to the gem store through a message box, or starts a purchase and closes the popup once
 * player data changes. The change subscription is removed on destroy.
 */
using System;
using System.Collections;
using UnityEngine;
using iGUI;

public class BuyRevivePopupView : PopupView
{
	public const string ITEM_TO_PURCHASE_TRANSITION = "ITEM_TO_PURCHASE_TRANSITION";
	private const string BUY_REVIVES_TITLE = "NEXUS_NO_REVIVES_SCREEN_TITLE";
	private const string BUY_REVIVES_BODY = "NEXUS_NO_REVIVES_SCREEN_BODY";
	private const string BUY_REVIVES_COST_LABEL = "REFRESH_COST";
	private const string BUY_REVIVES_CANCEL_LABEL = "NEXUS_COMMIT_MAP_EXPLANATION_CANCEL_BUTTON";
	private const string BUY_REVIVES_REVIVE_LABEL = "NEXUS_REVIVE_UI_BUTTON";

	[Inject]
	private StorePurchaseHelper _storePurchaseHelper;
	[Inject]
	private UIController _uiController;
	private StoreItemDO _itemToPurchase;

	private BuyRevivePopupElements Elements
	{
		get
		{
			return (BuyRevivePopupElements)this._elements;
		}
	}

	public override bool GU_TopUIHomeButtonEnabled()
	{
		return false;
	}

	public override bool GU_TopUIEnabled()
	{
		return false;
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		this.SetPrefab("BuyRevivePopupV");
		return base.UIC_Initialize(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		this.Elements.TitleLabel.label.text = this._localizationManager.LocalizeAndFormat(
			BuyRevivePopupView.BUY_REVIVES_TITLE, new object[]
			{
				this._domain.Player.CurrencyOnHand((int)CurrencyEnum.Revive_Potion)
			});
		this.Elements.BodyLabel.label.text = this._localizationManager.Localize(
			BuyRevivePopupView.BUY_REVIVES_BODY);
		this.Elements.CostTitleLabel.label.text = this._localizationManager.Localize(
			BuyRevivePopupView.BUY_REVIVES_COST_LABEL);
		this.Elements.CancelButton.label.text = this._localizationManager.Localize(
			BuyRevivePopupView.BUY_REVIVES_CANCEL_LABEL);
		this.Elements.ReviveButton.label.text = this._localizationManager.Localize(
			BuyRevivePopupView.BUY_REVIVES_REVIVE_LABEL);
		this.Elements.CancelButton.clickUpCallback = new iGUIEventCallback(this.OnCancel);
		this.Elements.ReviveButton.clickUpCallback = new iGUIEventCallback(this.OnRevive);
		// A missing item is logged as an error. The popup still opens, the cost shows "ERROR", and
		// Revive does nothing but play a click.
		if (this.HasTransitionInfoItem(ITEM_TO_PURCHASE_TRANSITION))
		{
			this._itemToPurchase = (StoreItemDO)this.GetTransitionInfoItem(ITEM_TO_PURCHASE_TRANSITION);
		}
		else
		{
			this.LogError("BuyRevivePopupView requires the transition info item " 
				+ ITEM_TO_PURCHASE_TRANSITION, null);
		}
		if (this._itemToPurchase != null)
		{
			this.Elements.CostLabel.label.text = this._itemToPurchase.Offer.Price.ToString();
		}
		else
		{
			this.Elements.CostLabel.label.text = "ERROR";
		}
	}

	public override void UIC_OnScrimClicked()
	{
		this.OnCancel(null);
	}

	public override bool OnBackPressed()
	{
		this.OnCancel(null);
		return true;
	}

	private void OnRevive(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayUIButtonClick();
		// Affordability compares currency 1 on hand with the offer price.
		if (this._itemToPurchase != null && this._domain.Player.CurrencyOnHand(1) < this._itemToPurchase.Offer.Price)
		{
			this._messageManager.ShowMessage(LocalizationManager.Instance.Localize(
				"MESSAGE_CANT_AFFORD_HEADER"), LocalizationManager.Instance.Localize(
				"MESSAGE_CANT_AFFORD_BODY"), new Action(this.OnClosedMessageBox), 
				string.Empty, false, false);
		}
		else if (this._itemToPurchase != null)
		{
			// Subscribes before purchasing so that the player update caused by the purchase closes
			// the popup; UIC_Destroy removes the handler.
			this._domain.Player.OnChange += this.OnPlayerChanged;
			this._storePurchaseHelper.Purchase(this._itemToPurchase.Id, 
				PurchaseLocationEnum.BuyRevivePopupView);
		}
	}

	private void OnCancel(iGUIElement element = null)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		this.Destroy();
	}

	private void OnClosedMessageBox()
	{
		// Opens the gems tab with tab navigation and the store button turned off, so the player
		// stays on gems.
		this._uiController.ShowView<StoreTabsPopupView>(new Hashtable()
		{
			{
				"OpenTabKey",
				"GEMS"
			},
			{
				"disable_tab_navigation",
				true
			},
			{
				"disable_store_button",
				true
			}
		}, true, null, BusyOverlay.BusyOverlayMode.disabled, 0f, "CLICKCATCHER_WAIT");
	}

	private void OnPlayerChanged()
	{
		// Any player change closes the popup, not only the revive purchase.
		this.Destroy();
	}

	public override bool UIC_Destroy(UIC_Callback callback)
	{
		this._domain.Player.OnChange -= this.OnPlayerChanged;
		return base.UIC_Destroy(callback);
	}
}
