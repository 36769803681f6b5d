// Stand-in for the game's server: the guild calls (GuildRpc).
using System;
using System.Collections.Generic;
using Protos;

/// <summary>
/// The data file's guilds and the player's own: create, find, join (at once when open, as an
/// application otherwise), leave, manage members and settings, and chat with the guild's events.
/// </summary>
public class GuildRpcHandlers
{
	private const int GOLD = (int)CurrencyEnum.Gold;
	private const int MAX_MEMBERS = 50;

	private readonly GameState _state;

	public GuildRpcHandlers(GameState state)
	{
		_state = state;
	}

	private PlayerResponse Player
	{
		get { return _state.Player; }
	}

	private List<GuildData> Guilds
	{
		get { return _state.Data.Guilds; }
	}

	public GetGuildSearchResponse GetRecommendedGuilds(GetRecommendedGuildsRequest request)
	{
		GetGuildSearchResponse response = new GetGuildSearchResponse { ResponseCode = Protos.GuildResponseCode.SUCCESS };
		response.GuildData.AddRange(Guilds);
		return response;
	}

	public GetGuildSearchResponse GetGuildByName(GetGuildByNameRequest request)
	{
		GetGuildSearchResponse response = new GetGuildSearchResponse { ResponseCode = Protos.GuildResponseCode.SUCCESS };
		response.GuildData.AddRange(Guilds.FindAll(g => g.Name.IndexOf(request.GuildName, StringComparison.OrdinalIgnoreCase) >= 0));
		return response;
	}

	public GuildInfoResponse GetGuildInfo(GuildInfoRequest request)
	{
		return new GuildInfoResponse { ResponseCode = Player.GuildData == null ? Protos.GuildResponseCode.NOTINGUILD : Protos.GuildResponseCode.SUCCESS, GuildData = Player.GuildData };
	}

	/// <summary>
	/// A new guild with the player as its leader, for the creation cost in gold.
	/// </summary>
	public CreateGuildResponse CreateGuild(CreateGuildRequest request)
	{
		Protos.GuildResponseCode code = Player.GuildData != null ? Protos.GuildResponseCode.ALREADYINGUILD
			: Guilds.Exists(g => g.Name == request.Name) ? Protos.GuildResponseCode.GUILDNAMENOTUNIQUE
			: _state.Amount(GOLD) < _state.Data.GuildCreationCost ? Protos.GuildResponseCode.INSUFFICIENTFUNDS
			: Protos.GuildResponseCode.SUCCESS;
		if (code == Protos.GuildResponseCode.SUCCESS)
		{
			_state.Take(GOLD, _state.Data.GuildCreationCost);
			GuildData guild = new GuildData
			{
				Id = _state.NewId("guild"),
				Name = request.Name,
				Description = request.Description,
				MessageOfTheDay = request.MessageOfTheDay,
				Language = request.Language,
				Icon = request.Icon,
				Status = request.Status,
				RequiredPlayerLevel = request.RequiredLevel,
				CreationDate = Millis(),
				MaxMembers = MAX_MEMBERS
			};
			guild.Members.Add(Member(Protos.GuildRank.LEADER));
			Guilds.Add(guild);
			Player.GuildData = guild;
			AddEvent("GUILD_CHAT_EVENT_GUILD_CREATION_MESSAGE");
		}
		return new CreateGuildResponse { ResponseCode = code, GuildData = Player.GuildData, PlayerRemainingGold = _state.Amount(GOLD) };
	}

	/// <summary>
	/// An open guild takes the player at once; any other gets the application.
	/// </summary>
	public JoinGuildResponse JoinGuild(JoinGuildRequest request)
	{
		GuildData guild = Guilds.Find(g => g.Id == request.GuildId);
		if (guild == null || Player.GuildData != null)
		{
			return new JoinGuildResponse { ResponseCode = guild == null ? Protos.GuildResponseCode.GUILDNOTFOUND : Protos.GuildResponseCode.ALREADYINGUILD };
		}
		if (guild.Status == Protos.GuildStatus.OPEN)
		{
			guild.Members.Add(Member(Protos.GuildRank.MEMBER));
			Player.GuildData = guild;
			AddEvent("GUILD_CHAT_EVENT_MEMBER_JOINED_MESSAGE");
		}
		else
		{
			guild.PendingRequests.Add(new GuildPendingJoinRequest { Id = Player.Id, Name = Player.Name, PlayerLevel = Player.Level, RequestDate = Millis(), ApplicationText = request.ApplicationText });
		}
		return new JoinGuildResponse { ResponseCode = Protos.GuildResponseCode.SUCCESS, GuildData = guild };
	}

	/// <summary>
	/// Leaves the player's guild, and withdraws its applications.
	/// </summary>
	public LeaveGuildResponse LeaveGuild(LeaveGuildRequest request)
	{
		foreach (GuildData guild in Guilds)
		{
			guild.Members.RemoveAll(m => m.Id == Player.Id);
			guild.PendingRequests.RemoveAll(r => r.Id == Player.Id);
		}
		Player.GuildData = null;
		return new LeaveGuildResponse { ResponseCode = Protos.GuildResponseCode.SUCCESS };
	}

	public AcceptJoinResponse AcceptJoin(AcceptJoinRequest request)
	{
		GuildData guild = OwnGuild();
		GuildPendingJoinRequest pending = guild.PendingRequests.Find(r => r.Id == request.PlayerId);
		if (pending == null)
		{
			return new AcceptJoinResponse { ResponseCode = Protos.GuildResponseCode.PLAYERNOTFOUND, GuildData = guild };
		}
		guild.PendingRequests.Remove(pending);
		guild.Members.Add(new GuildMember { Id = pending.Id, Name = pending.Name, PlayerLevel = pending.PlayerLevel, Rank = Protos.GuildRank.MEMBER, JoinDate = Millis() });
		return new AcceptJoinResponse { ResponseCode = Protos.GuildResponseCode.SUCCESS, GuildData = guild };
	}

	public RankChangeResponse RankChange(RankChangeRequest request)
	{
		GuildData guild = OwnGuild();
		GuildMember member = guild.Members.Find(m => m.Id == request.PlayerId);
		if (member != null)
		{
			member.Rank = request.TargetRank;
		}
		return new RankChangeResponse { ResponseCode = member == null ? Protos.GuildResponseCode.PLAYERNOTFOUND : Protos.GuildResponseCode.SUCCESS, GuildData = guild };
	}

	/// <summary>
	/// Removes a member, or turns down an application.
	/// </summary>
	public RemovePlayerResponse RemovePlayer(RemovePlayerRequest request)
	{
		GuildData guild = OwnGuild();
		int removed = guild.Members.RemoveAll(m => m.Id == request.PlayerId) + guild.PendingRequests.RemoveAll(r => r.Id == request.PlayerId);
		return new RemovePlayerResponse { ResponseCode = removed == 0 ? Protos.GuildResponseCode.PLAYERNOTFOUND : Protos.GuildResponseCode.SUCCESS, GuildData = guild };
	}

	public ChangeSettingsResponse ChangeSettings(ChangeSettingsRequest request)
	{
		GuildData guild = OwnGuild();
		guild.Language = request.Language;
		guild.Description = request.Description;
		guild.MessageOfTheDay = request.MessageOfTheDay;
		guild.Status = request.Status;
		guild.Icon = request.Icon;
		guild.RequiredPlayerLevel = request.RequiredLevel;
		return new ChangeSettingsResponse { ResponseCode = Protos.GuildResponseCode.SUCCESS, GuildData = guild };
	}

	/// <summary>
	/// Posts the player's chat line, if any, and answers the lines and events after the last one
	/// known.
	/// </summary>
	public GuildMessagesResponse UpdateGuildMessages(GuildMessagesRequest request)
	{
		GuildData guild = OwnGuild();
		GuildMessagesResponse messages = Messages;
		if (!string.IsNullOrEmpty(request.NewChatText))
		{
			GuildMember self = guild.Members.Find(m => m.Id == Player.Id);
			messages.ChatMessages.Add(new GuildPlayerChat { Text = request.NewChatText, Time = Millis(), PlayerName = Player.Name, PlayerLevel = Player.Level, PlayerRank = self == null ? Protos.GuildRank.MEMBER : self.Rank });
			guild.LastMessageTime = Millis();
		}
		GuildMessagesResponse response = new GuildMessagesResponse { ResponseCode = Protos.GuildResponseCode.SUCCESS };
		response.ChatMessages.AddRange(messages.ChatMessages.FindAll(m => m.Time > request.LastKnownMessageTime));
		response.EventMessages.AddRange(messages.EventMessages.FindAll(m => m.Time > request.LastKnownMessageTime));
		return response;
	}

	private GuildMessagesResponse Messages
	{
		get { return Player.GuildMessages ?? (Player.GuildMessages = new GuildMessagesResponse()); }
	}

	/// <summary>
	/// An event of the player's guild for its chat's event log: the text's key, the player's name
	/// its parameter.
	/// </summary>
	private void AddEvent(string textKey)
	{
		GuildEventMessage message = new GuildEventMessage { Title = Player.GuildData.Name, Text = textKey, Time = Millis() };
		message.Params.Add(new GuildEventMessageParam { Text = Player.Name });
		Messages.EventMessages.Add(message);
	}

	/// <summary>
	/// The guild's times (creation, joins, logins, applications, chat) are in milliseconds, as the
	/// client divides them by 1000 against the server time in seconds.
	/// </summary>
	private static long Millis()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}

	private GuildData OwnGuild()
	{
		if (Player.GuildData == null)
		{
			throw new RpcRefusal(ResponseCode.ERROR_APPLICATION, "The player is in no guild");
		}
		return Player.GuildData;
	}

	private GuildMember Member(Protos.GuildRank rank)
	{
		return new GuildMember { Id = Player.Id, Name = Player.Name, Rank = rank, PlayerLevel = Player.Level, JoinDate = Millis(), LastLoginDate = Millis() };
	}
}
