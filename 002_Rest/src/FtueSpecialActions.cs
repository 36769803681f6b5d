/// <summary>
/// This enum is a list of the actions this FTUE can support.  Keeping these names the same
/// as they were originally spelled in the XML because they are searchable.
/// </summary>
public enum FtueSpecialActions
{
    None,
    ShowReactiveScreenAbout,
    ShowReactiveScreenHelp,
    AwardGiantUnit,
    ShowFtueBattle,
    ForceExitFromFtueBattle,
    BattleMapFlipBossNode,
    AwardHiddenStorePack
}
