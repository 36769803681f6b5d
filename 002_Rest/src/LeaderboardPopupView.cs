using System.Collections;
using System.Collections.Generic;
using iGUI;
using Protos;
using UnityEngine;

/// <summary>
/// The leaderboard popup with two tabs: the players ranked by trophies as the server sends them,
/// and the player's missions, whose rows claim their rewards. It opens on the missions when asked
/// ("GO_TO_MISSIONS"), else on the leaderboard.
/// </summary>
public class LeaderboardPopupView : PopupView
{
	private const string GO_TO_MISSIONS_KEY = "GO_TO_MISSIONS";

	private readonly List<GameObject> _leaderboardRows = new List<GameObject>();
	private readonly List<MissionLineSmartElements> _missionLines = new List<MissionLineSmartElements>();

	private LeaderboardPopupElements Elements
	{
		get { return (LeaderboardPopupElements)_elements; }
	}

	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab("LeaderboardPopupV");
		return base.UIC_Initialize(callback);
	}

	/// <summary>
	/// The popup is ready once the leaderboard has come.
	/// </summary>
	public override bool UIC_LoadUIResources(UIC_Callback callback = null)
	{
		if (!base.UIC_LoadUIResources(null))
		{
			return false;
		}
		Services.GetLeaderboard(new ServiceActions(() => callback(this, true), error => callback(this, false)), new LeaderboardRequest { EventId = string.Empty });
		return true;
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();
		Elements.CloseButton.clickUpCallback = OnClose;
		Elements.LeaderboardTabButton.clickUpCallback = caller => ShowTab(false);
		Elements.MissionsTabButton.clickUpCallback = caller => ShowTab(true);
		Elements.LeaderboardItemTemplate.SetActive(false);
		Elements.MissionLineTemplate.SetActive(false);
		ShowLeaderboard();
		UpdatedForUpdatedMissions();
		ShowTab(HasTransitionInfoItem(GO_TO_MISSIONS_KEY));
	}

	public override void UIC_OnFadeInComplete()
	{
		base.UIC_OnFadeInComplete();
		_ftueManager.OnFTUESignal(FtueSignals.LeaderboardPopupView.ToString());
	}

	private void ShowTab(bool missions)
	{
		Elements.LeaderboardContainer.setEnabled(!missions);
		Elements.MissionsContainer.setEnabled(missions);
	}

	/// <summary>
	/// A row for each player, the player's own marked.
	/// </summary>
	private void ShowLeaderboard()
	{
		Elements.PlayerRankLabel.label.text = _localizationManager.LocalizeAndFormat("LEADERBOARD_PLAYER_RANK", _domain.Leaderboard.PlayerRank, _domain.Leaderboard.PlayerTrophies);
		foreach (LeaderboardPlayerDO player in _domain.Leaderboard.LeaderboardPlayers)
		{
			LeaderboardItemSmartElements row = SmartObjectUtil.PushListItem<LeaderboardItemSmartElements>(Elements.LeaderboardList, Elements.LeaderboardItemTemplate, false);
			row.gameObject.SetActive(true);
			row.RankLabel.label.text = player.Rank.ToString();
			row.NameLabel.label.text = player.Name;
			row.TrophiesLabel.label.text = player.Trophies.ToString();
			row.ShowRankIcon(player.Rank);
			row.LocalPlayerContainer.setEnabled(player.Id == _domain.Player.Id);
			row.BattleButton.setEnabled(false);
			row.ClaimButton.setEnabled(false);
			_leaderboardRows.Add(row.gameObject);
		}
		Elements.LeaderboardList.refreshRect();
	}

	/// <summary>
	/// Lays the mission rows out again from the player's missions, the ones to claim first.
	/// </summary>
	public void UpdatedForUpdatedMissions()
	{
		foreach (MissionLineSmartElements line in _missionLines)
		{
			Elements.MissionsList.removeElementSilent(line.GetComponent<iGUIElement>());
			Object.Destroy(line.gameObject);
		}
		_missionLines.Clear();
		foreach (MissionSeriesDO series in _domain.MissionStatus.GetMissionSeriesByDisplayOrder())
		{
			MissionLineSmartElements line = SmartObjectUtil.PushListItem<MissionLineSmartElements>(Elements.MissionsList, Elements.MissionLineTemplate, false);
			line.gameObject.SetActive(true);
			line.InitAndSetData(series, this);
			_missionLines.Add(line);
		}
		Elements.MissionsList.refreshRect();
		UpdateMissionTotals();
	}

	/// <summary>
	/// The missions claimed of all the player's missions.
	/// </summary>
	public void UpdateMissionTotals()
	{
		int claimed = 0;
		int total = 0;
		foreach (MissionSeriesDO series in _domain.MissionStatus.GetMissionSeriesByDisplayOrder())
		{
			claimed += series.NumberOfMissionsClaimed();
			total += series.GetMissions().Count;
		}
		Elements.MissionTotalsLabel.label.text = claimed + "/" + total;
	}

	private void OnClose(iGUIElement caller)
	{
		AudioPoolSystem.Instance.PlayPopupCloseSound();
		Destroy();
	}

	public override void UIC_OnScrimClicked()
	{
		OnClose(null);
	}

	public override MonoBehaviour GetElementForFtue(FtueHighlightedElements elementType)
	{
		return elementType == FtueHighlightedElements.LeaderboardPopup_CloseButton ? Elements.CloseButton : null;
	}

	public override bool TriggerButtonEvent(FtueHighlightedElements elementType)
	{
		if (elementType == FtueHighlightedElements.LeaderboardPopup_CloseButton)
		{
			OnClose(Elements.CloseButton);
		}
		return true;
	}
}
