/// <summary>
/// The store item being bought with real money, kept while the purchase is credited.
/// </summary>
public class CurrentPremiumCurrencyTransactionDO : DomainObject
{
	/// <summary>
	/// The currency the store item's offer is priced in.
	/// </summary>
	public int PaymentCurrency { get; set; }
	public int PaymentAmountInCents { get; set; }
	/// <summary>
	/// One of the ItemType values.
	/// </summary>
	public int ItemType { get; set; }
	public string ProductId { get; set; }
}
