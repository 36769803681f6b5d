/*
 * Keeps local mission state in step with server achievement deltas and credits mission rewards to
 * the player's wallet. The batch methods call the single-mission methods with notification turned
 * off and then raise one wallet or mission-status event for the whole batch. Platform achievements
 * are unlocked only for completed missions that have a platform id, and only when the player is
 * not a guest and the game-service plugin is authenticated.
 */
using System;
using System.Collections.Generic;
using Protos;
using UnityEngine;

public class MissionsHelper : ILoggable
{
	public const string TITLE_LABEL_PATTERN = "ACHIEVEMENT_{0}_TITLE";

	public const string LOCKED_DESC_LABEL_PATTERN = "ACHIEVEMENT_{0}_LOCKED_DESC";

	public const string UNLOCKED_DESC_LABEL_PATTERN = "ACHIEVEMENT_{0}_UNLOCKED_DESC";

	[Inject]
	private Domain _domain;

	[Inject]
	private IGameServicePlugin _gameServicePlugin;

	public MissionsHelper()
	{
	}

	/// <summary>
	/// Credits each currency reward once and marks the mission claimed. It returns false and
	/// changes nothing unless the mission is completed and not yet claimed. For example, a wallet
	/// holding 100 of a currency and a reward of 50 ends at 150, and a missing currency entry is
	/// created with the reward amount.
	/// </summary>
	public bool AddRewardsToDomainForCompletedMission(MissionDO mission, bool notifyWalletChanged = true)
	{
		if (mission.Completed && !mission.Claimed)
		{
			IEnumerator<KeyValuePair<CurrencyEnum, int>> currencyRewardsEnumerator = mission.GetCurrencyRewardsEnumerator();
			while (currencyRewardsEnumerator.MoveNext())
			{
				if (_domain.Player.Wallet.ContainsKey((int)currencyRewardsEnumerator.Current.Key))
				{
					_domain.Player.Wallet[(int)currencyRewardsEnumerator.Current.Key] += currencyRewardsEnumerator.Current.Value;
				}
				else
				{
					_domain.Player.Wallet.Add((int)currencyRewardsEnumerator.Current.Key, currencyRewardsEnumerator.Current.Value);
				}
			}
			mission.Claimed = true;
			if (notifyWalletChanged)
			{
				_domain.Player.WalletChanged();
			}
			return true;
		}
		this.LogWarning("Tried to add rewards for an incomplete or already-claimed mission " + mission.Id);
		return false;
	}

	public void AddRewardsToDomainForCompletedMissions(IEnumerable<MissionDO> missions)
	{
		foreach (MissionDO mission in missions)
		{
			AddRewardsToDomainForCompletedMission(mission, false);
		}
		// Raised once after the loop, even if no mission in the batch was credited.
		_domain.Player.WalletChanged();
	}

	public bool UpdateMissionsFromProto(IEnumerable<Achievement> achievements)
	{
		List<string> list = new List<string>();
		foreach (Achievement achievement in achievements)
		{
			if (UpdateMissionFromProto(achievement, false))
			{
				list.Add(achievement.Id);
			}
		}
		if (list.Count > 0)
		{
			_domain.MissionStatus.MissionStatusUpdated(list);
			return true;
		}
		return false;
	}

	public bool UpdateMissionFromProto(Achievement protoAchievement, bool notifyMissionsUpdated = true)
	{
		MissionDO missionByID = _domain.MissionStatus.GetMissionByID(protoAchievement.Id);
		if (missionByID == null)
		{
			this.LogWarning("Received delta for unknown mission ID " + protoAchievement.Id);
			return false;
		}
		// Progress accumulates from the delta, so a mission at 3 that receives delta 2 moves to 5.
		// Completed is then overwritten from Achieved, and Seen is cleared only on the transition
		// to completed.
		missionByID.ProgressQuantity += protoAchievement.ProgressDelta;
		missionByID.LastProgressDelta = protoAchievement.ProgressDelta;
		if (protoAchievement.Achieved && !missionByID.Completed)
		{
			missionByID.Seen = false;
		}
		missionByID.Completed = protoAchievement.Achieved;
		this.Log("mission " + missionByID.Id + ": progress:" + missionByID.ProgressQuantity + "/" + missionByID.CompletionQuantity + " (delta=" + missionByID.LastProgressDelta + ")");
		if (notifyMissionsUpdated)
		{
			List<string> missionIds = new List<string> { missionByID.Id };
			_domain.MissionStatus.MissionStatusUpdated(missionIds);
		}
		return true;
	}

	public void SyncNativeAchievements()
	{
		if (_domain.Authentication.IsGuest || !_gameServicePlugin.HasBeenAuthenticated)
		{
			this.Log("Can't sync native achievements with missions because the current player is not logged into game services.");
			return;
		}
		// Completed missions are unlocked only inside the plugin's sync callback.
		_gameServicePlugin.SyncAchievements(delegate
		{
			foreach (MissionDO completedMission in _domain.MissionStatus.GetCompletedMissions())
			{
				UnlockAchievementForMission(completedMission);
			}
		});
	}

	public void UnlockAchievementForMission(MissionDO mission)
	{
		if (string.IsNullOrEmpty(mission.PlatformAchievementId))
		{
			this.Log("Can't unlock achievement for mission ID " + mission.Id + " because no platform achievement ID is set");
		}
		else if (_domain.Authentication.IsGuest || !_gameServicePlugin.HasBeenAuthenticated)
		{
			this.Log("Can't unlock achievement for mission ID " + mission.Id + " because the current player is not logged into game services.");
		}
		else
		{
			_gameServicePlugin.UnlockAchievement(mission.PlatformAchievementId, LocalizationManager.Instance.Localize(string.Format(TITLE_LABEL_PATTERN, mission.Id.ToUpper())), GetLocalizedMissonDescription(mission));
		}
	}

	public void UnlockAchievementsForMissionIds(List<string> missionIds)
	{
		foreach (string missionId in missionIds)
		{
			MissionDO missionByID = _domain.MissionStatus.GetMissionByID(missionId);
			// Unknown ids and missions that are not yet completed are skipped silently.
			if (missionByID != null && missionByID.Completed)
			{
				UnlockAchievementForMission(missionByID);
			}
		}
	}

	public string GetLocalizedMissonDescription(MissionDO mission)
	{
		// The whole key is upper-cased, so a completed mission win_5 yields
		// ACHIEVEMENT_WIN_5_UNLOCKED_DESC, and the localized text for that key gets
		// CompletionQuantity as its {0} argument.
		string key = (mission.Completed ? string.Format(UNLOCKED_DESC_LABEL_PATTERN, mission.Id).ToUpper() : string.Format(LOCKED_DESC_LABEL_PATTERN, mission.Id).ToUpper());
		string args = mission.CompletionQuantity.ToString();
		return string.Format(LocalizationManager.Instance.Localize(key), args);
	}
}
