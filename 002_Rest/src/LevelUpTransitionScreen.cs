/// <summary>
/// Screens to go to after a level-up, with explicit values; no entry takes 9, so AllyScreen is 10.
/// </summary>
public enum LevelUpTransitionScreen
{
    LUTS_Invalid = 0,
    LUTS_Store = 1,
    LUTS_Missions = 2,
    LUTS_PVE_LastCompletedNode = 3,
    LUTS_PVE_LastUnlockedChallengeNode = 4,
    LUTS_Consume = 5,
    LUTS_PvP = 6,
    LUTS_Squad = 7,
    LUTS_Runes = 8,
    LUTS_AllyScreen = 10,
    LUTS_FortifyScreen = 11
}
