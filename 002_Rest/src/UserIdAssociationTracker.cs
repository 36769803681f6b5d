/// <summary>
/// Bound by GameModule for the user id association tracking; nothing in the game asks for it or
/// calls it, so it has no members.
/// </summary>
public class UserIdAssociationTracker
{
}
