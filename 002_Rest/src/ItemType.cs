/// <summary>
/// Values of StoreItemDO.ItemType: the CurrencyEnum value of what a store item gives.
/// </summary>
public static class ItemType
{
	public const int GEMS = (int)CurrencyEnum.Gems;
	public const int PACK = (int)CurrencyEnum.Units_And_Consumables;
	public const int PremiumEnergy = (int)CurrencyEnum.Revive_Potion;
}
