/// <summary>
/// Types of tracking events named by the telemetry session (Rest.RiverModule) and by the currency
/// events: the app's life, the session's bounds and length, and currency gains (the numbers the
/// game also sends directly, 40011 for gems and 40012 for gold).
/// </summary>
public enum SynergyTrackingEventType
{
	EVENT_APP_INSTALLED = 10001,
	EVENT_APP_UPDATED = 10002,
	EVENT_GAME_START = 10003,
	EVENT_GAME_END = 10004,
	EVENT_SESSION_START = 10005,
	EVENT_SESSION_END = 10006,
	/// <summary>
	/// Carries the session's length in seconds under the key EP_KEY_LENGTH.
	/// </summary>
	EVENT_SESSION_LENGTH = 10007,
	CurrencyHardGemsIncreased = 40011,
	CurrencyGoldIncreased = 40012,
}
