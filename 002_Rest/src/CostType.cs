/// <summary>
/// The currencies a store offer can be priced in, as OfferDO.CurrencyType values.
/// </summary>
public static class CostType
{
	public const int Premium = (int)CurrencyEnum.Gems;
}
