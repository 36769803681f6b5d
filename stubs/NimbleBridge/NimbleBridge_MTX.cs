// Stand-in for the Nimble native SDK bridge's MTX (real-money store) purchases. A purchase answers
// unpaid: the person cancelled (error code NimbleBridge_MTX.PurchaseCancelled). Only a test's own
// code may set NimbleBridge_MTX.TestNextPurchasePaid to have the next purchase answer paid;
// nothing in the game or the host may set it. The store's catalog holds the products the game
// sells for real money at their prices in US dollars, as the game's store items name them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

public class NimbleBridge_MTX
{
	public const int PurchaseCancelled = 1;

	private static readonly NimbleBridge_MTX _component = new NimbleBridge_MTX();

	private static long _lastTransactionId;

	private readonly Dictionary<string, decimal> _catalog = new Dictionary<string, decimal>();

	/// <summary>
	/// For a test's own code only: the next purchase answers paid (then this is false again).
	/// </summary>
	public static bool TestNextPurchasePaid { get; set; }

	public static NimbleBridge_MTX GetComponent()
	{
		return _component;
	}

	/// <summary>
	/// Fills the catalog with each product's sku and price in US dollars; the callback runs at once,
	/// as the store has it on the device.
	/// </summary>
	public void RefreshAvailableCatalogItems(IDictionary<string, decimal> prices, Action callback)
	{
		foreach (KeyValuePair<string, decimal> price in prices)
		{
			_catalog[price.Key] = price.Value;
		}
		callback();
	}

	/// <summary>
	/// The catalog's price of the product as the store shows it ("$4.99"); empty for a product the
	/// catalog lacks.
	/// </summary>
	public string GetFormattedPrice(string sku)
	{
		decimal price;
		return sku != null && _catalog.TryGetValue(sku, out price) ? price.ToString("C2", CultureInfo.GetCultureInfo("en-US")) : string.Empty;
	}

	/// <summary>
	/// The store answers later, as the person acts on its dialog: on a later turn of the calling
	/// thread's SynchronizationContext (the engine's frame loop) when there is one, else at once.
	/// A paid transaction's receipt is "stand-in:" + sku + ":" + transaction id.
	/// </summary>
	public void PurchaseItem(string sku, Action<NimbleBridge_MTXTransaction> callback)
	{
		string transactionId = Interlocked.Increment(ref _lastTransactionId).ToString();
		NimbleBridge_MTXTransaction transaction;
		if (TestNextPurchasePaid)
		{
			TestNextPurchasePaid = false;
			transaction = new NimbleBridge_MTXTransaction(sku, transactionId, "stand-in:" + sku + ":" + transactionId, null);
		}
		else
		{
			transaction = new NimbleBridge_MTXTransaction(sku, transactionId, null, new NimbleBridge_Error(PurchaseCancelled, "The purchase was cancelled."));
		}
		SynchronizationContext context = SynchronizationContext.Current;
		if (context == null)
		{
			callback(transaction);
		}
		else
		{
			context.Post(delegate { callback(transaction); }, null);
		}
	}
}
