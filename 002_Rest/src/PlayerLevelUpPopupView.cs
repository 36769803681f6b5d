/*
 * Builds the player level-up popup shown after a battle. UIC_LoadState takes the battle's
 * transition info, UIC_OnReadyToShow fills the reward texts and the energy gain, and UIC_Show sets
 * the new level and any gold bonus. A tap on the background, the scrim, the back button or an FTUE
 * step all lead to OnContinue. That goes to the unit level-up state, or through an optional
 * level-up message, to TransitionToNextScreen, which picks the next screen from the battle mode
 * and outcome.
 */
using UnityEngine;
using System.Collections;

public class PlayerLevelUpPopupView : PopupView
{
	[Inject]
	private LevelUpMessageManager _levelUpMessageManager;
	[Inject]
	private WorldSceneSystem _worldSceneSystem;

	private BattleTransitionInfo _battleTransitionInfo;

	public static readonly string BATTLE_TRANSITION_INFO = "BATTLE_TRANSITION_INFO";

	public override bool GU_TopUIVisible() { return false; }

	public override bool UseScrim{ get{ return true; } }

	private PlayerLevelUpPopupElements Elements
	{
		get { return (PlayerLevelUpPopupElements)_elements;}
	}

	public override bool UIC_Initialize( UIC_Callback callback )
	{
		SetPrefab( "PlayerLevelUpPopupV" );
		
		return base.UIC_Initialize(callback);
	}

	public override bool UIC_LoadState(UIC_Callback callback)
	{
		// The as-cast leaves this null when the item is missing or of another type, and
		// TransitionToNextScreen reads it without a check.
		_battleTransitionInfo = GetTransitionInfoItem(BATTLE_TRANSITION_INFO) as BattleTransitionInfo;

		return base.UIC_LoadState(callback);
	}

	public override void UIC_OnReadyToShow()
	{
		base.UIC_OnReadyToShow();

		Elements.PlayerLevelUp_Background.consumeClicks = true;
		Elements.PlayerLevelUp_Background.ignoreClicks = false;
		Elements.PlayerLevelUp_Background.clickCallback = OnContinue;

		Elements.TapToContinueLabel.label.text = _localizationManager.Localize(WebPlayerSettings.IsWebPlayerMode ? "CLICK_ANYWHERE_BUTTON_1" : "PLAYER_LEVEL_UP_TAP");

		Elements.LevelUpMessage1.label.text = _localizationManager.Localize("PLAYER_LEVEL_ENERGY");
		Elements.LevelUpMessage2.label.text = _localizationManager.Localize("PLAYER_LEVEL_STAMINA");	
		Elements.LevelUpMessage3.label.text = _localizationManager.Localize("PLAYER_LEVEL_REFRESH");

		// The energy reward is the gain in maximum energy: 30 now against 25 before the level
		// gives 5.
		Elements.SetupEnergyReward((_domain.Player.EnergyMax - _domain.Leveling.PlayerEnergyMaxPre));
	}

	public override bool UIC_Show(UIC_Callback callback)
	{
		string levelUpMessage = _localizationManager.Localize("PLAYER_LEVEL_UP_STRING");
		Elements.LevelUpLabel.label.text = string.Format( levelUpMessage, _domain.Leveling.PlayerLevelPost );

		// Hidden unless a currency reward is a gold level-up bonus; if several match, the last one
		// sets the label.
		Elements.GoldRewardContainer.setEnabled( false );
		foreach( CurrencyRewardDO currencyRewardDO in _domain.BattleResult.Opponent.CurrencyRewards )
		{
			if( currencyRewardDO.RewardReason == CurrencyRewardDO.RewardReasonCode.PLAYER_LEVEL_UP_BONUS &&
				currencyRewardDO.CurrencyType == CurrencyType.GOLD )
			{
				Elements.GoldRewardContainer.setEnabled( true );
				Elements.GoldRewardLabel.label.text = ( "+" + currencyRewardDO.Quantity );
			}
		}

		AudioPoolSystem.Instance.PlayQuestCompletedSound();

		return base.UIC_Show(callback);
	}

	public override void UIC_OnScrimClicked()
	{
		OnContinue();
	}

	public override bool OnBackPressed()
	{
		OnContinue();
		return base.OnBackPressed ();
	}

	private void OnContinue(iGUI.iGUIElement element = null)
	{
		// Units that are also levelling up take priority: the popup hides and the level-up screen
		// state gets this popup's transition info.
		if(_domain.Leveling.AnyUnitsLevelingUp())
		{
			Hide();
			_stateController.EnterState<LevelUpScreenState>( TransitionInfo, sticky: "CLICKCATCHER_WAIT" );
		}
		else
		{
			LevelUpScreenView levelUpScreenView = UIC.GetView<LevelUpScreenView>(true, false);
			
			// If we don't want to show it here (reasons unknown) OR we're on the last node of a
			// PVE Nexus Map, then skip showing this!
			if(NexusMapDO.IsOnLastNodeOfNexusMap(_battleTransitionInfo) == false && _levelUpMessageManager.ShouldWeShowLevelUpMessage())
			{
				// The message manager invokes TransitionToNextScreen, passing the flag that says
				// whether the FTUE is changing scenes.
				_levelUpMessageManager.ShowLevelUpMessage(TransitionToNextScreen);
			}
			else
			{
				TransitionToNextScreen(false);
			}
		}
	}

	public void TransitionToNextScreen(bool ftueIsChangingScenesForUs)
	{
		Hashtable popViewTransitionInfo = new Hashtable();

		// If we are at the very end of our Opening FTUE...
		if(ftueIsChangingScenesForUs)
		{
			// Destroy the Battle System & Reset World Elements back to what they NEED to be!
			_battleTransitionInfo.BattleScreen.DestroyBattleSystem();
			_worldSceneSystem.SetWorldElementsActive(true);
			_worldSceneSystem.SetCurrentSceneActive(true);
		}
		else // OTHERWISE send us along our natural way...
		{
			// If we're not in a windfall node
			bool shouldNotTransitionToPVENodeCompletionScreen = _battleTransitionInfo.BattleMode == BattleMode.PVE && _battleTransitionInfo.Map != null && _battleTransitionInfo.Map.SelectedNode.IsGrindNode;

			// Nexus PVE Battles end in a different screen...
			bool isNexusBattle = _battleTransitionInfo.BattleMode == BattleMode.PVE_NEXUS;
			
			// The node completion screen is used only for a first win or a mastered node, and only
			// outside grind PVE nodes and Nexus battles.
			if(!shouldNotTransitionToPVENodeCompletionScreen && !isNexusBattle && (_battleTransitionInfo.FirstWin || _battleTransitionInfo.MasteredNode))
			{
				popViewTransitionInfo.Add(PVENodeCompletionScreenView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
				_stateController.EnterState<PVENodeCompletionScreenState>(popViewTransitionInfo, sticky: "CLICKCATCHER_WAIT");
			}
			else if(_battleTransitionInfo.BattleMode == BattleMode.PVP_EVENT)
			{
				// A PVP event battle shows the event rewards popup only when the transition info
				// has a current game event and the battle awarded banner achievements. Otherwise
				// it falls back to the battle results popup.
				if(GetTransitionInfoItem("current-game-event") != null && _domain.BattleResult.EventBannerAchievementAwards.Count > 0)
				{
					Hide();
					popViewTransitionInfo.Add(PVPEventRewardsPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
					UIC.ShowView<PVPEventRewardsPopupView>(popViewTransitionInfo, shouldQueue: true);
				}
				else
				{
					Hide();
					popViewTransitionInfo.Add(BattleResultsPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
					UIC.ShowView<BattleResultsPopupView>(popViewTransitionInfo, shouldQueue: true);
				}
			}
			else
			{
				Hide();
				popViewTransitionInfo.Add(BattleResultsPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
				UIC.ShowView<BattleResultsPopupView>(popViewTransitionInfo, shouldQueue: true);
			}
		}
	}

	public override bool SimDefFtueAction(FtueScriptStep step)
	{
		// An FTUE step continues just as a tap does and reports the action as handled.
		OnContinue();
		return true;
	}
}
