/// <summary>
/// Bound by GameModule for the pools of reward smart elements; nothing in the game asks for it or
/// calls it, so it has no members.
/// </summary>
public class RewardSmartElementPoolHelper
{
}
