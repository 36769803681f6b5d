/// <summary>
/// The key of a parameter of a tracking event: each event carries up to three key/value pairs,
/// and the key goes out as its number. NULL_KEY marks a parameter that is not sent; the other
/// names the game gives an unused parameter (INVALID, NotSet, None, NONE, SYNERGY_KEY_UNKNOWN,
/// TrackingEventKeyUnknown) stand for it too.
/// </summary>
public enum SynergyTrackingEventKey
{
	NULL_KEY = 0,
	INVALID = NULL_KEY,
	NotSet = NULL_KEY,
	None = NULL_KEY,
	NONE = NULL_KEY,
	SYNERGY_KEY_UNKNOWN = NULL_KEY,
	TrackingEventKeyUnknown = NULL_KEY,

	// Purchases and the store.
	TrackingEventKeyOne = 1,
	TrackingEventKeyThree = 3,
	SYNERGY_KEY_PLAYER_PURCHASED = 4,
	SKU = 5,
	STORE_TAB = 6,

	// The session and the game's own telemetry.
	EP_KEY_LENGTH = 10,
	TEK_GAME_TELEMETRY = 11,
	ML_AdditionalInfo1 = 12,
	SynergyId = 13,
	OBVERIX_Id = 14,
	Message = 15,
	Annotation = 16,

	// Amounts and plain values.
	Amount = 20,
	AMOUNT = 21,
	ITEM_GROUP = 22,
	Value = 23,
	Value4 = 24,
	Count = 25,
	Custom = 26,
	Section = 27,
	ARGUMENT1 = 28,
	DimA = 29,
	DimB = 30,
	DimC = 31,

	// Economy events.
	Category = 40,
	EventName = 41,
	ID = 42,
	Method = 43,
	Name = 44,
	Quantity = 45,
	SourceType = 46,
	productName = 47,

	// Item grants.
	context = 50,
	source = 51,
	target = 52,
	value = 53,
	variant = 54,
	item_id = 55,
	edition_row_id = 56,
	metadata_key = 57,
	metadata_value = 58,
	nexus_key_id = 59,
	nexusCurrentNode = 60,
	nexusPotionsOnHand = 61,
	nexusPlayerLevel = 62,

	// The player's state at sign-in.
	GTEVTP_OldValue = 70,
	GTEVTP_NewValue = 71,
	GTEVTP_Coin = 72,
	GTEVTP_Crystals = 73,
	ExperimentKey = 74,
	VariantChosen = 75,
	PlayerLevel = 76,
	LeaderboardRank = 77,
	PlayerTotalTrophies = 78,
	PlayerTotalIGCSpent = 79,
}
