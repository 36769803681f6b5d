/// <summary>
/// Plain data bag describing a store item button's item, limits, payment and category.
/// </summary>
internal class StoreItemButtonData
{
	public string itemID;

	public int minRosterSpace;

	public int minGearSpace;

	public int paymentCurrency;

	public int itemType;

	public string storeCategory;

	public string productID;

	public int paymentAmountInCents;
}
