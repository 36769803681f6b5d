// Stand-in for the game's server: its game data, read from a JSON file in the shape of the
// project's own messages.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Protos;

/// <summary>
/// The game-data file: each section is the message (or list of messages) the server answers
/// from, written as JSON with the messages' property names. Player is the player a sign-in
/// starts with and a reset goes back to.
/// </summary>
public class GameDataFile
{
	private static readonly JsonSerializerOptions OPTIONS = new JsonSerializerOptions
	{
		PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
		ReadCommentHandling = JsonCommentHandling.Skip,
		UnmappedMemberHandling = JsonUnmappedMemberHandling.Disallow,
		Converters = { new JsonStringEnumConverter() }
	};

	public MetadataResponse Metadata { get; set; }
	public GameDataResponse GameData { get; set; }
	/// <summary>
	/// Each bundle's text, one "KEY=text" a line; sent as UTF-8 bytes.
	/// </summary>
	public List<string> LocalizationBundles { get; set; }
	public PlayerResponse Player { get; set; }
	public GameEventResponse GameEvents { get; set; }
	/// <summary>
	/// Seconds a rune the server makes (bought, crafted, awarded) stays in the inventory unused.
	/// </summary>
	public long RuneInventoryLifetime { get; set; }
	/// <summary>
	/// The player that matchmaking finds.
	/// </summary>
	public MatchedPlayer Opponent { get; set; }
	/// <summary>
	/// The squad that defends the map nodes (but a nexus map's boss node).
	/// </summary>
	public PVESquadResponse NodeSquad { get; set; }
	/// <summary>
	/// The squad that defends the boss node of a nexus map.
	/// </summary>
	public PVESquadResponse BossSquad { get; set; }
	public List<GuildData> Guilds { get; set; }
	public AllyList Allies { get; set; }
	/// <summary>
	/// Players besides the Allies and FacebookFriends that an ally request finds (by id or code).
	/// </summary>
	public List<Ally> OtherPlayers { get; set; }
	/// <summary>
	/// The battles others fought against the player before it signed in (its defences), which its
	/// history starts with.
	/// </summary>
	public List<BattleRecord> History { get; set; }
	public List<LeaderboardPlayer> Leaderboard { get; set; }
	/// <summary>
	/// The award of the sign-up incentives (ally code, Facebook link).
	/// </summary>
	public InventoryDelta IncentiveAward { get; set; }
	/// <summary>
	/// Another player the Facebook test user's account is already bound to; none when left out.
	/// </summary>
	public PlayerResponse FacebookPlayer { get; set; }
	/// <summary>
	/// The players of the Facebook test user's friends (those the Facebook stand-in names).
	/// </summary>
	public List<Ally> FacebookFriends { get; set; }
	public int GuildCreationCost { get; set; }

	public static GameDataFile Load(string path)
	{
		return JsonSerializer.Deserialize<GameDataFile>(File.ReadAllText(path), OPTIONS);
	}
}
