/// <summary>
/// Another player on the player's ally list, or a pending ally request to or from them.
/// </summary>
public class AllyDO : DomainObject
{
	/// <summary>
	/// The other player's id.
	/// </summary>
	public string AllyId { get; set; }
	public string Name { get; set; }
	public long AllyCode { get; set; }
	public int TrophyCount { get; set; }
	public AllyStatus AllyStatus { get; set; }
}
