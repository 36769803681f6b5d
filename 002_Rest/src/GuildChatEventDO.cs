using System;
using UnityEngine;

/// <summary>
/// Domain Object for the Guild Chat Events
/// </summary>
/// <description>
/// Provides meaning to data fetched from server
/// </description>
public class GuildChatEventDO : DomainObject
{
    /// <summary>
    /// None of these setters call Change, so updating an event after it is added does not notify
    /// listeners.
    /// </summary>
    private string      _text;
    private string      _title;
    private long        _time;

    /// <summary>
    /// Default Constructor
    /// </summary>
    public GuildChatEventDO() : base()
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
	/// The header of the Message
	/// </summary>
    public string Title
    {
        get { return _title; }
        set { _title = value; }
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
	/// Defaults to white until it is set.
	/// </summary>
	private Color _textColor = Color.white;
	public Color TextColor
	{
		get { return _textColor; }
		set { _textColor = value; }
	}
}
