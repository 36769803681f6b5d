/// <summary>
/// Inventory ids of the claimable rewards that show a picture of their own.
/// </summary>
public enum Currency
{
	UNIT = CurrencyEnum.Unit,
	SKELETON_KEY = CurrencyEnum.Key,
	GEAR = CurrencyEnum.Gear,
}
