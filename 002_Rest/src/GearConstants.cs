/// <summary>
/// Gear category filters and the result codes of gear operations, each with an explicit integer
/// value.
/// </summary>
public enum GearCategories
{
    NONE = 0, 
    ALL_GEAR = 1, 
    COMMON = 2, 
    UNCOMMON = 3, 
    RARE = 4, 
    EPIC = 5, 
    LEGENDARY = 6, 
    MYTHIC = 7, 
    EQUIPPABLE = 8
}

/// <summary>
/// Zero means success; each other value names one reason a gear request did not go through.
/// </summary>
public enum GearResponseCode
{
    RESPONSE_SUCCESS = 0,
    RESPONSE_DEFINITION_NOT_FOUND = 1,
    RESPONSE_GEAR_ID_MISSING = 2,
    RESPONSE_INVALID_UNIT_ID = 3,
    RESPONSE_INVALID_SLOT = 4,
    RESPONSE_CATEGORY_EXCLUSION = 5,
    RESPONSE_DUPLICATE_GEAR = 6,
    RESPONSE_AURAS_CANNOT_STACK = 7
}
