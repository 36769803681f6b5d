/*
 * Shows each unit whose level changed after a battle, one at a time, then moves on to the next
 * post-battle screen. UIC_Show builds a queue of indices into _domain.Leveling.Units. DisplayNext
 * pops the front index, loads that unit's prefab asynchronously and places it on the stage object,
 * then plays sound, effect and a camera move before ShowUnit fills in the stats. UIC_Update
 * animates the XP bar each frame and keeps the figure facing the camera. Once the queue is empty,
 * the full-screen button's callback becomes OnContinue, which picks the follow-up screen from the
 * battle transition info.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iGUI;

//-------------------------------------------------
public class LevelUpScreenView : ScreenView
{
	/// <summary>
	/// Key under which the battle transition info item is read in OnContinue and
	/// TransitionToNextScreen.
	/// </summary>
	public static readonly string BATTLE_TRANSITION_INFO = "BATTLE_TRANSITION_INFO";
	
	protected const string	LEVELUP_CAMERA_KEY			= "LevelUpScreenView";
	protected const string 	LEVELUP_CAMERA_TALL_KEY		= "LevelUpScreenView_tall";
	protected const float 	TALL_CAMERA_HEIGHT			= 3.0f; // Used to determine if we should move LEVELUP_CAMERA_TALL_KEY instead of LEVELUP_CAMERA_KEY
	public const string 	LEVEL_UP_KEY				= "LevelUpUnit";

	/// <summary>
	/// Queue of indices into _domain.Leveling.Units for units whose level changed. DisplayNext
	/// removes from the front, so the count is the number of units still to show.
	/// </summary>
	protected List<int>	levelingUnitsIndex			= new List<int>();

	[Inject] protected LevelUpMessageManager _levelUpMessageManager;

	GameObject 		stageGO = null;
	/// <summary>
	/// Unit whose XP bar is animating. ShowUnit sets it, and it is cleared to null when the
	/// animation ends.
	/// </summary>
	UnitLevelingDO 	unitLevelDO = null;
	Easing 			xpEasing;
	/// <summary>
	/// False until the XP bar has switched from the pre-level range to the post-level range, so
	/// that switch happens at most once per unit.
	/// </summary>
	bool 			hasLeveled;
	/// <summary>
	/// True from the prefab request until its callback runs. DisplayNext and OnContinue return
	/// early while it is set.
	/// </summary>
	bool			_loadingUnit;

	// Unit Display Variables
	protected UnitDO fullUnit = null;
	protected UnitLevelingDO unit;
	protected ResourceHandle unitPrefab;
	protected UnitActionsController unitController;
	/// <summary>
	/// World-space top (bounds.max.y) of the loaded unit's first skinned mesh, compared with
	/// TALL_CAMERA_HEIGHT to choose the camera key.
	/// </summary>
	private float _smrBoundsMaxMagnitude;

	private LevelUpScreenElements Elements
	{
		get
		{
			return (LevelUpScreenElements)_elements;
		}
	}

//-------------------------------------------------
	public override bool GU_TopUIVisible()
	{
		return false; //need to hide button when UI levels up
	}

//-------------------------------------------------------------------------
	public override bool UIC_Initialize(UIC_Callback callback)
	{
		SetPrefab( "LevelUpScreenV" );
		
		return base.UIC_Initialize(callback);
	}

//-------------------------------------------------------------------------
	public override bool UIC_Destroy(UIC_Callback callback)
	{
		// Releases the pooled prefab handle of the unit currently shown, if there is one.
		CleanPooledUnit();

		return base.UIC_Destroy(callback);
	}

//-------------------------------------------------------------------------
	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		Elements.TitleLabel.label.text = _localizationManager.Localize("LEVEL_UP_TITLE");
		Elements.XP.label.text    = _localizationManager.Localize("UNIT_DETAIL_XP");
		Elements.Power.label.text  = _localizationManager.Localize("UNIT_DETAIL_POWER");
		Elements.Health.label.text    = _localizationManager.Localize("UNIT_DETAIL_HEALTH");
	}

//-------------------------------------------------------------------------
	public override bool UIC_Show(UIC_Callback callback)
	{
		// Anchor whose position is used to place the unit and the level-up effect.
		stageGO 	= GameObject.Find("LevelUplLocation");

		// Makes the full-screen tap target respond; OnContinue sets it passive again on exit.
		Elements.FullScreenButton.passive = false;

		// Must run before DisplayNext, which consumes the queue this fills.
		SetLevelingUnits();		
		DisplayNext();		
		
		return base.UIC_Show(callback);
	}

	public override void UIC_OnScrimClicked()
	{
		OnContinue();
	}

//-------------------------------------------------------------------------
	public override void UIC_Update()
	{
		XpBarEasingUpdate();
		EasingUpdate();
		base.UIC_Update();	
	}

//-------------------------------------------------------------------------
	public override bool OnBackPressed()
	{
		// Back acts like a tap: it leaves when no units remain and otherwise shows the next one.
		if(levelingUnitsIndex.Count == 0)
		{
			OnContinue();
		}
		else
		{
			DisplayNext();
		}

		return base.OnBackPressed();
	}

//-------------------------------------------------------------------------
	protected void SetLevelingUnits()
	{
		// Rebuilt on each show, so indices from an earlier visit don't carry over.
		levelingUnitsIndex.Clear();
		for(int i=0; i<_domain.Leveling.Units.Count; ++i)
		{
			var unit = _domain.Leveling.Units[i];

			// Only a level change qualifies, and a unit that gained XP without a new level is not
			// shown. Example: pre.level 4 and post.level 5 adds index i; pre and post both at 4
			// skips it.
			if(unit.post.level != unit.pre.level)
			{
				levelingUnitsIndex.Add(i);
			}
		}
		
		// Each tap runs DisplayNext behind a darkened busy overlay. Input stays blocked until
		// UnblockInput runs, which happens in the load callback, in SetLevelUpRarityHeader, or on
		// the early return below.
		Elements.FullScreenButton.clickUpCallback = AsyncBlockInput_FTUEInputAllowed(DisplayNext, BusyOverlay.BusyOverlayMode.darkenedScreen);
	}

//-------------------------------------------------------------------------
	void DisplayNext(iGUIElement element = null)
	{
		if (_loadingUnit)
		{
			// Releases the block set by the button wrapper even though this tap is ignored.
			UnblockInput();
			return;
		}

		if(levelingUnitsIndex.Count > 0)
		{
			var index = levelingUnitsIndex[0];
			levelingUnitsIndex.RemoveAt(0);

			// When the last queued unit is taken, the next tap leaves the screen instead of
			// advancing.
			if(levelingUnitsIndex.Count == 0)
			{
				Elements.FullScreenButton.clickUpCallback = OnContinue;
			}
			
			// Update current display unit
			unit = _domain.Leveling.Units[index];
			fullUnit = _domain.Roster.GetUnitByUuid(unit.id);

			// Get the full unit data object to get the rarity and element info
			List<object> payload = new List<object>();
			payload.Add(fullUnit);

			// Frees the previous unit's prefab before requesting the next, so only one is held at
			// a time.
			CleanPooledUnit();
			_loadingUnit = true;
			ResourceCache.Instance.GetResource(fullUnit.UnitDef.UnitPrefab, 
												(handle, passData) =>
												{
													UnblockInput();
													// Order matters: PrefabLoaded sets unitController
													// and _smrBoundsMaxMagnitude, which the melee
													// animation and the camera choice below read.
													PrefabLoaded(handle, fullUnit);
													PlayLevelupSFX(unit.post.level); 
													WorldSceneSystem.Instance.PlayLevelUpEffect(stageGO.transform.position, fullUnit.UnitDef.Rarity);
													unitController.interactionHandler.PlayMeleeAnimation();
													_loadingUnit = false;

													// Example: a mesh whose bounds top is at 3.4 uses
													// the tall camera key, and one at 2.1 uses the
													// normal key.
													if (_smrBoundsMaxMagnitude > TALL_CAMERA_HEIGHT)
													{
														CameraTransitionManager.Instance.BeginTransition(LEVELUP_CAMERA_TALL_KEY, Camera.main);
													}
													else
													{
														 CameraTransitionManager.Instance.BeginTransition(LEVELUP_CAMERA_KEY, Camera.main);
													}
													
													// Stats and the XP bar are filled in only after the
													// model has been placed.
													ShowUnit(unit);
												},
												null,
												null);
		}
		else
		{
			LogExtensions.LogError(this, "LevelUpScreenView::DisplayNext() called with levelingUnitsIndex.Count = 0. This should never happen.");
		}
	}

//-------------------------------------------------------------------------
	protected void OnContinue(iGUIElement element = null)
	{
		if (_loadingUnit)
		{
			return;	// don't exit the screen until the new level unit is done loading
		}

		// Disables the tap target so no further taps arrive while the screen is leaving.
		Elements.FullScreenButton.passive = true;

		Hide();

		BattleTransitionInfo info = GetTransitionInfoItem(BATTLE_TRANSITION_INFO) as BattleTransitionInfo;

		// The level-up message is skipped on the last node of a nexus map. Otherwise the manager
		// decides, and it receives TransitionToNextScreen as its continuation.
		if (!NexusMapDO.IsOnLastNodeOfNexusMap(info) && _levelUpMessageManager.ShouldWeShowLevelUpMessage())
		{
			_levelUpMessageManager.ShowLevelUpMessage(TransitionToNextScreen);
		}
		else
		{
			TransitionToNextScreen(false);
		}
	}

	/// <summary>
	/// Picks and opens the screen that follows level-up, then destroys this view in every branch.
	/// When ftueIsChangingScenesForUs is true, it tears down the battle system and reactivates the
	/// world scene instead of opening a view.
	/// </summary>
	public void TransitionToNextScreen(bool ftueIsChangingScenesForUs)
	{
		Hashtable data = new Hashtable();
		BattleTransitionInfo info = GetTransitionInfoItem(BATTLE_TRANSITION_INFO) as BattleTransitionInfo;			

		// FTUE might be changing the label that was there so we're passing along that bool here,
		// If true, we don't show results scrren because FTUE is about to change it. It's a bit
		// backwards from this screen, but since the FTUE wants to change the battle scene, we need
		// to make sure and do it here instead of closing the results screen since that's where we started.
		if (ftueIsChangingScenesForUs)
		{	
			info.BattleScreen.DestroyBattleSystem();

			// The BattleScreen::OnBackground() call was supposed to do this for us.
			WorldSceneSystem.Instance.SetWorldElementsActive(true);
			WorldSceneSystem.Instance.SetCurrentSceneActive(true);
		}
		else
		{		
			// isGrindNode can only become true for PVE battles; every other mode leaves it false.
			bool isGrindNode = false;
			if (info.BattleMode == BattleMode.PVE)
			{
				isGrindNode = _domain.PVEStatus.CurrentMap.SelectedNode.IsGrindNode;
			}

			if (!isGrindNode && info.BattleMode != BattleMode.PVE_NEXUS)
			{
				// A first win or mastery of a non-grind, non-nexus node goes to the node
				// completion state. Example: PVE, not a grind node, FirstWin true →
				// PVENodeCompletionScreenState.
				if (info.FirstWin || info.MasteredNode )
				{
					data.Add(PVENodeCompletionScreenView.BATTLE_TRANSITION_INFO, info);

					StateController.Instance.EnterState<PVENodeCompletionScreenState>(data);				
				}
				else if (info.BattleMode == BattleMode.PVP_EVENT && info.PvpEvent != null && _domain.BattleResult.EventBannerAchievementAwards.Count > 0)
				{
					// A PVP event battle that has an event and at least one banner award opens the
					// rewards popup. The LastState entry tells the popup that it was opened from
					// level-up.
					data.Add("PVPEventReward-LastState", "PVPEventReward-LastState-LevelUp");
					data.Add(PVPEventRewardsPopupView.BATTLE_TRANSITION_INFO, info);

					UIC.ShowView<PVPEventRewardsPopupView>(data);
				}
				else
				{
					data.Add(BattleResultsPopupView.BATTLE_TRANSITION_INFO, info);

					UIC.ShowView<BattleResultsPopupView>(data);
				}
			}
			else
			{
				// Grind nodes and nexus battles always go straight to the battle results popup.
				data.Add(BattleResultsPopupView.BATTLE_TRANSITION_INFO, info);
			
				UIC.ShowView<BattleResultsPopupView>(data);
			}
		}
		
		// Runs after every branch, so this view does not outlive the hand-off.
		Destroy();
	}

//-------------------------------------------------
// Unit Display methods
//-------------------------------------------------

	protected void CleanPooledUnit()
	{
		// The null check plus reset make repeated calls harmless.
		if (unitPrefab != null)
		{
			unitPrefab.Release();
			unitPrefab = null;
		}
	}

//Unit Loader ------------------------------
	protected void PrefabLoaded(ResourceHandle instantiatedObject, UnitDO unitDO)
	{		
		unitPrefab = instantiatedObject;

		// Places the instance at the stage anchor with no rotation; EasingUpdate then reorients it
		// each frame.
		GameObject go = (GameObject)unitPrefab.Get();
		go.transform.position = stageGO.transform.position;
		go.transform.rotation = Quaternion.identity;
		
		// unitController is searched for in the whole hierarchy, while uac is read from the root
		// object itself.
		unitController = go.GetComponentInChildren<UnitActionsController>();
		UnitActionsController uac = go.GetComponent<UnitActionsController>();
		uac.unitCharacterBase.SetUnitBasePrefabName(unitDO.UnitDef.BasePrefab);
		uac.unitCharacterBase.SetFactionPrefabName(unitDO.UnitDef.FactionPrefab);

		// Takes the top of the first skinned mesh found in the hierarchy as the model's height.
		_smrBoundsMaxMagnitude = go.GetComponentInChildren<SkinnedMeshRenderer>().bounds.max.y;
	}
	
	protected void SetLevelUpRarityHeader( RarityEnum rarity )
	{
		// Exactly one header is enabled when the rarity matches one of the six listed values; any
		// other value leaves all of them hidden.
		Elements.LevelUpCommonHeader.enabled    = rarity == RarityEnum.Common;
		Elements.LevelUpEpicHeader.enabled      = rarity == RarityEnum.Epic;
		Elements.LevelUpLegendaryHeader.enabled = rarity == RarityEnum.Legendary;
		Elements.LevelUpRareHeader.enabled      = rarity == RarityEnum.Rare;
		Elements.LevelUpUncommonHeader.enabled  = rarity == RarityEnum.Uncommon;
		Elements.LevelUpMythicHeader.enabled    = rarity == RarityEnum.Mythic;

		Elements.LevelUpContainer.refreshRect();

		// Last step of ShowUnit, so input unblocks only once the whole panel is filled.
		UnblockInput();
	}

//-------------------------------------------------
	public void EasingUpdate()
	{	
		// Null until the first prefab has loaded.
		if(unitController != null)
		{	
			unitController.unitCharacterBase.OrientFigureToCamera();
			unitController.unitCharacterBase.OrientBaseToZAxis();
		}
		
	}

//XP Progress Bar Easing ---------------------------
	protected void XpBarEasingUpdate()
	{
		if(xpEasing != null)
		{
			// Called each frame from UIC_Update with the frame time.
			Elements.LevelXPBar.Value = xpEasing.Ease(Time.deltaTime);

			if(xpEasing.Finished())
			{
				// Two-phase animation. Example: the pre range is 100–200 with xp 150, and the post
				// range is 200–350 with xp 260. ShowUnit eases 150 toward 200. When that finishes,
				// this branch resets the bar to 200–350 at 200 and eases toward 260, and the else
				// branch then stops it. Only the pre and post ranges are used, so intermediate
				// levels are not animated.
				if((unitLevelDO.pre.level < unitLevelDO.post.level) && !hasLeveled)
				{
					// Fix XP bar if it looked off.
					if(unitLevelDO.post.current_level_xp == unitLevelDO.post.next_level_xp)
					{
						// Reached when post.current_level_xp equals post.next_level_xp. The range
						// is empty, so the bar is set full and the animation ends at once.
						Elements.LevelXPBar.Min = 0;
						Elements.LevelXPBar.Max = unitLevelDO.post.next_level_xp;
						Elements.LevelXPBar.Value = unitLevelDO.post.next_level_xp;
						xpEasing = null;
						unitLevelDO = null;
					}
					else
					{
						Elements.LevelXPBar.Min = unitLevelDO.post.current_level_xp;
						Elements.LevelXPBar.Value = unitLevelDO.post.current_level_xp;
						Elements.LevelXPBar.Max = unitLevelDO.post.next_level_xp;
						// The second phase eases from the new level's starting XP to post.xp.
						xpEasing = new Easing(2.0f,unitLevelDO.post.current_level_xp,unitLevelDO.post.xp);
					}
					
					hasLeveled = true;
				}
				else
				{
					xpEasing = null;
					unitLevelDO = null;
				}
			}
		}

	}
	
//Level up details ------------------------------
	protected void ShowUnit(UnitLevelingDO unit)
	{
		Elements.LevelUpContainer.setEnabled(true);

		UnitDO unitData = _domain.Roster.GetUnitByUuid(unit.id);

		Elements.LevelUpTitleLabel.label.text = _localizationManager.Localize(unitData.UnitDef.DefaultName);
		// The web player gets a click prompt, and every other platform gets a tap prompt.
		Elements.TapToContinueLabel.label.text = _localizationManager.Localize(WebPlayerSettings.IsWebPlayerMode ? "CLICK_ANYWHERE_BUTTON_1" : "TAP_TO_CONTINUE");
		// The rarity value is cast to the localized-name enum so that its member name serves as
		// the localization key.
		RarityLocalizedNameEnum rarityEnum = (RarityLocalizedNameEnum)unitData.UnitDef.Rarity;
		
		Elements.LevelUpRarityLabel.label.text = _localizationManager.Localize(rarityEnum.ToString());
		Elements.LevelUpRarityLabel.setColor( RarityUtils.GetColor ((RarityEnum)(unitData.UnitDef.Rarity)));

		// Each stat shows its new value and its gain; for example, xp going from 150 to 260
		// displays "260 (+110)".
		Elements.LevelUpXPLabel.label.text 				=  unit.post.xp.ToString() + " (+" + (unit.post.xp-unit.pre.xp).ToString() + ")";
		Elements.LevelUpPowerLabel.label.text 			=  unit.post.power.ToString() + " (+" + (unit.post.power-unit.pre.power).ToString() + ")";
		Elements.LevelUpHealthLabel.label.text 			=  unit.post.health.ToString() + " (+" + (unit.post.health-unit.pre.health).ToString() + ")";
		Elements.LevelUpScreen_LevelLabel.label.text = unit.post.level.ToString();

		// The bar starts in the pre-level range at the old XP value.
		Elements.LevelXPBar.Min = unit.pre.current_level_xp;
		Elements.LevelXPBar.Max = unit.pre.next_level_xp;
		Elements.LevelXPBar.Value = unit.pre.xp;
		unitLevelDO = unit;
		hasLeveled = false;

		// On a level increase, the first phase fills to the end of the old range; otherwise the
		// bar eases within the same range to post.xp.
		if(unit.pre.level < unit.post.level)
		{
			xpEasing = new Easing(2.0f,Elements.LevelXPBar.Value,Elements.LevelXPBar.Max);
		}
		else
		{			
			xpEasing = new Easing(2.0f,Elements.LevelXPBar.Value,unit.post.xp);
		}

		SetLevelUpRarityHeader((RarityEnum)unitData.UnitDef.Rarity);
	}

//-------------------------------------------------
	protected void PlayLevelupSFX(int level)
	{
		// Level bands (above 30, 21–30, 11–20, and 10 or below) each play their own clip; for
		// example, level 25 plays LevelUp_21_30.
		if (level > 30)
		{
			AudioPoolSystem.Instance.PlaySoundEffect( AudioPoolSystem.Instance.LevelUp_40 );
		}
		else if (level > 20)
		{
			AudioPoolSystem.Instance.PlaySoundEffect( AudioPoolSystem.Instance.LevelUp_21_30 );
		}
		else if (level > 10)
		{
			AudioPoolSystem.Instance.PlaySoundEffect( AudioPoolSystem.Instance.LevelUp_11_20 );
		}
		else
		{
			AudioPoolSystem.Instance.PlaySoundEffect( AudioPoolSystem.Instance.LevelUp_1_10);
		}
	}

	public override bool SimDefFtueAction(FtueScriptStep step)
	{
		// Simulated FTUE action. It returns true only when it leaves the screen, and false while
		// units remain to show.
		if(levelingUnitsIndex.Count == 0)
		{
			OnContinue();
			return true;
		}
		else
		{
			DisplayNext();
		}

		return false;
	}

}
