/// <summary>
/// Holds per-session flags for whether battle history and leaderboard visits have been reported;
/// both start false and raise Change when assigned.
/// </summary>
public class SessionDataDO : DomainObject
{
    private bool _HasReportedBattleHistoryVisit;
    private bool _HasReportedLeaderboardVisit;

    public SessionDataDO() {}

    public bool HasReportedBattleHistoryVisit
    {
        get { return _HasReportedBattleHistoryVisit; }
        set { _HasReportedBattleHistoryVisit = value; Change(); }
    }

    public bool HasReportedLeaderboardVisit
    {
        get { return _HasReportedLeaderboardVisit; }
        set { _HasReportedLeaderboardVisit = value; Change(); }
    }
}
