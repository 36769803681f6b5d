/// <summary>
/// Rarity levels from Undefined at 0 to Mythic at 6.
/// </summary>
public enum RarityEnum
{
    Undefined = 0,
    Common = 1,
    Uncommon = 2,
    Rare = 3,
    Epic = 4,
    Legendary = 5,
    Mythic = 6,

}
