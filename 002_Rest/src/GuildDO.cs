using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Domain Object for the Guild
/// </summary>
/// <description>
/// Provides meaning to data fetched from server
/// </description>
public class GuildDO : DomainObject
{
    /// <summary>
    /// Every setter calls Change, including for the list properties. Adding to or removing from the
    /// lists in place does not notify listeners.
    /// </summary>
    private string _Id;
    private string _Name;
    private string _Description;
    private string _MessageOfTheDay;
    private LanguageType _Language;
    /// <summary>
    /// This is an index into GuildIconListDO.GuildIcons, not an asset name.
    /// </summary>
    private int _Icon;
    private GuildStatus _Status;
    private int _MinimumPlayerLevel;
    /// <summary>
    /// This is in milliseconds, while chat message and event times are in seconds.
    /// </summary>
    private long _CreationDate;
    private List<GuildMemberDO> _Members = new List<GuildMemberDO>();
    private List<GuildPendingJoinRequestDO> _PendingRequests = new List<GuildPendingJoinRequestDO>();

    /// <summary>
    /// Default constructor
    /// </summary>
    public GuildDO() : base()
    {
    }
    
    /// <summary>
    /// Unique ID of the Guild
    /// </summary>
    public string Id
    {
        get { return _Id; }
        set { _Id = value; Change(); }
    }
    /// <summary>
    /// Guild's name.
    /// </summary>
    public string Name
    {
        get { return _Name; }
        set { _Name = value; Change(); }
    }

    /// <summary>
    /// Guild's description. Shows up on the Guild's page.
    /// </summary>
    public string Description
    {
        get { return _Description; }
        set { _Description = value; Change(); }
    }
    /// <summary>
    /// The Guild's current Message of the Day, or an empty string if it doesn't exist.
    /// </summary>
    public string MessageOfTheDay
    {
        get { return _MessageOfTheDay; }
        set { _MessageOfTheDay = value; Change(); }
    }
    /// <summary>
    /// Language code property for the Guild.
    /// </summary>
    public LanguageType Language
    {
        get { return _Language; }
        set { _Language = value; Change(); }
    }
    /// <summary>
    /// Icon value associated with the Guild.
    /// </summary>
    public int Icon
    {
        get { return _Icon; }
        set { _Icon = value; Change(); }
    }
    /// <summary>
    /// Guild member status.
    /// </summary>
    public GuildStatus Status
    {
        get { return _Status; }
        set { _Status = value; Change(); }
    }
    /// <summary>
    /// The minimum amount of levels for a player to join the guild
    /// </summary>
    public int MinimumPlayerLevel
    {
        get { return _MinimumPlayerLevel; }
        set { _MinimumPlayerLevel = value; Change(); }
    }
    /// <summary>
    /// Creation timestamp of the Guild in miliseconds since January 1, 1970
    /// </summary>
    public long CreationDate
    {
        get { return _CreationDate; }
        set { _CreationDate = value; Change(); }
    }
    /// <summary>
    /// A list of all the Guild's members.
    /// </summary>
    public List<GuildMemberDO> Members
    {
        get { return _Members; }
        // Assigning null breaks ToString, which loops over this list without a null check.
        set { _Members = value; Change(); }
    }
    /// <summary>
    /// A list of all the Guild's pending join requests.
    /// </summary>
    public List<GuildPendingJoinRequestDO> PendingRequests
    {
        get { return _PendingRequests; }
        set { _PendingRequests = value; Change(); }
    }

	#region Util

	/// <summary>
	/// Writes one summary line, then one line per member and one per pending request. Used for
	/// logging.
	/// </summary>
	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine( string.Format( "Id: {0}, Name: {1}, Description: {2}, MotD: {3}, Language: {4}, Icon: {5}, Status: {6}, MinimumPlayerLevel: {7}",
		                              Id, Name, Description, MessageOfTheDay, Language.ToString(), Icon, Status.ToString(), MinimumPlayerLevel ) );
		sb.AppendLine( "Members" );
		foreach( var member in Members )
		{
			sb.AppendLine( member.ToString() );
		}
		sb.AppendLine( "Applications" );
		foreach( var app in PendingRequests )
		{
			sb.AppendLine( app.ToString() );
		}
		return sb.ToString();
	}

	#endregion
}
