/// <summary>
/// Tracking events that report where the player spent their time.
/// </summary>
public enum TrackingDataSource
{
	/// <summary>
	/// A visit to the store, with whether the player bought anything
	/// (SYNERGY_KEY_PLAYER_PURCHASED).
	/// </summary>
	BITE_STORE = 3081,
}
