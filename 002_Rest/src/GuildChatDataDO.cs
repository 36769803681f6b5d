using System.Collections.Generic;

/// <summary>
/// Domain Object for the Guild Chat Data
/// </summary>
/// <description>
/// Provides meaning to data fetched from server
/// </description>
public class GuildChatDataDO : DomainObject
{
	/// <summary>
	/// This pref key is shared through LocalPrefs, and the timestamp is stored under it.
	/// </summary>
	public static readonly string LAST_READ_MESSAGE_TIMESTAMP_PREF_KEY = "LastReadMessage";

    /// <summary>
    /// Filled in lazily by calling Injector.Inject the first time prefs are needed.
    /// </summary>
    [Inject]
    private LocalPrefs _localPrefs;

    private long _lastMessageTimestamp;
	private long _lastReadMessageTimestamp;
	private int _unreadMessages;
	private int _messagesReceivedLastPoll;

	private readonly List<GuildChatPlayerMessageDO> _playerMessages = new List<GuildChatPlayerMessageDO>();
	private readonly List<GuildChatEventDO>         _guildEvents   = new List<GuildChatEventDO>();

	/// <summary>
	/// Default Constructor
	/// </summary>
	public GuildChatDataDO() : base()
	{
	}

	public List<GuildChatPlayerMessageDO> PlayerMessages
	{
		get { return _playerMessages; }
	}

	public List<GuildChatEventDO> GuildEvents
	{
		get { return _guildEvents; }
	}

	/// <summary>
	/// The timestamp of the last received message from the Guild Chat.
	/// </summary>
	public long LastMessageTimestamp
	{
		get { return _lastMessageTimestamp; }
		// Changes to the timestamps and counters do not call Change. Only NewMessages notifies
		// listeners.
		set { _lastMessageTimestamp = value; }
	}

	/// <summary>
	/// The timestamp of the last message that the player opened the Guild Chat while on
	/// </summary>
	public long LastReadMessageTimestamp
	{
		get { return _lastReadMessageTimestamp; }
		set
		{
			_lastReadMessageTimestamp = value;
            if (_localPrefs == null)
		    {
                Injector.Instance.Inject(this);
		    }

			// Every assignment is written to prefs right away, so the value outlives Clear and
			// survives a restart.
			_localPrefs.SetSharedLong(LAST_READ_MESSAGE_TIMESTAMP_PREF_KEY, _lastReadMessageTimestamp, true);
		}
	}

	/// <summary>
	/// The count of messages received since the Guild Chat was last opened
	/// </summary>
	public int UnreadMessages
	{
		get { return _unreadMessages; }
		set { _unreadMessages = value; }
	}

	/// <summary>
	/// The count of new messages received on the most recent long poll
	/// </summary>
	public int MessagesReceivedLastPoll
	{
		get { return _messagesReceivedLastPoll; }
		set { _messagesReceivedLastPoll = value; }
	}

	/// <summary>
	/// Signal that new messages have been added.
	/// </summary>
	public void NewMessages()
	{
		Change();
	}

	/// <summary>
	/// The last read timestamp is left alone so that unread tracking carries over. Listeners are
	/// not notified here.
	/// </summary>
	public void Clear()
	{
		_playerMessages.Clear();
		_guildEvents.Clear();
		_lastMessageTimestamp = 0L;
		_unreadMessages = 0;
	}

	/// <summary>
	/// Reads the last time the guild chat was read from local prefs and saves it to a variable.
	/// </summary>
	public void ReadLastMessageTimestamp()
	{
        if (_localPrefs == null)
        {
            Injector.Instance.Inject(this);
        }

		// Falls back to 0 when no value was ever saved, so every message then counts as newer.
		_lastReadMessageTimestamp = _localPrefs.GetSharedLong(LAST_READ_MESSAGE_TIMESTAMP_PREF_KEY, 0L);
	}
}
