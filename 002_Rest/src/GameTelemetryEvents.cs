/// <summary>
/// Tracking events the player's sign-in sends about the state it finds.
/// </summary>
public enum GameTelemetryEvents
{
	/// <summary>
	/// Energy and stamina stored on the last run (GTEVTP_OldValue, GTEVTP_NewValue).
	/// </summary>
	CEVT_TRACK_OLD_ENERGY_STAMINA_ON_RESTART = 3072,
	/// <summary>
	/// Coins and crystals in the wallet (GTEVTP_Coin, GTEVTP_Crystals).
	/// </summary>
	CEVT_TRACK_WALLET_SIZES_ON_REJOIN = 3073,
	/// <summary>
	/// One experiment and the variant chosen for the player.
	/// </summary>
	CEVT_TRACK_CHANGE_IN_EXPERIMENTS = 3074,
	CEVT_TRACK_LEADERBOARD_RANK = 3075,
}
