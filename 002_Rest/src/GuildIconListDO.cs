using System;
using System.Collections.Generic;

/// <summary>
/// Domain Object for the Guild Icons
/// </summary>
/// <description>
/// Provides meaning to data fetched from server
/// </description>
public class GuildIconListDO : DomainObject, ILoggable
{
    /// <summary>
    /// Keys are icon indexes, which is why GuildDO.Icon is an int.
    /// </summary>
    private Dictionary<int, string> _GuildIcons = new Dictionary<int, string>();

    /// <summary>
    /// Default constructor
    /// </summary>
    public GuildIconListDO() : base()
    {
    }

    /// <summary>
    /// Dictionary of Keys and icon string values for the guild icons.
    /// </summary>
    public Dictionary<int, string> GuildIcons
    {
        get { return _GuildIcons; }
        set { _GuildIcons = value; Change(); }
    }

    /// <summary>
    /// Return the string key for the given index.  If the index is not found in
    /// our dictionary, log an error and return an empty string.
    /// </summary>
    public string GetIconAtIndex( int index )
    {
        // A missing index is logged and returns an empty string rather than throwing, so callers
        // have to handle an empty asset name.
        if( !GuildIcons.ContainsKey( index ) )
        {
            this.LogError( "GuildIcons dictionary has " + GuildIcons.Count + " entries, but couldn't find guild icon with index " + index );
            return string.Empty;
        }

        return GuildIcons[index];
    }
}
