/// <summary>
/// One member of a guild.
/// </summary>
public class GuildMemberDO : DomainObject
{
	public string Id { get; set; }
	public string Name { get; set; }
	public int PlayerLevel { get; set; }
	public GuildRank Rank { get; set; }
	public long JoinDate { get; set; }
	/// <summary>
	/// Unix milliseconds.
	/// </summary>
	public long LastLoginDate { get; set; }

	public override string ToString()
	{
		return string.Format("Id: {0}, Name: {1}, PlayerLevel: {2}, Rank: {3}, JoinDate: {4}, LastLoginDate: {5}", Id, Name, PlayerLevel, Rank, JoinDate, LastLoginDate);
	}
}
