/// <summary>
/// Wallet keys of the currencies the player holds (CurrencyEnum values). Gold goes by both Gold
/// and GOLD.
/// </summary>
public static class CurrencyType
{
	public const int Gold = (int)CurrencyEnum.Gold;
	public const int GOLD = (int)CurrencyEnum.Gold;
	public const int PremiumEnergy = (int)CurrencyEnum.Revive_Potion;
}
