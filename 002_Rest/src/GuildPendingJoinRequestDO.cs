/// <summary>
/// A player's application to join a guild, waiting for an officer's answer.
/// </summary>
public class GuildPendingJoinRequestDO : DomainObject
{
	public string Id { get; set; }
	public string Name { get; set; }
	public int PlayerLevel { get; set; }
	public long RequestDate { get; set; }
	public string ApplicationText { get; set; }

	public override string ToString()
	{
		return string.Format("Id: {0}, Name: {1}, PlayerLevel: {2}, RequestDate: {3}, ApplicationText: {4}", Id, Name, PlayerLevel, RequestDate, ApplicationText);
	}
}
