using System.Collections.Generic;
using Protos;

/// <summary>
/// The outcome of the player's last battle and everything it gave, as the results screens show
/// them.
/// </summary>
public class BattleResultDO : DomainObject
{
	public string Id { get; set; }
	public Outcome Result { get; set; }
	public OutcomeReason ResultReason { get; set; }

	/// <summary>
	/// The result as the server sent it, whose actions the battle screen plays.
	/// </summary>
	public BattleResult Record { get; set; }

	/// <summary>
	/// The opponent fought, with the currency the battle gave: plain awards in CurrencyRewards and
	/// the bonuses for critical hits, opposing-faction hits and surviving units.
	/// </summary>
	public OpponentsDO Opponent { get; set; } = new OpponentsDO();

	public List<UnitDO> UnitRewards { get; set; } = new List<UnitDO>();
	public List<RuneDO> RuneRewards { get; set; } = new List<RuneDO>();
	public List<GearDO> GearRewards { get; set; } = new List<GearDO>();

	/// <summary>
	/// The runes the player's units fought with.
	/// </summary>
	public List<RuneDO> Runes { get; set; } = new List<RuneDO>();

	public int TrophyDelta { get; set; }
	public int XpRuneBonus { get; set; }
	public int XpBannerAwardBonus { get; set; }
	public int TrophyBannerAwardBonus { get; set; }

	/// <summary>
	/// The banner awards of the event reached with this battle, fewest banners first.
	/// </summary>
	public List<GameEventAwardDO> EventBannerAchievementAwards { get; set; } = new List<GameEventAwardDO>();
	public List<BattleResultGameChangerDO> GameChangerEffects { get; set; } = new List<BattleResultGameChangerDO>();
	public List<BattleTip> BattleTips { get; set; } = new List<BattleTip>();

	public bool CanRequestAlly { get; set; }
	public bool RateThisApp { get; set; }

	/// <summary>
	/// The interstitial offering a deal after a loss; cleared once it was shown.
	/// </summary>
	public string LossOfferInterstitialId { get; set; }
}
