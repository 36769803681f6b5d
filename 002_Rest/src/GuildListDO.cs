using System.Collections.Generic;

/// <summary>
/// Guild lists for the guild finder: the server's recommendations, cached for a while, and the
/// results of the last search by name.
/// </summary>
public class GuildListDO : DomainObject
{
	public List<GuildDO> RecommendedGuilds { get; set; } = new List<GuildDO>();
	public List<GuildDO> GuildSearchResults { get; set; } = new List<GuildDO>();
	/// <summary>
	/// When RecommendedGuilds was fetched.
	/// </summary>
	public CacheTimestamp CacheTimestamp { get; } = new CacheTimestamp();
}
