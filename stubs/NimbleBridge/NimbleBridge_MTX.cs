// Stand-in for the Nimble native SDK bridge's MTX (real-money store) purchases. A purchase answers
// unpaid: the person cancelled (error code NimbleBridge_MTX.PurchaseCancelled). Only a test's own
// code may set NimbleBridge_MTX.TestNextPurchasePaid to have the next purchase answer paid;
// nothing in the game or the host may set it.
using System;
using System.Threading;

public class NimbleBridge_MTX
{
	public const int PurchaseCancelled = 1;

	private static readonly NimbleBridge_MTX _component = new NimbleBridge_MTX();

	private static long _lastTransactionId;

	/// <summary>
	/// For a test's own code only: the next purchase answers paid (then this is false again).
	/// </summary>
	public static bool TestNextPurchasePaid { get; set; }

	public static NimbleBridge_MTX GetComponent()
	{
		return _component;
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
