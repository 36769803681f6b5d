using System;
using UnityEngine;

/// <summary>
/// Domain Object for the Guild Chat Messages
/// </summary>
/// <description>
/// Provides meaning to data fetched from server
/// </description>
public class GuildChatPlayerMessageDO : DomainObject
{
    /// <summary>
    /// None of these setters call Change. Listeners learn of new messages only through
    /// GuildChatDataDO.NewMessages.
    /// </summary>
    private string _text;
    private long _time;
	private string _Name;
	private int _playerLevel;
	private GuildRank _playerRank;
	private string _derivedTitle;

    /// <summary>
    /// Default Constructor
    /// </summary>
    public GuildChatPlayerMessageDO() : base()
    {
    }

	/// <summary>
	/// The main body of the message
	/// </summary>
    public string Text
    {
        get { return _text; }
        set { _text = value; }
    }

	/// <summary>
	/// The time of the message in seconds since January 1, 1970
	/// </summary>
    public long Time
    {
        get { return _time; }
        set { _time = value; }
    }

	/// <summary>
	/// The player's name
	/// </summary>
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }

	/// <summary>
	/// The player's level
	/// </summary>	
	public int PlayerLevel
	{
		get { return _playerLevel; }
		set { _playerLevel = value; }
	}

	/// <summary>
	/// The player's rank
	/// </summary>
	public GuildRank PlayerRank
	{
		get { return _playerRank; }
		set { _playerRank = value; }
	}

	/// <summary>
	/// The player's derived title - "Founder", "Co-Leader", "Member".
	/// </summary>
	public string DerivedTitle
	{
		get { return _derivedTitle; }
		set { _derivedTitle = value; }
	}


	/// <summary>
	/// Defaults to white. Nothing in this class ties it to PlayerRank or DerivedTitle.
	/// </summary>
	private Color _derivedTextColor = Color.white;
	public Color DerivedTextColor
	{
		get { return _derivedTextColor; }
		set { _derivedTextColor = value; }
	}
}
