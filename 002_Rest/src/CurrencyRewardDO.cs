/// <summary>
/// An amount of one currency or inventory item given as a reward, with why it was given.
/// </summary>
public class CurrencyRewardDO : DomainObject
{
	/// <summary>
	/// Why a reward was given; battle results tell the gold from winning apart from bonuses.
	/// </summary>
	public enum RewardReasonCode
	{
		BATTLE_AWARD,
		CHALLENGE_AWARD,
		GRIND_AWARD,
		RUNE_BONUS,
		PLAYER_LEVEL_UP_BONUS,
	}

	/// <summary>
	/// Inventory ids of the currencies a reward is compared against.
	/// </summary>
	public static class RewardCurrencyType
	{
		public const int CREDITS = (int)CurrencyEnum.Gold;
	}

	/// <summary>
	/// The inventory id of the currency or item (a CurrencyEnum value, a key or a voucher).
	/// </summary>
	public int CurrencyType { get; set; }
	public int Quantity { get; set; }
	public RewardReasonCode RewardReason { get; set; }
}
