/// <summary>
/// A reward a news feed message lets the player claim.
/// </summary>
public class ClaimDO : DomainObject
{
	/// <summary>
	/// The inventory id of the reward (a CurrencyEnum value, or a key's or voucher's inventory id).
	/// </summary>
	public int ItemType { get; set; }
	public int Quantity { get; set; }
	/// <summary>
	/// Names the key, voucher or gear definition when the reward needs one.
	/// </summary>
	public string Param { get; set; }
	public bool Claimed { get; set; }
}
