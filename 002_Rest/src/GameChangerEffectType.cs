/// <summary>
/// Effect kinds with explicit values, so each name keeps its integer even if the entries are
/// reordered.
/// </summary>
public enum GameChangerEffectType
{
    FACTION_BONUS = 0,
    FACTION_DAMAGE = 1,
    GOLD_BONUS = 2,
    HEALTH = 3,
    INITIATIVE = 4,
    POWER = 5,
    RUNE = 6,
    CRITICAL_CHANCE = 7,
    XP_BONUS = 8
}
