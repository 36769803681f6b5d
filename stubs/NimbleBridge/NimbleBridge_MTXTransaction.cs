// Stand-in for the Nimble native SDK bridge's MTX transaction: one real-money purchase and how it ended.
public class NimbleBridge_MTXTransaction
{
	internal NimbleBridge_MTXTransaction(string sku, string transactionId, string receipt, NimbleBridge_Error error)
	{
		Sku = sku;
		TransactionId = transactionId;
		Receipt = receipt;
		Error = error;
	}

	public string Sku { get; private set; }

	public string TransactionId { get; private set; }

	/// <summary>
	/// The store's receipt of a paid purchase; null when unpaid.
	/// </summary>
	public string Receipt { get; private set; }

	/// <summary>
	/// Why the purchase is unpaid; null when paid.
	/// </summary>
	public NimbleBridge_Error Error { get; private set; }
}
