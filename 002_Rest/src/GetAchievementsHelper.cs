using System.Collections.Generic;
using Protos;

/// <summary>
/// Replaces the domain's missions with the achievements of a player reply.
/// </summary>
public class GetAchievementsHelper
{
	[Inject]
	private Domain _domain;

	/// <summary>
	/// Missions absent from the reply are dropped. The reward of each mission is read from its
	/// award: currencies by amount and units by definition id.
	/// </summary>
	public void UpdateDomain(List<Achievement> achievements)
	{
		MissionStatusDO missionStatus = _domain.MissionStatus;
		missionStatus.ClearMissions();
		List<string> missionIds = new List<string>();
		foreach (Achievement achievement in achievements)
		{
			MissionDO mission = new MissionDO
			{
				Id = achievement.Id,
				MissionOrder = achievement.MissionOrder,
				Order = achievement.Order,
				ProgressQuantity = achievement.Progress,
				CompletionQuantity = achievement.CompletionQuantity,
				PlatformAchievementId = achievement.PlatformAchievementId,
				Completed = achievement.Achieved,
				Claimed = achievement.Claimed,
			};
			if (achievement.Award != null)
			{
				foreach (InventoryItem item in achievement.Award.Item)
				{
					mission.SetCurrencyReward((CurrencyEnum)item.Id, item.Quantity);
				}
				foreach (Unit unit in achievement.Award.Unit)
				{
					mission.AddUnitReward(unit.DefinitionId);
				}
			}
			missionStatus.AddMission(mission);
			missionIds.Add(mission.Id);
		}
		missionStatus.MissionStatusUpdated(missionIds);
	}
}
