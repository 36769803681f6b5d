/// <summary>
/// Tracking events of the battle and roster services, each with the keys of its parameters: an
/// event's keys follow its own number.
/// </summary>
public static class SynergyTrackingEvents
{
	public static class EventId1Type
	{
		public enum Enum
		{
			kAttackWon = 50001,
			kAttackWon_IsPvpFactionBonusActive = 50002,
			kAttackWon_IsRuneAwarded = 50003,
			kAttackWon_TrophyDelta = 50004,
			kAttackLost = 50011,
			kAttackLost_IsPvpFactionBonusActive = 50012,
			kAttackLost_IsRuneAwarded = 50013,
			kAttackLost_TrophyDelta = 50014,
			kConsumedUnit = 50021,
			kConsumedUnit_UnitId = 50022,
			kConsumedUnit_UnitLevel = 50023,
			kConsumedUnit_CritChance = 50024,
			kUnit_Used_For_Xp = 50031,
			kUnit_Used_For_Xp_UnitId = 50032,
			kUnit_Used_For_Xp_Rarity = 50033,
			kUnit_Used_For_Xp_CommanderLevel = 50034,
			kXpIncreaseEnergy = 50041,
			kXpIncreaseEnergy_TotalXpChange = 50042,
			kXpIncreaseEnergy_ConsumedUnits = 50043,
			kXpIncreaseEnergy_CommanderLevel = 50044,
			kUnitPromotion = 50051,
			kUnitPromotion_UnitId = 50052,
			kUnitPromotion_CurrentUnitXpLevel = 50053,
			kUnitPromotion_UnitPromotionLevel = 50054,
		}
	}
}
