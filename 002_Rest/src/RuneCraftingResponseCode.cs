/// <summary>
/// Rune crafting result codes: SUCCESS is 0, the rest 1 through 5.
/// </summary>
public enum RuneCraftingResponseCode
{
	SUCCESS = 0,
	EXPIRED,
	RUNES_NOT_FOUND,
	RUNE_MISMATCH,
	NO_UPGRADE,
	RUNE_ALREADY_ASSIGNED
}
