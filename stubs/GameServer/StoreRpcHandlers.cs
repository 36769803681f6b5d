// Stand-in for the game's server: the store calls (StoreRpc), cheats included.
using System;
using System.Collections.Generic;
using Protos;

/// <summary>
/// Sells the store's items for the soft currencies the player holds. An offer paid with real
/// money is never paid here: it is refused.
/// </summary>
public class StoreRpcHandlers
{
	private const int GEMS = (int)CurrencyEnum.Gems;
	private const int GOLD = (int)CurrencyEnum.Gold;
	private const int REAL_MONEY = (int)CurrencyEnum.Real_World_Currency;
	private const int PACK = (int)CurrencyEnum.Units_And_Consumables;
	private const int RUNE = (int)CurrencyEnum.Rune;
	private const int GEAR = (int)CurrencyEnum.Gear;
	private const int RICHES = 1000000;

	private readonly GameState _state;

	public StoreRpcHandlers(GameState state)
	{
		_state = state;
	}

	private PlayerResponse Player
	{
		get { return _state.Player; }
	}

	public StoreResponse GetStore(StoreRequest request)
	{
		StoreResponse response = new StoreResponse { StoreVersion = Player.Store.StoreVersion };
		response.StoreItem.AddRange(Player.Store.StoreItem);
		return response;
	}

	/// <summary>
	/// Takes the offer's price in its currency and gives the item (ItemType, Quantity), within
	/// the item's purchase limit. A pack gives Quantity units of the obtainable definitions, in their order;
	/// a rune or gear item Quantity runes or pieces of gear of the game data's definitions, in their order.
	/// </summary>
	public StoreTransactionResponse BuyItem(StoreTransactionRequest request)
	{
		StoreItem item = Player.Store.StoreItem.Find(i => i.Id == request.ItemId);
		Offer offer = item == null ? null : item.Offer.Find(o => o.PaymentCurrency == request.PaymentCurrency);
		if (offer == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No offer of " + request.ItemId + " in currency " + request.PaymentCurrency);
		}
		if (offer.PaymentCurrency == REAL_MONEY)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "Payment not received for " + request.ItemId);
		}
		PurchasedItem purchased = Player.Inventory.Purchased.Find(p => p.Id == item.Id);
		if (item.PurchaseLimit > 0 && purchased != null && purchased.Quantity >= item.PurchaseLimit)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "Purchase limit reached for " + item.Id);
		}
		_state.Take(offer.PaymentCurrency, offer.Price);
		if (purchased == null)
		{
			purchased = new PurchasedItem { Id = item.Id };
			Player.Inventory.Purchased.Add(purchased);
		}
		purchased.Quantity++;
		if (offer.PaymentCurrency == GEMS)
		{
			Player.AmountSpent += offer.Price;
		}
		InventoryDelta bought = new InventoryDelta();
		if (item.ItemType == PACK)
		{
			List<UnitDef> defs = _state.Data.GameData.Units.FindAll(u => u.Obtainable);
			for (int i = 0; i < item.Quantity; i++)
			{
				UnitDef def = defs[i % defs.Count];
				bought.Unit.Add(new Unit { DefinitionId = def.Id, Level = 1, Power = def.BasePower, Health = def.BaseHealth, CreatedTimeUtc = GameState.Now() });
			}
		}
		else if (item.ItemType == RUNE)
		{
			for (int i = 0; i < item.Quantity; i++)
			{
				RuneDef def = _state.Data.GameData.Runes[i % _state.Data.GameData.Runes.Count];
				bought.Rune.Add(new Rune { RuneDefId = def.Id, NewlyOwned = true });
			}
		}
		else if (item.ItemType == GEAR)
		{
			for (int i = 0; i < item.Quantity; i++)
			{
				bought.Gear.Add(new Gear { GearDefId = _state.Data.GameData.Gear[i % _state.Data.GameData.Gear.Count].Id });
			}
		}
		else
		{
			bought.Item.Add(new InventoryItem { Id = item.ItemType, Quantity = item.Quantity });
		}
		return new StoreTransactionResponse
		{
			Inventory = Player.Inventory,
			PurchasedResult = _state.Grant(bought),
			AmountSpent = Player.AmountSpent,
			CurrentServerTime = GameState.Now(),
			StaminaFullTime = Player.StaminaFullTime,
			EnergyFullTime = Player.EnergyFullTime
		};
	}

	/// <summary>
	/// Cheat: a fortune in gold and gems.
	/// </summary>
	public StoreTransactionResponse MakeMeRich(StoreRequest request)
	{
		InventoryDelta riches = new InventoryDelta();
		riches.Item.Add(new InventoryItem { Id = GOLD, Quantity = RICHES });
		riches.Item.Add(new InventoryItem { Id = GEMS, Quantity = RICHES });
		return new StoreTransactionResponse { Inventory = Player.Inventory, PurchasedResult = _state.Grant(riches), AmountSpent = Player.AmountSpent };
	}

	/// <summary>
	/// Energy full again, for its refresh cost in gems.
	/// </summary>
	public RefreshTransactionResponse RefreshEnergy(RefreshTransactionRequest request)
	{
		_state.Take(GEMS, Player.EnergyRefreshCost);
		Player.EnergyFullTime = GameState.Now();
		return Refreshed();
	}

	public RefreshTransactionResponse RefreshStamina(RefreshTransactionRequest request)
	{
		_state.Take(GEMS, Player.StaminaRefreshCost);
		Player.StaminaFullTime = GameState.Now();
		return Refreshed();
	}

	/// <summary>
	/// One more squad slot, for the next entry of the slot costs in gems.
	/// </summary>
	public BuySquadSlotResponse BuySquadSlot(BuySquadSlotRequest request)
	{
		string[] costs = Player.SquadSlotsCosts.Split(',');
		if (Player.SquadSlotsAvailable >= costs.Length)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "Every squad slot is open");
		}
		_state.Take(GEMS, Convert.ToInt32(costs[Player.SquadSlotsAvailable]));
		Player.SquadSlotsAvailable++;
		return new BuySquadSlotResponse { Inventory = Player.Inventory };
	}

	/// <summary>
	/// A message's award, once.
	/// </summary>
	public ClaimDelayedPurchaseResponse ClaimDelayedPurchase(ClaimDelayedPurchaseRequest request)
	{
		InterstitialMessage message = Player.InterstitialMessages.Find(m => m.Id == request.MessageId);
		if (message == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "No message " + request.MessageId);
		}
		Player.InterstitialMessages.Remove(message);
		return new ClaimDelayedPurchaseResponse { Inventory = Player.Inventory, PurchasedResult = _state.Grant(message.Award), AmountSpent = Player.AmountSpent };
	}

	private RefreshTransactionResponse Refreshed()
	{
		return new RefreshTransactionResponse
		{
			Inventory = Player.Inventory,
			CurrentServerTime = GameState.Now(),
			StaminaFullTime = Player.StaminaFullTime,
			EnergyFullTime = Player.EnergyFullTime
		};
	}
}
