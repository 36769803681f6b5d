/// <summary>
/// Guild ranks, guild response codes and guild statuses, all with explicit integer values.
/// </summary>
public enum GuildRank
{
    MEMBER = 0,
    OFFICER = 1,
    LEADER = 2,
    /// <summary>
    /// NOT_MEMBER sits at 999, away from the ranks 0 to 2, whose values rise from MEMBER to OFFICER
    /// to LEADER.
    /// </summary>
    NOT_MEMBER = 999
}

/// <summary>
/// SUCCESS is 0; values 1 through 20 each name one failure case.
/// </summary>
public enum GuildResponseCode
{
    SUCCESS = 0,
    ALREADY_IN_GUILD = 1,
    NOT_IN_GUILD = 2,
    INSUFFICIENT_FUNDS = 3,
    GUILD_NAME_NOT_UNIQUE = 4,
    AGE_ALREADY_SET = 5,
    NOT_FULL_MEMBER = 6,
    INSUFFICIENT_RANK = 7,
    GUILD_NOT_FOUND = 8,
    ALREADY_REQUESTED_JOIN = 9,
    PLAYER_NOT_FOUND = 10,
    LEADER_CANT_LEAVE_NON_EMPTY_GUILD = 11,
    LEADER_CANT_BE_DEMOTED = 12,
    GUILD_CLOSED = 13,
    INVALID_ARGUMENT = 14,
    FAILED_LEVEL_REQUIREMENT = 15,
    GUILD_FULL = 16,
    GUILD_APPLICATIONS_FULL = 17,
    GUILD_CAN_NOT_CHANGE_STATUS_WITH_PENDING_APPLICATIONS = 18,
    GUILD_NAME_CONTAINS_PROFANITY = 19,
    CHAT_MESSAGE_TOO_LONG = 20
}

/// <summary>
/// INVALID follows the three usable statuses at 3.
/// </summary>
public enum GuildStatus
{
    OPEN = 0,
    APPLICATION_ONLY = 1,
    CLOSED = 2,
    INVALID = 3
}
