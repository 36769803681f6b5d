/*
 * Drives the panel for one nexus map from a NexusMapDO. SetMapDetails fills the title, a step
 * progress bar and label, the loot view, the timer and the enter and retreat buttons, and it
 * stores the map's event for later timer refreshes. Loot and its snapshots go to a MapLootElements
 * child, and node rewards go to a MapNodeRewardsElements child. After either child is updated,
 * exactly one of the loot and no-loot containers is enabled. Services are injected in Awake, so
 * SetMapDetails must run after Awake and before UpdateTimerLabel.
 */
using UnityEngine;
using iGUI;

public class NexusScreenElements : Elements
{
	/// <summary>
	/// Localization keys passed to LocalizationManager; the progress bar key is formatted with
	/// completed steps and node count.
	/// </summary>
	private static readonly string NEXUS_MAP_PROGRESS_BAR_LOC_KEY = "NEXUS_MAP_PROGRESS_BAR";
	private static readonly string NEXUS_MAP_TIME_REMAINING_LOC_KEY = "NEXUS_MAP_TIME_REMAINING";
	private static readonly string NEXUS_ENTER_NODE_LOC_KEY = "NEXUS_ENTER_NODE";
	private static readonly string NEXUS_EXIT_MAP_LOC_KEY = "NEXUS_EXIT_MAP";
	private static readonly string NEXUS_RETREAT_FROM_MAP_LOC_KEY = "NEXUS_RETREAT_FROM_MAP";
	private static readonly string NEXUS_MAP_NO_LOOT_CTA_LOC_KEY = "NEXUS_MAP_NO_LOOT_CTA";
	/// <summary>
	/// UpdateTimerLabel compares against this value: a remaining time of 1800 or less is wrapped in
	/// the time-remaining format, and 1801 is not.
	/// </summary>
	private static readonly long SECONDS_UNTIL_TIMER_CHANGES_COLOR = 1800;

	[HideInInspector]
	public iGUIContainer MainContainer;

	[HideInInspector]
	public iGUIContainer RewardsContainer;
	
	[HideInInspector]
	public iGUIContainer MapInfoContainer;
	
	[HideInInspector]
	public iGUIContainer TopContainer;
	
	[HideInInspector]
	public iGUIContainer BottomContainer;
	
	[HideInInspector]
	public iGUIButton EnterButton;
	
	[HideInInspector]
	public iGUIButton RetreatButton;
	
	[HideInInspector]
	public iGUIContainer LootContainer;
	
	[HideInInspector]
	public iGUIContainer NoLootContainer;

	[HideInInspector]
	public iGUILabel NoLootCTA;
	[HideInInspector]
	public iGUILabel PotionLabel;

	/// <summary>
	/// These private fields are set through the Inspector by SerializeField rather than exposed
	/// publicly.
	/// </summary>
	[SerializeField]
	private iGUILabel MapTitleLabel;
	[SerializeField]
	private iGUIProgressBar ProgressBar;
	[SerializeField]
	private iGUILabel ProgressBarLabel;
	[SerializeField]
	private iGUILabel TimerLabel;
	[SerializeField]
	private iGUIButton _infoButton;
	[SerializeField]
	private MapNodeRewardsElements _mapNodeRewardsElements;
	[SerializeField]
	private MapLootElements _mapLootElements;
	
	/// <summary>
	/// These stay null until Awake calls Inject, so every method that localizes or formats time
	/// depends on Awake having run.
	/// </summary>
	[Inject]
	private LocalizationManager _localizationManager;
	[Inject]
	private NexusTimeFormatHelper _timeFormatHelper;

	/// <summary>
	/// It is set only in SetMapDetails and read by UpdateTimerLabel, which dereferences it.
	/// </summary>
	private NexusMapEventDO _nexusEvent;

	public void SetInfoCallback(iGUIEventCallback infoCallback)
	{
		// This assignment replaces any earlier callback instead of adding to it.
		_infoButton.clickUpCallback = infoCallback;
	}
	
	public void SetInfoEnablement(bool enabled)
	{
		_infoButton.enabled = enabled;
	}

	/// <summary>
	/// Returns the rewards bundle snapshot held by the map loot elements, or null if there are none
	/// </summary>
	public RewardsBundle GetRewardsBundleSnapshot()
	{
		if (_mapLootElements != null)
		{
			return _mapLootElements.GetRewardsBundleSnapshot();
		}
		
		return null;
	}

	/// <summary>
	/// Unlike GetRewardsBundleSnapshot, this has no null check on _mapLootElements.
	/// </summary>
	public Vector2 GetLocationOfMapLootElements()
	{
		return _mapLootElements.GetLootLocation();
	}
	
	public void SetMapDetails(NexusMapDO map, bool finalNodeCompleted)
	{
		_nexusEvent = map.NexusEvent;
		
		MapTitleLabel.label.text = _localizationManager.Localize(map.TitleKey);

		// The bar is hidden until at least one step is done. For example, with 2 of 5 steps it
		// shows value 2 on a 0 to 5 range, and the label gets (2, 5).
		ProgressBar.enabled = map.NumberOfCompletedSteps != 0;
		ProgressBar.min = 0;
		ProgressBar.max = map.NodeCount;
		ProgressBar.value = map.NumberOfCompletedSteps;

		ProgressBarLabel.label.text = _localizationManager.LocalizeAndFormat(NEXUS_MAP_PROGRESS_BAR_LOC_KEY, map.NumberOfCompletedSteps, map.NodeCount);

		NoLootCTA.label.text = _localizationManager.Localize(NEXUS_MAP_NO_LOOT_CTA_LOC_KEY);
		
		// Show the current loot - it can change frequently so this does not act like a snapshot
		SetMapLootElements(map, finalNodeCompleted);

		// If they finished the node, invalidate the loot snapshot
		if (finalNodeCompleted)
		{
			ForceInvalidateLootSnapshot();
		}

		// This call runs after _nexusEvent is assigned at the top of this method, which it relies
		// on.
		UpdateTimerLabel();

		// Node rewards are shown only while the final node is not yet complete.
		_mapNodeRewardsElements.ToggleDisplay(!finalNodeCompleted);
		
		RetreatButton.enabled = !finalNodeCompleted;
		// The retreat label is set only in the else branch, since the button is disabled once the
		// final node is done.
		if (finalNodeCompleted)
		{
			EnterButton.label.text = _localizationManager.Localize(NEXUS_EXIT_MAP_LOC_KEY);
		}
		else
		{
			EnterButton.label.text = _localizationManager.Localize(NEXUS_ENTER_NODE_LOC_KEY);
			RetreatButton.label.text = _localizationManager.Localize(NEXUS_RETREAT_FROM_MAP_LOC_KEY);
		}
		
	}

	public void SetMapNodeRewardsElements(IQuestMapNodeRewardsDO mapNodeRewardsDO)
	{
		_mapNodeRewardsElements.SetData(mapNodeRewardsDO);
		
		// Setting node rewards also re-checks the loot containers, just as SetMapLootElements
		// does.
		ShowOrHideMapLootElements();
	}

	public void SetMapLootElements(NexusMapDO map, bool finalNodeCompleted)
	{
		_mapLootElements.SetData(map, finalNodeCompleted);

		ShowOrHideMapLootElements();
	}

	private void ShowOrHideMapLootElements()
	{
		// Zero loot types shows NoLootContainer; any positive count shows LootContainer instead.
		var hasLoot = _mapLootElements.NumberOfLootTypesWon() > 0;

		LootContainer.enabled = hasLoot;
		NoLootContainer.enabled = !hasLoot;
	}

	public void UpdateTimerLabel()
	{
		string timeFormatted = _timeFormatHelper.FormatNexusTimeString(_nexusEvent);

		// An event that is both unlockable and time gated counts down to unlock, and any other
		// event uses TimeRemaining.
		long timeRemaining = _nexusEvent.IsUnlockableAndTimeGated ? _nexusEvent.UnlockTimeRemaining : _nexusEvent.TimeRemaining;
		
		if (timeRemaining <= SECONDS_UNTIL_TIMER_CHANGES_COLOR)
		{
			timeFormatted = _localizationManager.LocalizeAndFormat(NEXUS_MAP_TIME_REMAINING_LOC_KEY, timeFormatted);
		}
		
		TimerLabel.label.text = timeFormatted;
	}
	
	private void Awake()
	{
		this.Inject();
	}

	public void TakeLootSnapshot(NexusMapDO map)
	{
		_mapLootElements.TakeLootSnapshot(map);
	}

	public void ForceInvalidateLootSnapshot()
	{
		// It passes null, so the snapshot is invalidated without reference to any map.
		_mapLootElements.InvalidateLootSnapshot(null);
	}

	public void OnHidden()
	{
		_mapLootElements.OnHidden();
	}
}
