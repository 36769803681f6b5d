/// <summary>
/// The player's inventory of currencies.
/// </summary>
public class InventoryManager
{
	/// <summary>
	/// Wallet keys of the currencies (CurrencyEnum values).
	/// </summary>
	public enum CurrencyType
	{
		GOLD = CurrencyEnum.Gold,
	}
}
