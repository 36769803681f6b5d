/// <summary>
/// An item the player can claim from the news feed.
/// </summary>
public class ItemDO
{
	/// <summary>
	/// Claim item types (inventory ids) that show a picture of their own in the news feed.
	/// </summary>
	public static class ItemVaultType
	{
		public const int DEMON_NEWS_FEED = (int)CurrencyEnum.Unit;
		public const int SUMMONER_NEWS_FEED = (int)CurrencyEnum.Key;
		public const int GEAR_NEWS_FEED = (int)CurrencyEnum.Gear;
	}
}
