/*
 * Drives the screen that plays back a battle, shows the victory or defeat effect and summary, and
 * then routes the player to the next screen. The screen lifecycle runs in order: UIC_Initialize,
 * UIC_LoadState, UIC_LoadUIResources, UIC_OnReadyToShow, UIC_Show, then UIC_OnFadeInComplete,
 * which starts the BattleSystem replay. The BattleSystem reports time-scale changes through
 * SetBattleTimeScaleFactor and calls ReplayFinished at the end. While the battle runs, UIC_Update
 * applies the current speed to Time.timeScale and mirrors team health into the bars. The continue
 * button then moves from the win/loss effect to the summary and on to TransitionNextState, which
 * picks the next state or popup from the battle mode and result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using iGUI;
using Protos;

public class BattleScreenView : ScreenView
{
    /// <summary>
    /// Texture keys loaded as one collection in SetupIcons. The order must match the BattleTipIcons
    /// enum, whose values are used as indexes into this array.
    /// </summary>
    private static readonly string[] BATTLE_TIP_ICONS = 
    {
        "tex.Ico_Power",
        "tex.Ico_Health",
        "tex.Ico_BuffInit",
        "tex.Ico_DebuffStun",
        "tex.Rune_Epic",
        "tex.Grind_Mastered_Nodes"
    };

    private const string NEW_MAP_MESSAGE_LOC_KEY = "MAP_PVE_NEWMAPUNLOCK";
    private const string PLAYER_LEVEL_UP_SINGLE_LINE_LOC_KEY = "PLAYER_LEVEL_UP_SINGLE_LINE_STRING";
    private const string PLAYER_MAP_NODE_COMPLETE_LOC_KEY = "PLAYER_MAP_NODE_COMPLETE_STRING";
    private const string VFX_VICTORY_MESSAGE_CHILD_NAME = "victory_mid_text";
    private const string VFX_DEFEAT_MESSAGE_CHILD_NAME = "defeat_mid_text";
    private const string VFX_NEW_MAP_MESSAGE_CHILD_NAME = "victory_mid_text_map";
    private const string VFX_NEW_MAP_CHILD_NAME = "newmap";
    /// <summary>
    /// Multiplier applied on top of the battle's own time scale when FAST is selected. For example,
    /// a battle scale of 1.5 gives Time.timeScale 4.5.
    /// </summary>
    private const float SPEEDUP_TIME_SCALE_FACTOR = 3f;
    /// <summary>
    /// Seconds that UIC_Update waits after a replay ends before it re-enables the world scene and
    /// enters MainScreenState.
    /// </summary>
    private const float MAINSCREEN_TRANSITION_DELAY = 0.1f;

    public const string BATTLE_TRANSITION_INFO = "BATTLE_TRANSITION_INFO";
    public const string BATTLE_PROFILE_KEY = "battleprofile";
    public const string BATTLE_MESSAGE_TEXTURES_KEY = "BattleMessageTextures";
    public const string BATTLE_SYSTEM_KEY = "BattleSystem";
    public const string BATTLE_VICTORYDEFEAT_KEY = "VictoryDefeatResources";
    /// <summary>
    /// Shared LocalPrefs key that holds the last non-paused BattleSpeed as an int.
    /// </summary>
    private const string BATTLE_SPEED_KEY = "BATTLE_SPEED";
    /// <summary>
    /// Duration in seconds of the health-bar refill started by PlayReviveAnimation.
    /// </summary>
    private const float REVIVE_ANIMATION_TIME = 1.40f;

    public const string VICTORY_RESOURCE = "vfx.fx_victoryscreen_pre";
    public const string DEFEAT_RESOURCE = "vfx.fx_defeatscreen_pre";

    /// <summary>
    /// How long ReplayFinished's coroutine waits before it opens the summary on its own. Victory
    /// waits 2 seconds and defeat waits 5. Time.timeScale is reset to 1 first, so these are scaled
    /// seconds at normal speed.
    /// </summary>
    private const float VICTORY_AUTO_PROGRESS_TO_SUMMARY_DURATION = 2.0f;
    private const float DEFEAT_AUTO_PROGRESS_TO_SUMMARY_DURATION = 5.0f;

    /// <summary>
    /// Handles for the guild emblem textures loaded in UIC_Show. They are released together in
    /// UIC_Destroy.
    /// </summary>
    private List<ResourceHandle> _textureHandles = new List<ResourceHandle>();

    /// <summary>
    /// Index names for BATTLE_TIP_ICONS. Each value's position must line up with the array entry of
    /// the same meaning.
    /// </summary>
    private enum BattleTipIcons
    {
        POWER,
        HEALTH,
        INITIATIVE_HOURGLASS,
        DEBUFF_STUN,
        RUNE_EPIC,
        GRIND_MASTERED_NODES
    }

    /// <summary>
    /// Persisted as an int under BATTLE_SPEED_KEY, so reordering these members changes the meaning
    /// of saved values.
    /// </summary>
    private enum BattleSpeed
    {
        PAUSED,
        NORMAL,
        FAST
    }

    /// <summary>
    /// Victory and defeat effect handles taken from the VictoryDefeatResources collection passed in
    /// through transition info.
    /// </summary>
    private ResourceHandle _defeatResource = null;
    private ResourceHandle _victoryResource = null;
    /// <summary>
    /// The effect object currently shown. CloseWinLossPrefab deactivates it but does not destroy
    /// it.
    /// </summary>
    private GameObject _currentVictoryDefeatGO;

    public new BattleScreenElements Elements
    {
        get { return (BattleScreenElements) _elements;  }
    }

    /// <summary>
    /// Set from transition info in UIC_Show. It is destroyed here only for replays, through
    /// DestroyBattleSystem.
    /// </summary>
    public BattleSystem _battleSystem = null;
    /// <summary>
    /// Gates the per-frame speed and health updates in UIC_Update. It is true from UIC_Show until
    /// ReplayFinished or DestroyBattleSystem.
    /// </summary>
    private bool _battleSystemLoaded = false;

    private ResourceHandle _environmentHandle;

    /// <summary>
    /// Every UnitActionsController in the scene, captured in UIC_Show and reoriented during camera
    /// transitions.
    /// </summary>
    private UnitActionsController[] _unitControllerList;

    private ResourceCollection _battleTipIcons;

    private ResourceCollection _victoryDefeatResources;


    /// <summary>
    /// Countdown in seconds. A positive value means a replay has ended and the switch to the main
    /// screen is pending.
    /// </summary>
    private float _mainScreenTransitionDelay = 0.0f;

    /// <summary>
    /// Time scale reported by the battle system. SetBattleSpeed multiplies it for FAST and uses it
    /// as-is for NORMAL.
    /// </summary>
    private float _battleTimeScale = 1.0f;
    /// <summary>
    /// Requested speed, re-applied every frame while the battle is loaded. Occlusion and focus loss
    /// set it to PAUSED directly; reveal and focus regain restore it from prefs.
    /// </summary>
    private BattleSpeed _battleSpeed = BattleSpeed.NORMAL;
    private BattleTransitionInfo _battleTransitionInfo;
    private GameEventDO _currentGameEvent;
    private ResourceCollection _battleMessagingIcons;
    private BattleMode _currentBattleMode;
    /// <summary>
    /// Ensures the speed-setting telemetry event is sent once per showing. It is reset in UIC_Show
    /// and set in ReplayFinished.
    /// </summary>
    private bool _endOfBattleTelemetrySent;

    [Inject]
    private LocalPrefs _localPrefs = null;
    [Inject]
    private NexusTimeoutHelper _nexusTimeoutHelper = null;
    [Inject]
    private PrototypeSynergyService _synergyProxy = null;
    [Inject]
    private IPlatformSupportPlugin _platformSupportPlugin = null;
    [Inject]
    private GuildHelper _guildHelper = null;

    /// <summary>
    /// Back-button warning message kept so that ReplayFinished can dismiss it when the battle ends.
    /// </summary>
    private MessageView _backButtonWarning = null;

	public BattleScreenView() : base() 
    {
	}
	
    /// <summary>
    /// Keeps the shared top UI hidden while this screen is shown.
    /// </summary>
    public override bool GU_TopUIVisible()
    {
        return false;
    }

    /// <summary>
    /// Picks the BattleScreenV prefab and clears any leftover warning before the base class
    /// initializes.
    /// </summary>
    public override bool UIC_Initialize(UIC_Callback callback)
    {
        SetPrefab("BattleScreenV");

        _backButtonWarning = null;

        return base.UIC_Initialize(callback);
    }

    /// <summary>
    /// Stops the battle and hides the win/loss effect. It then releases the battle system only for
    /// replays, releases the icons and emblem textures, and empties the rune and battle containers
    /// before base teardown.
    /// </summary>
    public override bool UIC_Destroy(UIC_Callback callback)
    {
        _unitControllerList = null;

        if (_battleSystem != null)
        {
            _battleSystem.StopBattle();
        }

        CloseWinLossPrefab();

        if (_currentBattleMode == BattleMode.REPLAY)
        {
            this.Log("DESTROY BATTLE SYSTEM !_!_!_!_!_!_!_!_!__");

            DestroyBattleSystem();
        }

        if (_battleTipIcons != null)
        {
            _battleTipIcons.ReleaseAll();
            _battleTipIcons = null;
        }

        if (_victoryDefeatResources != null)
        {
            _victoryDefeatResources = null;
        }

        ResourceCacheUtil.ReleaseAndClearResourceHandles(_textureHandles);

        Elements.battleWindow.removeAll();
        Elements.playerRuneContainer.removeAll();
        Elements.opponentRuneContainer.removeAll();
        Elements.PlayerGoldCounterContainer.opacity = 0.0f;

        return base.UIC_Destroy(callback);
    }

    /// <summary>
    /// Can be called more than once. After the first call _battleSystem is null, so later calls do
    /// nothing.
    /// </summary>
    public void DestroyBattleSystem()
    {
        if (_battleSystem != null)
        {
            _battleSystem.Destroy();
            _battleSystem = null;
            _battleSystemLoaded = false;
        }
    }

    /// <summary>
    /// Expects a BattleTransitionInfo under BATTLE_TRANSITION_INFO. The mode and event read here
    /// steer UIC_Show, ReplayFinished and TransitionNextState.
    /// </summary>
    public override bool UIC_LoadState(UIC_Callback callback)
    {
        _battleTransitionInfo = GetTransitionInfoItem(BATTLE_TRANSITION_INFO) as BattleTransitionInfo;
        _currentBattleMode = _battleTransitionInfo.BattleMode;
        _currentGameEvent = _battleTransitionInfo.PvpEvent;

        return base.UIC_LoadState(callback);
    }

    /// <summary>
    /// Holds back the UIC_LoadUIResources callback until IconsLoaded reports that the tip icons are
    /// in.
    /// </summary>
    Waiter _loadUIResourcesWaiter = new Waiter();
    public override bool UIC_LoadUIResources(UIC_Callback callback)
    {
        // The base class is given no callback, so the screen reports loaded only through the
        // waiter.
        if (!base.UIC_LoadUIResources(null))
        {
            return false;
        }

        // The wait is registered before SetupScreen issues the icon request. This way the waiter
        // is already waiting whenever IconsLoaded runs and signals it.
        _loadUIResourcesWaiter.Wait(SetupIcons).OnFinished(() =>
        {
            callback(this, true);
        });

        SetupScreen();

        return true;
    }

    protected void SetupScreen()
    {
        InitialAudioAndUnitSetup();
        SetupIcons();
    }

    /// <summary>
    /// Starts combat music as soon as resources load. UIC_Show starts it again when the screen
    /// appears.
    /// </summary>
    protected void InitialAudioAndUnitSetup()
    {
        AudioPoolSystem.Instance.StartCombatMusic();

    }

    /// <summary>
    /// Requests every tip icon as one collection. On success IconsLoaded runs; on error only a log
    /// line is written.
    /// </summary>
    protected void SetupIcons()
    {
        ResourceCache.Instance.GetResources(new List<string>(BATTLE_TIP_ICONS), IconsLoaded, null, (ResourceError resError, List<object> payload) =>
        {
            this.LogError("Could not load battle tip icons! Quit!");
        },null, false, true);
    }

    /// <summary>
    /// Stores the collection used by ReplayFinished to pick a tip image. It signals the waiter only
    /// while a load is pending.
    /// </summary>
    void IconsLoaded(ResourceCollection resCollection, List<object> payload)
    {
        _battleTipIcons = resCollection;
        if (_loadUIResourcesWaiter.IsWaiting()) {
            _loadUIResourcesWaiter.Called(SetupIcons);
        }
    }

    /// <summary>
    /// Fills the fixed summary captions. Web player mode gets the click wording instead of the tap
    /// wording.
    /// </summary>
    public override void UIC_OnReadyToShow()
    {
        base.UIC_OnReadyToShow();

        Elements.NameVSLabel.label.text                 = _localizationManager.Localize("BATTLE_SUMMARY_VS");
        Elements.DamageDealtLabel.label.text            = _localizationManager.Localize("BATTLE_SUMMARY_DAMAGE_DEALT");
        Elements.StartingHealthLabel.label.text         = _localizationManager.Localize("BATTLE_SUMMARY_STARTING_HEALTH");
        Elements.CritHitsLabel.label.text               = _localizationManager.Localize("BATTLE_SUMMARY_CRIT_HITS");
        Elements.FactionHitsLabel.label.text            = _localizationManager.Localize("BATTLE_SUMMARY_FACTION_HITS");
        Elements.MVPLabel.label.text                    = _localizationManager.Localize("BATTLE_SUMMARY_MVP");
        Elements.SurvivorsLabel.label.text              = _localizationManager.Localize("BATTLE_SUMMARY_SURVIVORS");
        Elements.TapToContinueLabel.label.text          = _localizationManager.Localize(WebPlayerSettings.IsWebPlayerMode ?
                                                                "CLICK_ANYWHERE_BUTTON_1" : "TAP_TO_CONTINUE");
    }

    /// <summary>
    /// Prepares the screen for a new battle. It restores the saved speed, wires the skip and
    /// fast-forward buttons, and shows the side bars except in replays. It also takes the effect
    /// resources and BattleSystem from transition info and, outside replays, fills the summary
    /// panel and sends the results telemetry.
    /// </summary>
    public override bool UIC_Show(UIC_Callback callback)
    {
        _endOfBattleTelemetrySent = false;

        AudioPoolSystem.Instance.StartCombatMusic();

        _unitControllerList = (UnitActionsController[])GameObject.FindObjectsOfType(typeof(UnitActionsController));

        if (_localPrefs == null)
        {
            _localPrefs = Injector.Instance.Get<LocalPrefs>();
        }

        // On first use, the speed preference defaults to NORMAL so that the cast below has a
        // defined value.
        if (!_localPrefs.HasSharedKey(BATTLE_SPEED_KEY))
        {
            _localPrefs.SetSharedInt(BATTLE_SPEED_KEY, (int) BattleSpeed.NORMAL);
        }

        BattleSpeed battleSpeed = (BattleSpeed) _localPrefs.GetSharedInt(BATTLE_SPEED_KEY);
        if (_battleSpeed != BattleSpeed.PAUSED)
        {
            SetBattleSpeed(battleSpeed);
        }

        Elements.CounterLabel.label.text = "0";

        // The fast-forward toggle shows as active only when the saved speed is FAST.
        Elements.FastForwardButton.Active      = battleSpeed == BattleSpeed.FAST;

        Elements.SkipButton.clickUpCallback = OnSkipBattle;

        Elements.SkipButton.enabled = _domain.BattleReplay.AllowSkipBattle;
        Elements.FastForwardButton.enabled = true;
        // Subscribed with +=, and UIC_Hide removes it again, so showing the screen again does not
        // add a second handler.
        Elements.FastForwardButton.clickUpCallback += OnFastForward;
        Elements.PlayerGoldLabel.label.text = "0";

        // Replays hide the health bars, counter and combat text. All other modes show them.
        if (_currentBattleMode == BattleMode.REPLAY)
        {
            Elements.LeftBarContainer.enabled = false;
            Elements.RightBarContainer.enabled = false;
            Elements.CounterContainer.enabled = false;
            Elements.combatTextContainer.enabled = false;
        }
        else
        {
            Elements.LeftBarContainer.enabled = true;
            Elements.RightBarContainer.enabled = true;
            Elements.CounterContainer.enabled = true;
			Elements.combatTextContainer.enabled = true;
        }

        Profile.EndProfile(GetTransitionInfoItemString(BATTLE_PROFILE_KEY));

        Elements.ContinueButtonEnabled = false;

        Elements.LeftHealthBarValue = 100.0f;
        Elements.RightHealthBarValue = 100.0f;

        _victoryDefeatResources = GetTransitionInfoItem(BATTLE_VICTORYDEFEAT_KEY) as ResourceCollection;
        _victoryResource = _victoryDefeatResources.GetFirst(VICTORY_RESOURCE);
        _defeatResource = _victoryDefeatResources.GetFirst(DEFEAT_RESOURCE);

        // Without a BattleSystem in transition info, the loaded flag stays false and UIC_Update
        // skips its speed and health work.
        _battleSystem = GetTransitionInfoItem(BATTLE_SYSTEM_KEY) as BattleSystem;

        if (this._battleSystem != null)
        {
            this._battleSystemLoaded = true;
            this._battleSystem.InitializeTeamHealth();

            if (_currentBattleMode != BattleMode.REPLAY)
            {
                // While a first-time-user script is not Off, the player's real name is shown.
                // Otherwise a localized generic label is used.
                string playerName       = (_ftueManager.FtueState != FTUEState.Off) ? _domain.Player.Name : _localizationManager.Localize("BATTLE_SUMMARY_PLAYER");
                string opponentName     = string.Empty;

                if (_currentBattleMode == BattleMode.PVE)
                {
                    opponentName = _battleTransitionInfo.Map.SelectedNode.NodeName;
                }
                else if (_currentBattleMode == BattleMode.PVE_NEXUS)
                {
                    opponentName = _localizationManager.Localize((_battleTransitionInfo.Map as NexusMapDO).TitleKey);
                }
                else
                {
                    // Any mode other than PVE, PVE_NEXUS and REPLAY takes the opponent name from
                    // the current matchmaking opponent entry.
                    opponentName = _domain.Matchmaking.Opponents[_domain.CurrentPVPOpponent.MatchmakingOpponentsIndex].Opponent.Name;
                }

                BattleSystem.BattleSummaryData battleSummaryData = _battleSystem.ComputeBattleSummaryData();

                bool playerIsInGuild = _guildHelper.IsPlayerAGuildMember();

                // Guild members get the name-plus-guild container with an emblem. Everyone else
                // gets the single name label. Either way the player side is green on a win and red
                // on a loss.
                if (playerIsInGuild)
                {
                    Elements.PlayerNameLabel.enabled                = false;
                    Elements.PlayerNameAndGuildContainer.enabled    = true;

                    Elements.PlayerNameGuildLabel.label.text = playerName;
                    Elements.PlayerGuildLabel.label.text = _domain.Player.Guild.Name;
                    ResourceCacheUtil.LoadTextureIntoIGUIImage(_domain.GuildIconList.GetIconAtIndex(_domain.Player.Guild.Icon), Elements.PlayerGuildEmblem, _textureHandles);

                    Color color = battleSummaryData.playerWon ? UIUtils.StyleBrightGreen : UIUtils.StyleBrightRed;

                    Elements.PlayerNameGuildLabel.setColor(color);
                    Elements.PlayerGuildLabel.setColor(color);
                    Elements.PlayerGuildEmblem.setColor(color);
                }
                else
                {
                    Elements.PlayerNameLabel.enabled                = true;
                    Elements.PlayerNameAndGuildContainer.enabled    = false;

                    Elements.PlayerNameLabel.label.text = playerName;
                    Elements.PlayerNameLabel.setColor(battleSummaryData.playerWon ? UIUtils.StyleBrightGreen : UIUtils.StyleBrightRed);
                }

                // The opponent's guild block is shown when guild info is present. Its colours are
                // the reverse of the player's, so the winning side is green.
                OpponentPlayer opponent = _domain.Matchmaking.Opponents[_domain.CurrentPVPOpponent.MatchmakingOpponentsIndex].Opponent;

                bool opponentHasGuild = opponent.OtherPlayerGuildInfo != null;
                if (opponentHasGuild)
                {
                    Elements.OpponentNameLabel.enabled                 = false;
                    Elements.OpponentNameAndGuildContainer.enabled     = true;

                    Elements.OpponentNameGuildLabel.label.text = opponentName;
                    Elements.OpponentGuildLabel.label.text = opponent.OtherPlayerGuildInfo.GuildName;
                    ResourceCacheUtil.LoadTextureIntoIGUIImage(_domain.GuildIconList.GetIconAtIndex(opponent.OtherPlayerGuildInfo.GuildIcon), Elements.OpponentGuildEmblem, _textureHandles);

                    Color color = battleSummaryData.playerWon ? UIUtils.StyleBrightRed : UIUtils.StyleBrightGreen;

                    Elements.OpponentNameGuildLabel.setColor(color);
                    Elements.OpponentGuildLabel.setColor(color);
                    Elements.OpponentGuildEmblem.setColor(color);
                }
                else
                {
                    Elements.OpponentNameLabel.enabled                 = true;
                    Elements.OpponentNameAndGuildContainer.enabled     = false;

                    Elements.OpponentNameLabel.label.text = opponentName;
                    Elements.OpponentNameLabel.setColor(battleSummaryData.playerWon ? UIUtils.StyleBrightRed : UIUtils.StyleBrightGreen);
                }

                Elements.PlayerDamageDealtLabel.label.text = battleSummaryData.playerDamageDealt.ToString();
                Elements.OpponentDamageDealtLabel.label.text = battleSummaryData.opponentDamageDealt.ToString();

                Elements.PlayerStartingHealthLabel.label.text = battleSummaryData.playerStartingHealth.ToString();
                Elements.OpponentStartingHealthLabel.label.text = battleSummaryData.opponentStartingHealth.ToString();

                Elements.PlayerCritHitsLabel.label.text = battleSummaryData.playerCritHits.ToString();
                Elements.OpponentCritHitsLabel.label.text = battleSummaryData.opponentCritHits.ToString();

                Elements.PlayerFactionHitsLabel.label.text = battleSummaryData.playerFactionHits.ToString();
                Elements.OpponentFactionHitsLabel.label.text = battleSummaryData.opponentFactionHits.ToString();

                Elements.PlayerMVPLabel.label.text = _localizationManager.Localize(battleSummaryData.playerMVP.UnitDef.DefaultName);
                Elements.OpponentMVPLabel.label.text = _localizationManager.Localize(battleSummaryData.opponentMVP.UnitDef.DefaultName);

                Elements.PlayerSurvivorsLabel.label.text = battleSummaryData.playerSurvivors.ToString();
                Elements.OpponentSurvivorsLabel.label.text = battleSummaryData.opponentSurvivors.ToString();

                // Adds up the gold from the opposing-faction, critical-hit and surviving-unit
                // rewards. For example, 10 + 5 + 3 gives 18, which is sent as DimC.
                int totalGoldEarned = 0;
                foreach (CurrencyRewardDO reward in _domain.BattleResult.Opponent.OpposingFactionRewards.Values)
                {
                    totalGoldEarned += reward.Quantity;
                }
                foreach (CurrencyRewardDO reward in _domain.BattleResult.Opponent.CritRewards.Values)
                {
                    totalGoldEarned += reward.Quantity;
                }
                foreach(CurrencyRewardDO reward in _domain.BattleResult.Opponent.SurvivingUnitRewards)
                {
                    totalGoldEarned += reward.Quantity;
                }

                _synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_BATTLE_RESULTS, 
                                                     SynergyTrackingEventKey.DimA, battleSummaryData.playerCritHits.ToString(), 
                                                     SynergyTrackingEventKey.DimB, battleSummaryData.playerFactionHits.ToString(),
                                                     SynergyTrackingEventKey.DimC, totalGoldEarned.ToString()
                                                     );
            }
        }

        // The summary stays hidden until OnContinueToSummary fades it in.
        Elements.BattleSummaryContainer.enabled = false;

        return base.UIC_Show(callback);
    }

    /// <summary>
    /// Maps a speed to Time.timeScale: FAST is 3 times the battle scale, PAUSED is 0, and NORMAL is
    /// the battle scale. Only non-paused speeds are saved, so a pause from focus loss or occlusion
    /// never replaces the player's choice.
    /// </summary>
    private void SetBattleSpeed(BattleSpeed speed)
    {
        switch (speed)
        {
            case BattleSpeed.FAST:
                Time.timeScale = SPEEDUP_TIME_SCALE_FACTOR * _battleTimeScale;
                break;
            case BattleSpeed.PAUSED:
                Time.timeScale = 0.0f;
                break;
            default:
                Time.timeScale = _battleTimeScale;
                break;
        }

        if (_battleSpeed != speed)
        {
            if (speed != BattleSpeed.PAUSED)
            {
                _localPrefs.SetSharedInt(BATTLE_SPEED_KEY, (int) speed);
            }
            _battleSpeed = speed;
        }
    }

    /// <summary>
    /// Replay starts only after the fade-in. The battle system receives this view, a setter for its
    /// time scale and the end-of-battle callback.
    /// </summary>
    public override void UIC_OnFadeInComplete()
    {
        // Now start the battle sequence
        this._battleSystem.ReplayBattle(this, SetBattleTimeScaleFactor,  ReplayFinished);
    }

    /// <summary>
    /// Unhooks fast-forward, replaces the continue action with a no-op and stops any revive refill
    /// before the base hide.
    /// </summary>
    public override bool UIC_Hide(UIC_Callback callback)
    {
        Elements.FastForwardButton.clickUpCallback -= OnFastForward;
        Elements.ContinueButtonOnClick = delegate(){};

        StopReviveAnimationCoroutines();

        return base.UIC_Hide(callback);
    }

    /// <summary>
    /// Only the field changes here. UIC_Update applies the pause on the next frame while the battle
    /// is loaded.
    /// </summary>
    public override void UIC_OnOccluded(IView occludedBy)
    {
        base.UIC_OnOccluded(occludedBy);
        this._battleSpeed = BattleSpeed.PAUSED;
    }

    /// <summary>
    /// Restores the saved speed, which is never PAUSED because SetBattleSpeed does not persist a
    /// pause.
    /// </summary>
    public override void UIC_OnRevealed()
    {
        base.UIC_OnRevealed();
        this._battleSpeed = (BattleSpeed)_localPrefs.GetSharedInt(BATTLE_SPEED_KEY);

    }

    public override void UIC_OnScreenSizeChanged()
    {
    }

    /// <summary>
    /// Runs the pending main-screen countdown, re-applies speed and health bars during the battle,
    /// and keeps unit bases facing the Z axis while a camera transition is active.
    /// </summary>
    public override void UIC_Update()
    {
        base.UIC_Update();

        float deltaTime = Time.deltaTime;

        if (_mainScreenTransitionDelay > 0.0f)
        {
            _mainScreenTransitionDelay -= deltaTime;
            // After the countdown crosses zero the value stays at or below zero, so the world is
            // re-enabled and MainScreenState is entered only once.
            if (_mainScreenTransitionDelay <= 0.0f)
            {
                WorldSceneSystem.Instance.SetWorldElementsActive(true);
                WorldSceneSystem.Instance.SetCurrentSceneActive(true);
                _stateController.EnterState<MainScreenState>(null, BusyOverlay.BusyOverlayMode.rotatingTips);
            }
        }

        if (_battleSystemLoaded)
        {
            // Applying the speed every frame picks up changes made by pause, focus and the
            // battle's own time-scale callback.
            SetBattleSpeed(this._battleSpeed); 
            this._battleSystem.UpdateHealth();

            Elements.LeftHealthBarValue  = this._battleSystem.TeamHealthValue.PlayerOnePercentageHealth;
            Elements.RightHealthBarValue = this._battleSystem.TeamHealthValue.PlayerTwoPercentageHealth;
        }

        if (CameraTransitionManager.Instance.GetCurrentTransition() != null)
        {
            foreach (UnitActionsController unitController in _unitControllerList)
            {
                unitController.unitCharacterBase.OrientBaseToZAxis();
            }
        }


    }

    /// <summary>
    /// Pauses on focus loss and restores the saved speed on focus gain. This happens only when this
    /// screen is the topmost view and the platform plugin asks for it.
    /// </summary>
    public override void UIC_OnApplicationFocus(bool isFocused)
    {
        if (this == UIC.TopMostView(ViewType.PopupMsgOrScreen) && _platformSupportPlugin.IsBattlePausedWhenFocusIsLost())
        {
            _battleSpeed = isFocused ? (BattleSpeed)_localPrefs.GetSharedInt(BATTLE_SPEED_KEY) : BattleSpeed.PAUSED;
        }
    }

    /// <summary>
    /// Once the battle has ended, back acts like the continue button. During the battle it shows a
    /// warning instead, and the message's close callback clears the stored handle.
    /// </summary>
    public override bool OnBackPressed()
    {
        if (Elements.ContinueButtonEnabled)
        {
            OnContinueToNextState();
        }
        else
        {
            _backButtonWarning = (_messageManager ?? Injector.Instance.Get<MessageManager>()).ShowMessage(null, _localizationManager.Localize("BACK_BUTTON_DURING_BATTLE_MESSAGE"), ()=> { _backButtonWarning = null; }, string.Empty, false, false);
        }

        return base.OnBackPressed();
    }

    /// <summary>
    /// Asks the battle system to stop its replay.
    /// </summary>
    private void OnSkipBattle(iGUIElement element)
    {

        this.Log("OnSkipBattle Entered");
        _battleSystem.StopBattle();
    }

    /// <summary>
    /// Toggles between NORMAL and FAST. Any speed other than NORMAL, including PAUSED, switches to
    /// NORMAL.
    /// </summary>
    private void OnFastForward(iGUIElement element)
    {
        AudioPoolSystem.Instance.PlayCombatSpeedSound();
        BattleSpeed speed = _battleSpeed == BattleSpeed.NORMAL ? BattleSpeed.FAST : BattleSpeed.NORMAL;
        SetBattleSpeed(speed);
    }

    /// <summary>
    /// The first-time-user tap on the victory screen goes straight to the next state, skipping the
    /// summary. It always returns true.
    /// </summary>
    public override bool TriggerButtonEvent(FtueHighlightedElements elementType)
    {
        if (elementType == FtueHighlightedElements.BattleScreen_VictoryScreenTap)
        {
            OnContinueToNextState();
        }

        return true;
    }

    /// <summary>
    /// Passed to ReplayBattle. The new value takes effect on the next SetBattleSpeed call, which
    /// UIC_Update makes every frame.
    /// </summary>
    public void SetBattleTimeScaleFactor(float t)
    {
        _battleTimeScale = t;
    }

    /// <summary>
    /// Called when the replay ends. It dismisses the back warning, stops per-frame battle updates,
    /// resets Time.timeScale to 1, and arms the continue button. It then plays the win or loss
    /// music and effect, shows the first battle tip and sends the speed-setting telemetry once.
    /// </summary>
    private void ReplayFinished()
    {
        if (_backButtonWarning != null)
        {
            (_messageManager ?? Injector.Instance.Get<MessageManager>()).HideAllMessages();
            _backButtonWarning = null;
        }

        _battleSystemLoaded = false;

        // Resetting to normal speed here means the effects, the auto-progress wait and later
        // screens do not run fast-forwarded or paused.
        Time.timeScale = 1.0f;
        Elements.SkipButton.enabled = false;
        Elements.FastForwardButton.enabled = false;

        // Show the button and enable it
        Elements.ContinueButtonEnabled = true;
        // Replays skip the summary and continue straight on. Other modes open the summary first,
        // either on tap or automatically after AutoProgressToSummary's wait.
        if (_currentBattleMode == BattleMode.REPLAY)
        {
            Elements.ContinueButtonOnClick = AsyncBlockAction_FTUEInputAllowed(OnContinueToNextState); 
        }
        else
        {
            Elements.ContinueButtonOnClick = BlockAction(OnContinueToSummary);
            Elements.StartCoroutine(AutoProgressToSummary());
        }

        bool playerWon;

        // Replays take the outcome from the replay record. Other modes use isBattleWon, which
        // subclasses can override.
        if (_currentBattleMode != BattleMode.REPLAY)
        {
            playerWon = this.isBattleWon();
        }
        else
        {
            playerWon = _domain.BattleReplay.Result == Outcome.WIN;
        }

        AudioPoolSystem audioSystem = AudioPoolSystem.Instance;
        System.Action winOrLossSongCallback = playerWon ? (System.Action)audioSystem.PlayCombatVictory : (System.Action)audioSystem.PlayCombatDefeat;
		winOrLossSongCallback();

        GameObject instantiatedObject = this.SpawnVFXPrefab(playerWon);
        this.ShowVictoryDefeat(instantiatedObject);


        // Only the first tip is shown. Its key is localized for the label and mapped to an icon;
        // keys not listed in the switch leave the image as it was.
        if (_domain.BattleResult.BattleTips.Count > 0)
        {
            string firstBattleTip = _domain.BattleResult.BattleTips[0].Key;

            if (!_ftueManager.IsFtueScriptInPlay())
            {
                // The tip box stays hidden while a first-time-user script is running, although its
                // text is still set.
                Elements.DefeatTipContainer.enabled = true;
            }

            Elements.DefeatTipLabel.label.text = _localizationManager.Localize(firstBattleTip);

            string textureName = string.Empty;

            switch (firstBattleTip)
            {
                case "tip-general-higher-hero-power-deals-more-damage":
                    {
                        textureName = BATTLE_TIP_ICONS[(int)BattleTipIcons.POWER];
                        Elements.DefeatTipImage.image = (Texture2D)_battleTipIcons.GetFirst(textureName).Get();
                        break;
                    }
                case "tip-general-higher-hero-health-absorbs-more-damage":
                    {
                        textureName = BATTLE_TIP_ICONS[(int)BattleTipIcons.HEALTH];
                        Elements.DefeatTipImage.image = (Texture2D)_battleTipIcons.GetFirst(textureName).Get();
                        break;
                    }
                case "tip-general-quick-heroes-go-first":
                    {
                        textureName = BATTLE_TIP_ICONS[(int)BattleTipIcons.INITIATIVE_HOURGLASS];
                        Elements.DefeatTipImage.image = (Texture2D)_battleTipIcons.GetFirst(textureName).Get();
                        break;
                    }
                case "tip-general-stun-causes-opponent-to-lose-turn":
                    {
                        textureName = BATTLE_TIP_ICONS[(int)BattleTipIcons.DEBUFF_STUN];
                        Elements.DefeatTipImage.image = (Texture2D)_battleTipIcons.GetFirst(textureName).Get();
                        break;
                    }
                // The faction power tip reuses the POWER icon, so only six icons are needed.
                case "tip-general-faction-team-get-power-bonus":
                    {
                        textureName = BATTLE_TIP_ICONS[(int)BattleTipIcons.POWER];
                        Elements.DefeatTipImage.image = (Texture2D)_battleTipIcons.GetFirst(textureName).Get();
                        break;
                    }
                case "tip-general-runes-give-timed-bonus":
                    {
                        textureName = BATTLE_TIP_ICONS[(int)BattleTipIcons.RUNE_EPIC];
                        Elements.DefeatTipImage.image = (Texture2D)_battleTipIcons.GetFirst(textureName).Get();
                        break;
                    }
                case "tip-general-grind-previously-mastered-nodes":
                    {
                        textureName = BATTLE_TIP_ICONS[(int)BattleTipIcons.GRIND_MASTERED_NODES];
                        Elements.DefeatTipImage.image = (Texture2D)_battleTipIcons.GetFirst(textureName).Get();
                        break;
                    }
                default:
                    break;
            }
        }

        // Sent only when the PVE status has a current map with a selected node. The step string is
        // the mode name for PVP and PVP_EVENT, and otherwise map step and node step joined by a
        // dash, such as "3-7".
        if (!_endOfBattleTelemetrySent && _domain.PVEStatus.CurrentMap != null && _domain.PVEStatus.CurrentMap.SelectedNode != null)
        {
            _endOfBattleTelemetrySent = true;
            // Send a telemetry message
            string stepNumber = string.Empty;
            if (_currentBattleMode == BattleMode.PVP || _currentBattleMode == BattleMode.PVP_EVENT)
            {
                stepNumber = _currentBattleMode.ToString();
            }
            else if (_domain.PVEStatus.CurrentMap == null || _domain.PVEStatus.CurrentMap.SelectedNode == null)
            {
                stepNumber = "Tutorial";
            }
            else
            {
                stepNumber = string.Format("{0}-{1}", _domain.PVEStatus.CurrentMap.Step.ToString(),
                       _domain.PVEStatus.CurrentMap.SelectedNode.Step.ToString());
            }


            _synergyProxy.SendGameTelemetryEvent((int)CustomSynergyTrackingEventType.CEVT_BATTLE_SPEED_SETTING,
                                                 SynergyTrackingEventKey.DimA, _battleSpeed.ToString(),
                                                 SynergyTrackingEventKey.DimB, stepNumber,
                                                 SynergyTrackingEventKey.DimC, _domain.Leveling.PlayerLevelPost.ToString()
                                                 );
        }
    }

    /// <summary>
    /// Scaled wait of 2 seconds after a win or 5 after a loss, then it opens the summary as a tap
    /// would.
    /// </summary>
    private IEnumerator AutoProgressToSummary()
    {
        yield return new WaitForSeconds(_battleSystem.PlayerWon() ? VICTORY_AUTO_PROGRESS_TO_SUMMARY_DURATION : DEFEAT_AUTO_PROGRESS_TO_SUMMARY_DURATION);

        OnContinueToSummary();
    }

    /// <summary>
    /// Stops every coroutine on Elements, which cancels a pending AutoProgressToSummary when the
    /// player taps first. It then points continue at the next state and fades the summary in from
    /// fully transparent.
    /// </summary>
    private void OnContinueToSummary()
    {
        Elements.StopAllCoroutines();

        Elements.ContinueButtonOnClick = AsyncBlockAction_FTUEInputAllowed(OnContinueToNextState);
        Elements.BattleSummaryContainer.enabled = true;
        _battleSystem.view.Elements.BattleSummaryContainer.opacity = 0.0f;
        Elements.BattleSummaryContainer.fadeTo(1.0f, DEFAULT_POPUP_FADE_DURATION);
    }

    /// <summary>
    /// Hides the effect and summary before choosing the next screen.
    /// </summary>
    private void OnContinueToNextState()
    {
        CloseWinLossPrefab();
        Elements.BattleSummaryContainer.enabled = false;
        this.TransitionNextState();
    }

    /// <summary>
    /// Restarts the floating camera if one exists, cleans up battle units and stores this screen in
    /// the transition info, then routes by mode.
    /// </summary>
    protected virtual void TransitionNextState()
    {
        var floatingCamera = Camera.main.gameObject.GetComponent<FloatingCamera>();
        if (floatingCamera != null)
        {
            floatingCamera.StartFloating();
        }

        _battleSystem.CleanupUnits();

        _battleTransitionInfo.BattleScreen = this;

        // For PVP modes the first match among these wins: player level-up popup, unit level-up
        // state, event rewards popup for PVP_EVENT with banner awards, or the results popup. For
        // PVE modes, Nexus loss handling comes first. Replays only start the main-screen
        // countdown.
        switch (_currentBattleMode)
        {
            case BattleMode.PVP:
            case BattleMode.PVP_EVENT:
                {
                    Hashtable transitionInfo = new Hashtable();

                    if (_currentBattleMode == BattleMode.PVE &&
                        ShowNewPackUnlockedInterstitial(transitionInfo))
                    {
                    }
                    else if (_domain.Leveling.PlayerLevelPre < _domain.Leveling.PlayerLevelPost)
                    {
                        transitionInfo.Add(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
                        UIC.ShowView<PlayerLevelUpPopupView>(transitionInfo);
                    }
                    else if (_domain.Leveling.AnyUnitsLevelingUp())
                    {
                        transitionInfo.Add(LevelUpScreenView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
                        _stateController.EnterState<LevelUpScreenState>(transitionInfo);
                    }
                    else if (_currentBattleMode == BattleMode.PVP_EVENT)
                    {
                        if (_currentGameEvent != null && _domain.BattleResult.EventBannerAchievementAwards.Count > 0)
                        {
                            transitionInfo.Add(PVPEventRewardsPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
                            UIC.ShowView<PVPEventRewardsPopupView>(transitionInfo);
                        }
                        else
                        {
                            transitionInfo.Add(BattleResultsPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
                            UIC.ShowView<BattleResultsPopupView>(transitionInfo);
                        }
                        Hide();
                    }
                    else
                    {
                        transitionInfo.Add(BattleResultsPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
                        UIC.ShowView<BattleResultsPopupView>(transitionInfo);
                        Hide();
                    }

                    break;
                }
            case BattleMode.PVE:
            case BattleMode.PVE_NEXUS:
            {
                // This battle's win is already counted, so a node with exactly one win after a
                // victory is a first win.
                bool firstWin = _domain.BattleResult.Result == Outcome.WIN && _battleTransitionInfo.Map.SelectedNode.Wins == 1;

                if (_domain.BattleResult.Opponent.ContainsMasteryReward)
                {
                    _battleTransitionInfo.MasteredNode = true;
                }

                if (firstWin)
                {
                    _battleTransitionInfo.FirstWin = true;
                }

                Hashtable transitionInfo = new Hashtable();

                NexusMapDO nexusMap = _battleTransitionInfo.Map as NexusMapDO;

                // A Nexus loss after the event has ended shows the expired quit popup with the
                // helper's default continue action.
                if (nexusMap != null && _domain.BattleResult.Result == Outcome.LOSS && !nexusMap.NexusEvent.CurrentlyActive)
                {
                    transitionInfo.Add(NexusQuitMapPopupView.NEXUS_MAP_KEY, nexusMap);
                    transitionInfo.Add(NexusQuitMapPopupView.QUIT_MODE_KEY, NexusQuitMapPopupView.QuitMode.EXPIRED);
                    transitionInfo.Add(NexusQuitMapPopupView.CONTINUE_CALLBACK_KEY, _nexusTimeoutHelper.DefaultContinueCallback());
                    UIC.ShowView<NexusQuitMapPopupView>(transitionInfo);
                }
                else if (nexusMap != null && nexusMap.SelectedNode.PotionCost > 0 && _domain.BattleResult.Result == Outcome.LOSS)
                {
                    transitionInfo.Add(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
                    transitionInfo.Add(NexusQuitMapPopupView.NEXUS_MAP_KEY, nexusMap);
                    transitionInfo.Add(NexusQuitMapPopupView.QUIT_MODE_KEY, NexusQuitMapPopupView.QuitMode.REVIVE);
                    UIC.ShowView<NexusQuitMapPopupView>(transitionInfo);
                }
                else if (ShowNewPackUnlockedInterstitial(transitionInfo) == false)
                {
                    if (_domain.Leveling.PlayerLevelPre < _domain.Leveling.PlayerLevelPost)
                    {
                        transitionInfo.Add(PlayerLevelUpPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
                        UIC.ShowView<PlayerLevelUpPopupView>(transitionInfo);
                    }
                    else if (_domain.Leveling.AnyUnitsLevelingUp())
                    {
                        transitionInfo.Add(LevelUpScreenView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
                        _stateController.EnterState<LevelUpScreenState>(transitionInfo);
                    }
                    else if (_battleTransitionInfo.Map.SelectedNode.IsGrindNode == false && _battleTransitionInfo.BattleMode != BattleMode.PVE_NEXUS &&
                             (_domain.BattleResult.Opponent.ContainsMasteryReward || firstWin))
                    {
                        transitionInfo.Add(PVENodeCompletionScreenView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
                        _stateController.EnterState<PVENodeCompletionScreenState>(transitionInfo);
                    }
                    else
                    {
                        transitionInfo.Add(BattleResultsPopupView.BATTLE_TRANSITION_INFO, _battleTransitionInfo);
                        _stateController.EnterState<BattleResultsPopupState>(transitionInfo);
                    }
                }
                break;
            }
            case BattleMode.REPLAY:
                {
                    // UIC_Update counts this down and then enters MainScreenState.
                    _mainScreenTransitionDelay = MAINSCREEN_TRANSITION_DELAY;
                }
                break;
        }
    }

    private bool ShowNewPackUnlockedInterstitial(Hashtable transitionInfo)
    {
        return false;
    }

    /// <summary>
    /// Hides the tip box and deactivates the current effect object. The object is kept, because the
    /// resources belong to the transition info.
    /// </summary>
    protected void CloseWinLossPrefab()
    {
        Elements.DefeatTipContainer.enabled = false;

        if (_currentVictoryDefeatGO != null)
        {
            _currentVictoryDefeatGO.gameObject.SetActive(false);
        }
        
    }

    protected virtual bool isBattleWon()
    {
        return _domain.BattleResult.Result == Outcome.WIN;
    }

    
    /// <summary>
    /// Takes the defeat or victory object from its handle. For a victory, it turns the new-map
    /// banner on or off and localizes its text, logging a warning for any missing child or
    /// TextMesh.
    /// </summary>
    private GameObject SpawnVFXPrefab(bool didWin)
    {

        GameObject instantiatedObject = null;

        if (!didWin)
        {
            instantiatedObject = _defeatResource.Get() as GameObject;
        }
        else
        {
            instantiatedObject = _victoryResource.Get() as GameObject;
            Transform newMapText = instantiatedObject.transform.Find(VFX_NEW_MAP_CHILD_NAME);

            bool showMessage = false;
            // The new-map message appears only in PVE when the selected node is the map's boss
            // step, this is its first win, and another map exists. For example, map step 2 of 4
            // statuses qualifies.
            if (_currentBattleMode == BattleMode.PVE)
            {
                bool lastMap = _domain.PVEStatus.CurrentMap.SelectedNode.Step == _domain.PVEStatus.CurrentMap.BossNode.Step;
                int winsOnMap = _domain.PVEStatus.CurrentMap.SelectedNode.Wins;
                bool nextMapAvailable = _domain.PVEStatus.CurrentMapStep < _domain.PVEStatus.MapStatuses.Count;
                showMessage = lastMap && winsOnMap == 1 && nextMapAvailable;
            }

            if (newMapText != null)
            {
                newMapText.gameObject.SetActive(showMessage);

                Transform newMapMessageText = newMapText.transform.Find(VFX_NEW_MAP_MESSAGE_CHILD_NAME);
                if (newMapMessageText != null)
                {
                    var tm = newMapMessageText.GetComponent<TextMesh>();
                    if (tm != null)
                    {
                        tm.text = _localizationManager.Localize(NEW_MAP_MESSAGE_LOC_KEY);
                    }
                    else
                    {
                        this.LogWarning("Not able to find an instance of TextMesh on " + VFX_NEW_MAP_MESSAGE_CHILD_NAME);
                    }
                }
                else
                {
                    this.LogWarning("Not able to find the child named " + VFX_NEW_MAP_MESSAGE_CHILD_NAME + " on " + newMapText);
                }
            }
            else
            {
                this.LogWarning("Not able to find the child named " + VFX_NEW_MAP_CHILD_NAME + " on " + instantiatedObject);
            }
        }

        return instantiatedObject;
    }

    /// <summary>
    /// Outside replays, places the effect 3 units in front of the main camera, turns it toward the
    /// camera and plays every child particle system. The first-time-user event fires in every mode.
    /// </summary>
    private void ShowVictoryDefeat(GameObject instantiatedObject)
    {
        if (_currentBattleMode != BattleMode.REPLAY)
        {
            instantiatedObject.SetActive(true);
            _currentVictoryDefeatGO = instantiatedObject;
            _currentVictoryDefeatGO.transform.position = Camera.main.transform.position + Camera.main.transform.forward * 3.0f;
            _currentVictoryDefeatGO.transform.LookAt(Camera.main.transform.position);

            _currentVictoryDefeatGO.SetActive(true);
            ParticleSystem[] particleSystems = _currentVictoryDefeatGO.gameObject.GetComponentsInChildren<ParticleSystem>();

            foreach (ParticleSystem ps in particleSystems)
            {
                ps.Play();
            }
        }

        _ftueManager.HandleStateEventForFtue(FtueScriptEvents.VictoryOrDefeatEvent);
    }

    public void PlayReviveAnimation()
    {
        RefillPlayerHealthBar(REVIVE_ANIMATION_TIME);
    }

    /// <summary>
    /// The coroutine runs on the health bar element so that StopReviveAnimationCoroutines can stop
    /// it from UIC_Hide.
    /// </summary>
    private void RefillPlayerHealthBar(float animationTime)
    {
        Elements.LeftHealthBar.StartCoroutine(RefillPlayerHealthBarCoroutine(animationTime));
    }

    /// <summary>
    /// Moves the left bar linearly from its current value to 100 over animationTime, using scaled
    /// frame time. For example, starting at 40 with 0.7 of 1.4 seconds left gives 40 + 60 × 0.5 =
    /// 70.
    /// </summary>
    private IEnumerator RefillPlayerHealthBarCoroutine(float animationTime)
    {
        float initialHealthBarValue = Elements.LeftHealthBarValue;
        float maxHealthBarValue = 100.0f;
        float remainingTime = animationTime;

        while (remainingTime > 0.0f)
        {
            Elements.LeftHealthBarValue = initialHealthBarValue + (maxHealthBarValue - initialHealthBarValue) * (1.0f - remainingTime / animationTime);
            Elements.LeftHealthBar.refreshRect();
            remainingTime -= Time.deltaTime;

            yield return null;
        }

        // The loop stops as soon as the remaining time is not above zero, so the final value is
        // set to exactly 100 here.
        Elements.LeftHealthBarValue = maxHealthBarValue;
    }

    private void StopReviveAnimationCoroutines()
    {
        Elements.LeftHealthBar.StopAllCoroutines();
    }

    /// <summary>
    /// Used when a first-time-user step is simulated. It returns true only when it has left the
    /// screen, and false when the step should run again, for example after opening the summary.
    /// </summary>
    public override bool SimDefFtueAction(FtueScriptStep step)
    {
        if (step.ScriptStepEvent == FtueScriptEvents.VictoryOrDefeatEvent && FTUEManager.Instance.LastEventReceived != FtueScriptEvents.VictoryOrDefeatEvent)
        {
            // Don't skip this step unless this is the victory/defeat screen.
            return false;
        }

        // With the summary already showing, it moves on; with only the continue button armed, it
        // opens the summary first.
        if (Elements.BattleSummaryContainer.enabled)
        {
            OnContinueToNextState();
            return true;
        }
        else if (Elements.ContinueButtonEnabled)
        {
            OnContinueToSummary();
            return false;
        }

        base.SimDefFtueAction(step);
        return false;
    }
}
