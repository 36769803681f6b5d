using System.Collections.Generic;

/// <summary>
/// One page of a leaderboard as the server last sent it, with the player's own standing on it.
/// Each setter raises Change, so views showing the player's trophies follow every update.
/// </summary>
public class LeaderboardDO : DomainObject
{
	private List<LeaderboardPlayerDO> _leaderboardPlayers = new List<LeaderboardPlayerDO>();
	private int _totalCount;
	private GameEventDO _associatedGameEvent;
	private int _playerRank;
	private string _playerName;
	private int _playerBanners;
	private int _playerTrophies;

	public List<LeaderboardPlayerDO> LeaderboardPlayers
	{
		get { return _leaderboardPlayers; }
		set { _leaderboardPlayers = value; Change(); }
	}

	/// <summary>
	/// How many entries the whole leaderboard has.
	/// </summary>
	public int TotalCount
	{
		get { return _totalCount; }
		set { _totalCount = value; Change(); }
	}

	/// <summary>
	/// The event the leaderboard ranks, or null for the global trophy board.
	/// </summary>
	public GameEventDO AssociatedGameEvent
	{
		get { return _associatedGameEvent; }
		set { _associatedGameEvent = value; Change(); }
	}

	/// <summary>
	/// The player's place, counting from 1.
	/// </summary>
	public int PlayerRank
	{
		get { return _playerRank; }
		set { _playerRank = value; Change(); }
	}

	public string PlayerName
	{
		get { return _playerName; }
		set { _playerName = value; Change(); }
	}

	public int PlayerBanners
	{
		get { return _playerBanners; }
		set { _playerBanners = value; Change(); }
	}

	public int PlayerTrophies
	{
		get { return _playerTrophies; }
		set { _playerTrophies = value; Change(); }
	}
}
