/// <summary>
/// Faction flags take one bit each, so they combine with bitwise OR.
/// </summary>
public enum UnitFaction
{
	NONE = 0,
	BLACK = 1 << 0,
	WHITE = 1 << 1,
	RED = 1 << 2,
	BLUE = 1 << 3,
	ALL = WHITE | BLACK | RED | BLUE,
	/// <summary>
	/// MULTI is WHITE | BLUE, that is 2 | 8 = 10; ALL is 15.
	/// </summary>
	MULTI = WHITE | BLUE,
}

// Categories that this unit boasts
public enum UnitCategories
{
	NONE = 0,
	ALL_HEROES,
	EVENT,
	NEWEST,
	RED_FACTION,
	BLUE_FACTION,
	WHITE_FACTION,
	BLACK_FACTION,
	DUAL_FACTION,
	LARGE_CREATURES,
	TUTORIAL,
	COMBINE,
	FORTIFY,
	COMMON,
	UNCOMMON,
	RARE,
	EPIC,
	LEGENDARY,
	GEAR_EQUIPPED,
	NO_GEAR,
    WISP,
}
