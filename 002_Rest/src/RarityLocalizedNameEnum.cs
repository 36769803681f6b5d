/// <summary>
/// Values count up from 0, so RARITY_MYTHIC equals 6 implicitly.
/// </summary>
public enum RarityLocalizedNameEnum
{
	RARITY_UNDEFINED = 0,
	RARITY_COMMON,
	RARITY_UNCOMMON,
	RARITY_RARE,
	RARITY_EPIC,
	RARITY_LEGENDARY,
	RARITY_MYTHIC
}
