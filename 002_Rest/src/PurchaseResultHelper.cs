using System;

/// <summary>
/// Hands the result of a real-money purchase that finished without a caller waiting on it, such as
/// a recovered transaction, to the callback set for it.
/// </summary>
public class PurchaseResultHelper
{
	[Inject]
	private PrototypeSynergyService _synergyProxy;

	private Action<PrototypeSynergyService.PurchaseResult> _purchaseCallback;

	/// <summary>
	/// Sets the callback for the next completed purchase and lets the store credit the receipts it
	/// was holding back.
	/// </summary>
	public void SetPurchaseCallbacksAndUnblockReceiptProcessing(Action<PrototypeSynergyService.PurchaseResult> callback)
	{
		_purchaseCallback = callback;
		_synergyProxy.BlockMTXReceiptCrediting = false;
	}

	/// <summary>
	/// Calls the callback once with the result; later results go nowhere until a new callback is
	/// set.
	/// </summary>
	public void PurchaseCompleted(PrototypeSynergyService.PurchaseResult result)
	{
		Action<PrototypeSynergyService.PurchaseResult> callback = _purchaseCallback;
		_purchaseCallback = null;
		if (callback != null)
		{
			callback(result);
		}
	}
}
