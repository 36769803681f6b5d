/// <summary>
/// Wallet keys of the two currencies shown in the top bar.
/// </summary>
public static class CURRENCY_TYPE
{
	public const int PREMIUM = (int)CurrencyEnum.Gems;
	public const int SOFT = (int)CurrencyEnum.Gold;
}
