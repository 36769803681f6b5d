using System;
using System.Collections.Generic;

/// <summary>
/// Buys store items: items priced in gems or gold through the game server, items priced in real
/// money through the store service. The helper callback runs once a purchase has been credited;
/// without one, a purchase that gave units opens them on the pack opening screen.
/// </summary>
public class StorePurchaseHelper : IStorePurchaseHelper, ILifecycleAware
{
	private const string CANT_AFFORD_TITLE_KEY = "MESSAGE_CANT_AFFORD_HEADER";
	private const string CANT_AFFORD_MESSAGE_KEY = "MESSAGE_CANT_AFFORD_BODY";

	private static StorePurchaseHelper _instance;

	[Inject]
	private Domain _domain;
	[Inject]
	private PrototypeSynergyService _synergyProxy;
	[Inject]
	private MessageManager _messageManager;
	[Inject]
	private LocalizationManager _localizationManager;

	private Action _helperCallback;

	public static StorePurchaseHelper Instance
	{
		get { return _instance ?? (_instance = Injector.Instance.Get<StorePurchaseHelper>()); }
	}

	public void Reset()
	{
		_instance = null;
		_helperCallback = null;
	}

	public void SetHelperCallback(Action callback)
	{
		_helperCallback = callback;
	}

	public void ClearHelperCallback()
	{
		_helperCallback = null;
	}

	/// <summary>
	/// The tutorial's packs are the store's packs in display order: bronze the first, silver the
	/// second, gold the third.
	/// </summary>
	public void Purchase(StoreManager.FtuePackType type)
	{
		List<StoreItemDO> packs = _domain.Store.ItemsToDisplay().FindAll(item => item.ItemType == ItemType.PACK);
		packs.Sort((a, b) => a.Order.CompareTo(b.Order));
		if ((int)type >= packs.Count)
		{
			this.LogError("The store shows no " + type + " pack");
			return;
		}
		Purchase(packs[(int)type].Id, PurchaseLocationEnum.StoreTabsPopupView);
	}

	public void Purchase(string itemId, PurchaseLocationEnum purchaseLocation)
	{
		StoreItemDO storeItem;
		if (itemId == null || !_domain.Store.StoreItems.TryGetValue(itemId, out storeItem))
		{
			this.LogError("Cannot buy unknown store item " + itemId + " from " + purchaseLocation);
			Ended();
			return;
		}
		OfferDO offer = storeItem.Offer;
		_domain.PurchasingItem.ItemId = storeItem.Id;
		_domain.PurchasingItem.CurrencyType = offer.CurrencyType;
		_domain.PurchasingItem.Price = offer.Price;
		_domain.PurchasingItem.Quantity = 1;

		if (offer.CurrencyType == (int)StoreManager.RealMoney)
		{
			_domain.SetCurrentPremiumCurrencyTransactionDO(new CurrentPremiumCurrencyTransactionDO
			{
				PaymentCurrency = offer.CurrencyType,
				ItemType = storeItem.ItemType,
				ProductId = offer.ProductId.ToString(),
				PaymentAmountInCents = offer.Price
			});
			_synergyProxy.UserPurchaseItemCallback = result =>
			{
				if (result == PrototypeSynergyService.PurchaseResult.SUCCESS)
				{
					Purchased();
				}
				Ended();
			};
			_synergyProxy.PurchaseItem(offer.ProductId.ToString());
			return;
		}

		if (_domain.Player.CurrencyOnHand(offer.CurrencyType) < offer.Price)
		{
			_messageManager.ShowMessage(_localizationManager.Localize(CANT_AFFORD_TITLE_KEY), _localizationManager.Localize(CANT_AFFORD_MESSAGE_KEY));
			Ended();
			return;
		}
		Services.BuyItem(new ServiceActions(succeeded: Purchased, completed: Ended), new Protos.StoreTransactionRequest
		{
			ItemId = storeItem.Id,
			PaymentCurrency = offer.CurrencyType,
			StorePlatform = Client.Instance.GetStorePlatform(),
			StoreVersion = _domain.Store.Version
		});
	}

	private void Purchased()
	{
		if (_helperCallback != null)
		{
			_helperCallback();
		}
		else if (_domain.PackContents.Units.Count > 0)
		{
			UIController.Instance.DestroyAllPopups();
			StateController.Instance.EnterState<PackOpeningScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips);
		}
	}

	/// <summary>
	/// Each purchase ends here, bought or not: the store, whose purchase buttons block its input
	/// until then, takes input again.
	/// </summary>
	private void Ended()
	{
		StoreTabsPopupView store = UIC.GetView<StoreTabsPopupView>();
		if (store != null)
		{
			store.UnblockInput();
		}
	}
}
