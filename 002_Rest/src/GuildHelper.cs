/*
 * Converts guild data between Protos network messages and the client's domain objects, builds
 * outgoing guild requests, and answers questions about the local player's standing by searching
 * _domain.Player.Guild's Members and PendingRequests for the player's Id. Chat lines and server
 * events become display objects whose titles, text and colors come from LocalizationManager
 * lookups and the event's key. PersistGuildEventState saves a guild id, rank and name snapshot to
 * LocalPrefs, and GetPendingGuildEvent later compares that snapshot with the live domain to report
 * what changed. The snapshot must be refreshed after a change is reported, or the same event is
 * reported again.
 */
using Protos;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildHelper : ILoggable
{
    #region Loc Keys

    /// <summary>
    /// Keys for the guild snapshot in LocalPrefs. PersistGuildEventState writes them, and
    /// GetPendingGuildEvent and GetFormerGuildName read them.
    /// </summary>
    private const string LAST_GUILD_ID_KEY = "LAST_GUILD_ID";
    private const string LAST_GUILD_NAME_KEY = "LAST_GUILD_NAME";
    private const string LAST_GUILD_RANK_KEY = "LAST_GUILD_RANK";

    /// <summary>
    /// Keys that GetColorForGuildEvent matches against an event message's Text; the same Text is
    /// also the key that gets localized for display.
    /// </summary>
    private const string GUILD_CHAT_EVENT_GUILD_CREATION_STRING = "GUILD_CHAT_EVENT_GUILD_CREATION_MESSAGE";
    private const string GUILD_CHAT_EVENT_PLAYER_APPLICATION_STRING = "GUILD_CHAT_EVENT_PLAYER_APPLICATION_MESSAGE";
    private const string GUILD_CHAT_EVENT_PROMOTION_STRING = "GUILD_CHAT_EVENT_PROMOTION_MESSAGE";
    private const string GUILD_CHAT_EVENT_DEMOTION_STRING = "GUILD_CHAT_EVENT_DEMOTION_MESSAGE";
    private const string GUILD_CHAT_EVENT_GUILD_LEADER_AUTODEMOTION_STRING = "GUILD_CHAT_EVENT_GUILD_LEADER_AUTODEMOTION_MESSAGE";
    private const string GUILD_CHAT_EVENT_KICK_STRING = "GUILD_CHAT_EVENT_KICK_MESSAGE";
    private const string GUILD_CHAT_EVENT_APPLICATION_REJECTED_STRING = "GUILD_CHAT_EVENT_APPLICATION_REJECTED_MESSAGE";
    private const string GUILD_CHAT_EVENT_MEMBER_LEFT_STRING = "GUILD_CHAT_EVENT_MEMBER_LEFT_MESSAGE";
    private const string GUILD_CHAT_EVENT_APPLICATION_ACCEPTED_STRING = "GUILD_CHAT_EVENT_APPLICATION_ACCEPTED_MESSAGE";
    private const string GUILD_CHAT_EVENT_MEMBER_JOINED_STRING = "GUILD_CHAT_EVENT_MEMBER_JOINED_MESSAGE";
    private const string GUILD_CHAT_EVENT_GUILD_STATUS_CHANGED_STRING = "GUILD_CHAT_EVENT_GUILD_STATUS_CHANGED_MESSAGE";
    private const string GUILD_CHAT_EVENT_GUILD_EMBLEM_CHANGED_STRING = "GUILD_CHAT_EVENT_GUILD_EMBLEM_CHANGED_MESSAGE";
    private const string GUILD_CHAT_EVENT_GUILD_MINIMUM_LEVEL_CHANGED_STRING = "GUILD_CHAT_EVENT_GUILD_MINIMUM_LEVEL_CHANGED_MESSAGE";
    private const string GUILD_CHAT_EVENT_GUILD_LANGUAGE_CHANGED_STRING = "GUILD_CHAT_EVENT_GUILD_LANGUAGE_CHANGED_MESSAGE";
    private const string GUILD_CHAT_EVENT_GUILD_DESCRIPTION_CHANGED_STRING = "GUILD_CHAT_EVENT_GUILD_DESCRIPTION_CHANGED_MESSAGE";
    private const string GUILD_CHAT_EVENT_GUILD_MOTD_CHANGED_STRING = "GUILD_CHAT_EVENT_GUILD_MOTD_CHANGED_MESSAGE";
    private const string GUILD_CHAT_EVENT_SETTINGS_CHANGED_STRING = "GUILD_CHAT_EVENT_SETTINGS_CHANGED_MESSAGE";
    private const string GUILD_CHAT_EVENT_APPLICATION_WITHDRAWN_STRING = "GUILD_CHAT_EVENT_APPLICATION_WITHDRAWN_MESSAGE";

    /// <summary>
    /// Localization keys returned by GetLocKeyForGuildStatus and GetLocKeyForGuildRank;
    /// ConstructTitleString also localizes the leader and officer keys directly.
    /// </summary>
    public static readonly string GUILD_STATUS_OPEN_STRING = "GUILD_STATUS_OPEN";
    public static readonly string GUILD_STATUS_APPLICATION_ONLY_STRING = "GUILD_STATUS_APPLICATION_ONLY";
    public static readonly string GUILD_STATUS_CLOSED_STRING = "GUILD_STATUS_CLOSED";

    public static readonly string GUILD_RANK_LEADER_STRING = "GUILD_RANK_LEADER";
    public static readonly string GUILD_RANK_OFFICER_STRING = "GUILD_RANK_OFFICER";
    public static readonly string GUILD_RANK_MEMBER_STRING = "GUILD_RANK_MEMBER";

    /// <summary>
    /// Format keys for AbbreviateNumber, each formatted with the whole count of millions or
    /// thousands.
    /// </summary>
    private const string NUMBER_FORMAT_MILLIONS_STRING = "NUMBER_FORMAT_MILLIONS";
    private const string NUMBER_FORMAT_THOUSANDS_STRING = "NUMBER_FORMAT_THOUSANDS";

    #endregion
    
    #region Injected Properties

    [Inject]
    private LocalizationManager _localizationManager;

    /// <summary>
    /// Source of Player, Player.Id and Player.Guild, which are read afresh on every call rather
    /// than cached here.
    /// </summary>
    [Inject]
    private Domain _domain;

    /// <summary>
    /// Storage for the guild snapshot written by PersistGuildEventState.
    /// </summary>
    [Inject]
    private LocalPrefs _localPrefs;

    #endregion

    #region Colors
    /// <summary>
    /// Chat display colors: GuildPlayerChatToDO uses Yellow and White, and GetColorForGuildEvent
    /// picks Gold, Green, Red, Blue or White.
    /// </summary>
    public readonly Color Orange = new Color(1f, 0.65f, 0f);
    public readonly Color Yellow = Color.yellow;
    public readonly Color White = Color.white;
    public readonly Color Red = Color.red;
    public readonly Color Green = Color.green;
    public readonly Color Gold = new Color(1f, 0.84f, 0f);
    public readonly Color Blue = new Color(0f, 0.54f, 1f);
    #endregion

    /// <summary>
    /// Any value outside the three handled statuses is logged and yields an empty key.
    /// </summary>
    public static string GetLocKeyForGuildStatus(GuildStatus guildStatus)
    {
        switch (guildStatus)
        {
            case GuildStatus.OPEN:
                return GUILD_STATUS_OPEN_STRING;
            case GuildStatus.APPLICATION_ONLY:
                return GUILD_STATUS_APPLICATION_ONLY_STRING;
            case GuildStatus.CLOSED:
                return GUILD_STATUS_CLOSED_STRING;
            default:
                Log.Error("Invalid GuildStatus: " + guildStatus);
                return string.Empty;
        }
    }

    /// <summary>
    /// GuildRank.NOT_MEMBER is not one of the cases, so it logs an error and returns an empty key.
    /// </summary>
    public static string GetLocKeyForGuildRank(GuildRank guildRank)
    {
        switch (guildRank)
        {
            case GuildRank.LEADER:
                return GUILD_RANK_LEADER_STRING;
            case GuildRank.OFFICER:
                return GUILD_RANK_OFFICER_STRING;
            case GuildRank.MEMBER:
                return GUILD_RANK_MEMBER_STRING;
            default:
                Log.Error("Invalid GuildRank: " + guildRank);
                return string.Empty;
        }
    }
    //
    // Domain builders
    //
    public static GuildDO GuildDataToGuildDO(Protos.GuildData guildData)
    {
        // Copies a server GuildData into a new GuildDO, converting the status, language string and
        // ranks through the helpers below; members and pending requests are mapped one by one in
        // server order.
        GuildDO result = new GuildDO();
        result.Name = guildData.Name;
        result.Description = guildData.Description;
        result.Icon = guildData.Icon;
        result.MessageOfTheDay = guildData.MessageOfTheDay;
        result.Status = GuildStatusProtoToGuildStatus(guildData.Status);
        result.CreationDate = guildData.CreationDate;
        result.Id = guildData.Id;
        result.Language = LanguageUtil.ConvertLanguageStringToEnum(guildData.Language);
        result.MinimumPlayerLevel = guildData.RequiredPlayerLevel;

        // Members gets a new list, so the result does not share the proto's collection.
        result.Members = new List<GuildMemberDO>();
        foreach (GuildMember guildMember in guildData.Members)
        {
            result.Members.Add(GuildMemberToGuildMemberDO(guildMember));
        }

        // Each pending join request is appended to the list already held by
        // result.PendingRequests.
        foreach (GuildPendingJoinRequest guildApplication in guildData.PendingRequests)
        {
            result.PendingRequests.Add(GuildPendingRequestToGuildPendingRequestDO(guildApplication));
        }

        return result;
    }

    public static GuildMemberDO GuildMemberToGuildMemberDO(GuildMember guildMember)
    {
        // An unknown proto rank becomes MEMBER through GuildRankProtoToGuildRank.
        GuildMemberDO result = new GuildMemberDO();
        result.Name = guildMember.Name;
        result.Id = guildMember.Id;
        result.JoinDate = guildMember.JoinDate;
        result.LastLoginDate = guildMember.LastLoginDate;
        result.PlayerLevel = guildMember.PlayerLevel;
        result.Rank = GuildRankProtoToGuildRank(guildMember.Rank);

        return result;
    }

    public static GuildPendingJoinRequestDO GuildPendingRequestToGuildPendingRequestDO(GuildPendingJoinRequest guildRequest)
    {
        // A plain field copy; an applicant carries no rank, so no enum conversion is needed.
        GuildPendingJoinRequestDO result = new GuildPendingJoinRequestDO();
        result.Name = guildRequest.Name;
        result.Id = guildRequest.Id;
        result.PlayerLevel = guildRequest.PlayerLevel;
        result.RequestDate = guildRequest.RequestDate;
        result.ApplicationText = guildRequest.ApplicationText;

        return result;
    }

    //
    // Request builders
    //
    public static Protos.CreateGuildRequest Build_CreateGuildRequest(string name, string description, string messgeOfTheDay, LanguageType language, int emblemIndex, int minimumLevel, GuildStatus status)
    {
        // Unlike Build_ChangeSettingsRequest, this takes a LanguageType and converts it to the
        // string the request carries, and it also sets Name; emblemIndex goes into Icon.
        Protos.CreateGuildRequest result = new Protos.CreateGuildRequest();
        result.Description = description;
        result.Icon = emblemIndex;
        result.Language = LanguageUtil.ConvertLanguageTypeToString(language);
        result.MessageOfTheDay = messgeOfTheDay;
        result.Name = name;
        result.RequiredLevel = minimumLevel;
        result.Status = GuildStatusToProto(status);

        return result;
    }

    public static Protos.ChangeSettingsRequest Build_ChangeSettingsRequest(string description, string messgeOfTheDay, string language, int emblemIndex, int minimumLevel, GuildStatus status)
    {
        // Name is not part of this request, and language is passed through as an already converted
        // string.
        Protos.ChangeSettingsRequest result = new Protos.ChangeSettingsRequest();
        result.Description = description;
        result.Icon = emblemIndex;
        result.Language = language;
        result.MessageOfTheDay = messgeOfTheDay;
        result.RequiredLevel = minimumLevel;
        result.Status = GuildStatusToProto(status);

        return result;
    }

    //
    // Enum converters
    //
    public static GuildRank GuildRankProtoToGuildRank(Protos.GuildRank guildRank)
    {
        // An unrecognized proto value is logged and falls back to MEMBER, so this never returns
        // NOT_MEMBER.
        switch (guildRank)
        {
            case Protos.GuildRank.GUILD_RANK_LEADER:
                return GuildRank.LEADER;
            case Protos.GuildRank.GUILD_RANK_OFFICER:
                return GuildRank.OFFICER;
            case Protos.GuildRank.GUILD_RANK_MEMBER:
                return GuildRank.MEMBER;
            default:
                Log.Error("Invalid GuildRank: " + guildRank);
                return GuildRank.MEMBER;
        }
    }

    public static Protos.GuildRank GuildRankToProto(GuildRank guildRank)
    {
        // NOT_MEMBER has no case here: it hits the default, is logged, and is sent as
        // GUILD_RANK_MEMBER.
        switch (guildRank)
        {
            case GuildRank.LEADER:
                return Protos.GuildRank.GUILD_RANK_LEADER;
            case GuildRank.OFFICER:
                return Protos.GuildRank.GUILD_RANK_OFFICER;
            case GuildRank.MEMBER:
                return Protos.GuildRank.GUILD_RANK_MEMBER;
            default:
                Log.Error("Invalid GuildRank: " + guildRank);
                return Protos.GuildRank.GUILD_RANK_MEMBER;
        }
    }

    public static GuildStatus GuildStatusProtoToGuildStatus(Protos.GuildStatus guildStatus)
    {
        // Unknown proto statuses are logged and treated as OPEN.
        switch (guildStatus)
        {
            case Protos.GuildStatus.GUILD_STATUS_CLOSED:
                return GuildStatus.CLOSED;
            case Protos.GuildStatus.GUILD_STATUS_APPLICATION_ONLY:
                return GuildStatus.APPLICATION_ONLY;
            case Protos.GuildStatus.GUILD_STATUS_OPEN:
                return GuildStatus.OPEN;
            default:
                Log.Error("Invalid Proto.GuildStatus: "+ guildStatus);
                return GuildStatus.OPEN;
        }
    }

    public static Protos.GuildStatus GuildStatusToProto(GuildStatus guildStatus)
    {
        // Unknown local statuses are logged and sent as GUILD_STATUS_OPEN.
        switch (guildStatus)
        {
            case GuildStatus.CLOSED:
                return Protos.GuildStatus.GUILD_STATUS_CLOSED;
            case GuildStatus.APPLICATION_ONLY:
                return Protos.GuildStatus.GUILD_STATUS_APPLICATION_ONLY;
            case GuildStatus.OPEN:
                return Protos.GuildStatus.GUILD_STATUS_OPEN;
            default:
                Log.Error("Invalid GuildStatus: " + guildStatus);
                return Protos.GuildStatus.GUILD_STATUS_OPEN;
        }
    }

    public static GuildResponseCode GuildResponseProtoToEnum(Protos.GuildResponseCode guildResponseCode)
    {
        // The cast keeps the underlying integer, so each proto code becomes the local member with
        // the same numeric value; unlike the converters above, nothing is checked or logged.
        return (GuildResponseCode)guildResponseCode;
    }

    //
    // Utils
    //
	public bool IsPlayerAGuildMember()
    {
        // The player is a member only if a guild is attached and the player's Id appears in its
        // Members; an attached guild where the player is only an applicant gives false.
        GuildDO currentGuild = _domain.Player.Guild;

        if(currentGuild != null)
        {
            GuildMemberDO member = currentGuild.Members.Find(guildMember => guildMember.Id == _domain.Player.Id);
            if(member != null)
            {
                return true;
            }
        }
        return false;
    }

	public bool IsPlayerAGuildApplicant()
    {
        GuildDO currentGuild = _domain.Player.Guild;
        // The attached guild may be null, and that case returns false.
        return IsPlayerAnApplicantToThisGuild(currentGuild);
    }

    public bool IsPlayerAnApplicantToThisGuild(GuildDO guildDO)
    {
        if(guildDO != null)
        {
            // Find returns the first request with the player's Id, so a duplicate entry does not
            // change the yes/no answer.
            GuildPendingJoinRequestDO pendingApplication = guildDO.PendingRequests.Find(guildApplicant => guildApplicant.Id == _domain.Player.Id);
            if (pendingApplication != null)
            {
                return true;
            }
        }
        return false;
    }

    public GuildPendingJoinRequestDO GetGuildApplication()
    {
        // Same lookup as IsPlayerAnApplicantToThisGuild, but it returns the request itself, or
        // null when there is no guild or no matching request.
        GuildDO currentGuild = _domain.Player.Guild;

        if (currentGuild != null)
        {
            GuildPendingJoinRequestDO pendingApplication = currentGuild.PendingRequests.Find(guildApplicant => guildApplicant.Id == _domain.Player.Id);
            return pendingApplication;
        }
        return null;
    }

    public GuildRank GetGuildRank()
    {
        // NOT_MEMBER is returned both when no guild is attached and when the player is absent from
        // Members, for example while only applying.
        GuildDO currentGuild = _domain.Player.Guild;

        if (currentGuild != null)
        {
            GuildMemberDO member = currentGuild.Members.Find(guildMember => guildMember.Id == _domain.Player.Id);
            if(member != null)
            {
                return member.Rank;
            }
        }
        return GuildRank.NOT_MEMBER;
    }

    #region Persisted State and Transient Events

    /// <summary>
    /// Outcomes GetPendingGuildEvent reports after comparing the saved snapshot with the current
    /// domain state.
    /// </summary>
    public enum PendingGuildEvent
    {
        NONE,
        APPLICATION_ACCEPTED,
        APPLICATION_DENIED,
        KICKED,
        PROMOTED,
        PROMOTED_TO_LEADER,
        DEMOTED,
    };

    public void PersistGuildEventState()
    {
        // With a guild attached, the stored rank is GetGuildRank(), which is NOT_MEMBER for an
        // applicant. A non-empty id paired with NOT_MEMBER is what GetPendingGuildEvent later
        // reads as an open application.
        if(_domain.Player.Guild != null)
        {
            _localPrefs.SetString(LAST_GUILD_ID_KEY, _domain.Player.Guild.Id, true);
            _localPrefs.SetEnum(LAST_GUILD_RANK_KEY, GetGuildRank(), true);
            _localPrefs.SetString(LAST_GUILD_NAME_KEY, _domain.Player.Guild.Name, true);
        }
        else
        {
            // Without a guild, all three keys get the same defaults that GetPendingGuildEvent and
            // GetFormerGuildName pass when reading.
            _localPrefs.SetString(LAST_GUILD_ID_KEY, string.Empty, true);
            _localPrefs.SetEnum(LAST_GUILD_RANK_KEY, GuildRank.NOT_MEMBER, true);
            _localPrefs.SetString(LAST_GUILD_NAME_KEY, string.Empty, true);
        }
    }

    public PendingGuildEvent GetPendingGuildEvent()
    {
        string lastGuildId = _localPrefs.GetString(LAST_GUILD_ID_KEY, string.Empty);
        GuildRank lastGuildRank = _localPrefs.GetEnum<GuildRank>(LAST_GUILD_RANK_KEY, GuildRank.NOT_MEMBER);

        // Saved as a non-member: a saved id with no guild now reports APPLICATION_DENIED, and any
        // current member rank reports APPLICATION_ACCEPTED. Example: saved id empty and rank
        // NOT_MEMBER, and the player is now in Members as OFFICER, so the first test fails and the
        // second returns APPLICATION_ACCEPTED.
        if(lastGuildRank == GuildRank.NOT_MEMBER)
        {
            if(!string.IsNullOrEmpty(lastGuildId) && _domain.Player.Guild == null)
            {
                return PendingGuildEvent.APPLICATION_DENIED;
            }
            else if(GetGuildRank() != GuildRank.NOT_MEMBER)
            {
                return PendingGuildEvent.APPLICATION_ACCEPTED;
            }
        }
        else if(lastGuildRank != GuildRank.NOT_MEMBER)
        {
            // Saved as a member: having no attached guild now reports KICKED whatever the cause.
            // Otherwise ranks are compared by their enum values: a smaller current value is
            // DEMOTED, and a larger one is PROMOTED, or PROMOTED_TO_LEADER when the new rank is
            // LEADER.
            if(_domain.Player.Guild == null)
            {
                return PendingGuildEvent.KICKED;
            }
            else if(GetGuildRank() < lastGuildRank)
            {
                return PendingGuildEvent.DEMOTED;
            }
            else if(GetGuildRank() > lastGuildRank)
            {
                if(GetGuildRank() == GuildRank.LEADER)
                {
                    return PendingGuildEvent.PROMOTED_TO_LEADER;
                }
                else
                {
                    return PendingGuildEvent.PROMOTED;
                }
            }
        }

        // Reached when nothing differs, including an unchanged rank, or a saved non-member who
        // still has no guild or is still only applying.
        return PendingGuildEvent.NONE;
    }

    public string GetFormerGuildName()
    {
        // Name saved by the last PersistGuildEventState call, or empty if that call found no
        // guild.
        return _localPrefs.GetString(LAST_GUILD_NAME_KEY, string.Empty);
    }
    #endregion

    public string AbbreviateNumber(int value)
    {
        // Only exact multiples are abbreviated: 3000000 formats 3 with the millions key and 25000
        // formats 25 with the thousands key. 1500000 and 1500 come out as plain digits, because a
        // value in the millions range is never tried as thousands. Values below 1000, negatives
        // included, also print as plain digits.
        if (value >= 1000000)
        {
            if(value % 1000000 == 0)
            {
                return _localizationManager.LocalizeAndFormat(NUMBER_FORMAT_MILLIONS_STRING, value / 1000000);
            }
        }
        else if(value >= 1000)
        {
            if(value % 1000 == 0)
            {
		        return _localizationManager.LocalizeAndFormat(NUMBER_FORMAT_THOUSANDS_STRING, value / 1000);
            }
        }

        return value.ToString();
    }

    //
    // Guild Chat Message Helper Methods
    //
    private string ConstructTitleString(GuildChatPlayerMessageDO guildChatPlayerMessageDO)
    {
        // Only leaders and officers get a rank suffix; if the localized rank comes back empty, the
        // rankless form is used.
        string guildRank = string.Empty;
        if (guildChatPlayerMessageDO.PlayerRank == GuildRank.LEADER)
        {
            guildRank = _localizationManager.Localize(GUILD_RANK_LEADER_STRING);
        }
        else if (guildChatPlayerMessageDO.PlayerRank == GuildRank.OFFICER)
        {
            guildRank = _localizationManager.Localize(GUILD_RANK_OFFICER_STRING);
        }

        if (guildRank != string.Empty)
        {
            // Example: a leader at level 12 gets "Name (12)(rank text)"; the rankless form instead
            // ends with a trailing space after the level.
            return string.Format("{0} ({1})({2})", guildChatPlayerMessageDO.Name, guildChatPlayerMessageDO.PlayerLevel, guildRank);
        }
        else
        {
            return string.Format("{0} ({1}) ", guildChatPlayerMessageDO.Name, guildChatPlayerMessageDO.PlayerLevel);
        }
    }

    public GuildChatPlayerMessageDO GuildPlayerChatToDO(GuildPlayerChat guildPlayerChat)
    {
        // DerivedTextColor and DerivedTitle are computed from result's converted PlayerRank, so
        // they must come after PlayerRank is set.
        GuildChatPlayerMessageDO result = new GuildChatPlayerMessageDO();
        result.Text = guildPlayerChat.Text;
        result.Time = guildPlayerChat.Time;
        result.Name = guildPlayerChat.PlayerName;
        result.PlayerLevel = guildPlayerChat.PlayerLevel;
        result.PlayerRank = GuildRankProtoToGuildRank(guildPlayerChat.PlayerRank);
        // Leaders' lines are Yellow; every other rank, including the MEMBER fallback, is White.
        result.DerivedTextColor = result.PlayerRank == GuildRank.LEADER ? Yellow : White;
        result.DerivedTitle = ConstructTitleString(result);

        return result;
    }

    public GuildChatEventDO GuildEventMessageToDO(GuildEventMessage guildEventMessage)
    {
        GuildChatEventDO result = new GuildChatEventDO();
        // Title and Text arrive as localization keys; the raw Text key picks the color before it
        // is replaced by the localized string.
        result.Title = _localizationManager.Localize(guildEventMessage.Title);
        result.Time = guildEventMessage.Time;
        result.TextColor = GetColorForGuildEvent(guildEventMessage.Text);

        if (guildEventMessage.Params.Count > 0)
        {
            string[] parameters = new string[guildEventMessage.Params.Count];
            for (int i = 0; i < guildEventMessage.Params.Count; i++ )
            {
                // Parameters flagged LocKey are localized first, and the others are inserted as
                // they are; they keep their order as format arguments for the Text key.
                if (guildEventMessage.Params[i].LocKey == true)
                {
                    parameters[i] = _localizationManager.Localize(guildEventMessage.Params[i].Text);
                }
                else
                {
                    parameters[i] = guildEventMessage.Params[i].Text;
                }
            }
            result.Text = _localizationManager.LocalizeAndFormat(guildEventMessage.Text, parameters);
        }
        else
        {
            // With no parameters, the key is localized without formatting.
            result.Text = _localizationManager.Localize(guildEventMessage.Text);
        }
        return result;
    }

    private Color GetColorForGuildEvent(string locKey)
    {
        // Keys not listed fall back to White. Guild creation is Gold; applications, promotions,
        // acceptances and joins are Green; demotions, kicks, rejections, departures and
        // withdrawals are Red; settings changes are Blue.
        switch (locKey)
        {
            case GUILD_CHAT_EVENT_GUILD_CREATION_STRING:
                return Gold;
            case GUILD_CHAT_EVENT_PLAYER_APPLICATION_STRING:
                return Green;
            case GUILD_CHAT_EVENT_PROMOTION_STRING:
                return Green;
            case GUILD_CHAT_EVENT_DEMOTION_STRING:
                return Red;
            case GUILD_CHAT_EVENT_GUILD_LEADER_AUTODEMOTION_STRING:
                return Red;
            case GUILD_CHAT_EVENT_KICK_STRING:
                return Red;
            case GUILD_CHAT_EVENT_APPLICATION_REJECTED_STRING:
                return Red;
            case GUILD_CHAT_EVENT_MEMBER_LEFT_STRING:
                return Red;
            case GUILD_CHAT_EVENT_APPLICATION_ACCEPTED_STRING:
                return Green;
            case GUILD_CHAT_EVENT_MEMBER_JOINED_STRING:
                return Green;
            case GUILD_CHAT_EVENT_GUILD_STATUS_CHANGED_STRING:
                return Blue;
            case GUILD_CHAT_EVENT_GUILD_EMBLEM_CHANGED_STRING:
                return Blue;
            case GUILD_CHAT_EVENT_GUILD_MINIMUM_LEVEL_CHANGED_STRING:
                return Blue;
            case GUILD_CHAT_EVENT_GUILD_LANGUAGE_CHANGED_STRING:
                return Blue;
            case GUILD_CHAT_EVENT_GUILD_DESCRIPTION_CHANGED_STRING:
                return Blue;
            case GUILD_CHAT_EVENT_GUILD_MOTD_CHANGED_STRING:
                return Blue;
            case GUILD_CHAT_EVENT_SETTINGS_CHANGED_STRING:
                return Blue;
            case GUILD_CHAT_EVENT_APPLICATION_WITHDRAWN_STRING:
                return Red;
            default:
                return White;
        }
    }
}
