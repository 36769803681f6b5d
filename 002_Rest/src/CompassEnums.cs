/*
 * Declares the shared enumerations for abilities, analytics, asset loading, battles, currencies,
 * tracking events, UI depth and the first-time-user flow. Every member has an explicit integer, so
 * each name is defined by its number, not by its position. Several enums skip numbers or have no
 * zero member, and the default value of any enum is 0, so a field that is never assigned can hold
 * a number with no name. One enum uses powers of two so that its members can be combined into one
 * value.
 */
using System;


#region Enums


/// <summary>
/// The values jump from 3 to 5, so casting 4 gives a number with no name. UNDEFINED = 0 is what a
/// field holds if it is never assigned.
/// </summary>
public enum AbilityUnitTargetEnum {
    UNDEFINED = 0,
    RANDOM = 1,
    ALL = 2,
    RANDOM_ROW = 3,
    RANDOM_COLUMN = 5,
    SELF = 6,
}



public enum AboutScreen {
    PveAbout = 0,
    ReactiveTrain = 1,
    ReactivePromote = 2,
}



public enum AllyStatus {
    ALLIED = 0,
    REQUEST_SENT = 1,
    REQUEST_RECEIVED = 2,
    REQUEST_EXPIRED = 3,
}



public enum AnalyticsDimension {
    UNKNOWN = 0,
    REGION = 1,
    DEVICE_NAME = 2,
    DEVICE_MEMORY = 3,
    GRAPHICS_MEMORY = 4,
    UPTIME = 5,
    FTUE_COMPLETE = 6,
    ENVIRONMENT = 7,
    PLATFORM = 8,
    TEXTURE_FORMAT = 9,
    SYNERGY_ID = 10,
    DEVICE_ID = 11,
}



public enum AnalyticsEventAction {
    UNKNOWN = 0,
    ASSET_FIRST_LOAD = 1,
    ASSET_DOWNLOAD_PROGRESS = 2,
    ASSET_DELIVERY_COMPLETE = 3,
    FTUE_STEP = 4,
    FTUE_ENTER_NAME = 5,
    FTUE_EULA_PROGRESS = 6,
}



public enum AnalyticsEventCategory {
    UNKNOWN = 0,
    ASSET = 1,
    FTUE = 2,
}



/// <summary>
/// EVENT is 0, so a field of this type that is never assigned reads as EVENT, not as an unknown
/// type.
/// </summary>
public enum AnalyticsEventType {
    EVENT = 0,
    PAGEVIEW = 1,
    APPVIEW = 2,
    TRANSACTION = 3,
    ITEM = 4,
    SOCIAL = 5,
    EXCEPTION = 6,
    TIMING = 7,
}



/// <summary>
/// No member is 0, so the default value here has no name and Enum.IsDefined returns false for it.
/// Callers must set START or END explicitly.
/// </summary>
public enum AnalyticsSessionControlState {
    START = 1,
    END = 2,
}



public enum ArrowDirections {
    Down = 0,
    Right = 1,
    Up = 2,
    Hidden = 3,
}



/// <summary>
/// SUCCESS is 1 and CANCELED is 2. The failure reasons run from 3 to 7, and UNKNOWN = 0 is the
/// value when nothing was set.
/// </summary>
public enum AssetDownloadResult {
    UNKNOWN = 0,
    SUCCESS = 1,
    CANCELED = 2,
    FAILURE_GENERAL = 3,
    FAILURE_NETWORK = 4,
    FAILURE_INCOMPATIBLE_ASSETS = 5,
    FAILURE_HANG = 6,
    FAILURE_INVALID_MANIFEST = 7,
}



/// <summary>
/// The codes are negative and rise by one, from -9000 up to -8994, so they never overlap zero or
/// positive numbers. For example, ManifestRecordNotFound cast to int is -8994.
/// </summary>
public enum AssetErrorCode {
    EditorAssetNotFound = -9000,
    UnableToLoadAsset = -8999,
    UnableToInstantiateAsset = -8998,
    BadResourceName = -8997,
    LocalBinaryRawByteLoadFailed = -8996,
    LocalBinaryCreateBundleFailed = -8995,
    ManifestRecordNotFound = -8994,
}



public enum AssetMode {
    UNDEFINED = 0,
    LOCAL_ASSETS = 1,
    WEB_ASSETS = 2,
    LEGACY_WEB_ASSETS = 3,
    EDITOR_ASSETS = 4,
}



public enum BattleMode {
    NONE = 0,
    PVP = 1,
    PVE = 2,
    REPLAY = 3,
    PVP_EVENT = 4,
    PVE_NEXUS = 5,
}



/// <summary>
/// WILDCARD, not UNKNOWN, is 0, so a field that is never assigned reads as WILDCARD. UNKNOWN has to
/// be set on purpose as -1.
/// </summary>
public enum BuildConfiguration {
    UNKNOWN = -1,
    WILDCARD = 0,
    Release = 1,
    Debug = 2,
}



public enum ConsumeUnitType {
    None = 0,
    Parent = 1,
    Child = 2,
}



public enum ConsumeUnlockType {
    NONE = 0,
    PROMOTION = 1,
    FORTIFY_SLOT = 2,
    CRIT = 3,
}



/// <summary>
/// There is no zero member and the numbers have gaps. Casting 4 gives Gold, but 5 or the default 0
/// gives a number with no name.
/// </summary>
public enum CurrencyEnum {
    Gems = 1,
    Gold = 4,
    Real_World_Currency = 6,
    Trophy = 7,
    Xp = 8,
    Units_And_Consumables = 10,
    Slot = 11,
    Revive_Potion = 13,
    Stamina_Max = 14,
    Energy_Max = 15,
    Unit = 21,
    Rune = 22,
    Stamina = 24,
    Energy = 25,
    Key = 26,
    Voucher = 27,
    Gear = 28,
    Tome = 29,
}



/// <summary>
/// Each code is a fixed integer with gaps, for example from 2409 to 2424. Match these events by
/// their value, not by their order in the list.
/// </summary>
public enum CustomSynergyTrackingEventType {
    CEVT_USER_ID_ASSOCIATION = 2385,
    CEVT_ITEM_GAIN = 2386,
    CEVT_RUNE_USED = 2387,
    CEVT_UNIT_COUNT_COMMON = 2388,
    CEVT_UNIT_COUNT_RARE = 2389,
    CEVT_LOSS_WHEN_DEFENDING = 2390,
    CEVT_WIN_WHEN_DEFENDING = 2391,
    CEVT_LOSS_WHEN_ATTACKING = 2392,
    CEVT_WIN_WHEN_ATTACKING = 2393,
    CEVT_FLEE_WHEN_ATTACKING = 2394,
    CEVT_HERO_CONSUMED = 2395,
    CEVT_HERO_PROMOTE = 2396,
    CEVT_HERO_XP = 2397,
    CEVT_HERO_LVL_UP = 2398,
    CEVT_HERO_TRAIN = 2399,
    CEVT_HERO_USED = 2400,
    CEVT_ACCEPT_PUSH_NOTE = 2401,
    CEVT_NODE_ATTEMPTED = 2402,
    CEVT_NODE_MASTERED = 2403,
    CEVT_FIRST_FB_SIGNON = 2404,
    CEVT_LEADER_BOARD_RANK = 2405,
    CEVT_UI_RETREAT = 2406,
    CEVT_UI_NEXT = 2407,
    CEVT_UI_HELP = 2408,
    CEVT_VIDEO_OFFER_WALL_CLICK = 2409,
    CEVT_ASSET_FIRST_LOAD = 2424,
    CEVT_ASSET_DELIVERY_COMPLETE = 2425,
    CEVT_MTX_PURCHASE = 2431,
    CEVT_DEVICE_ID_ASSOCIATION = 2432,
    CEVT_CHALLENGE_NODE_REWARD = 2455,
    CEVT_CHALLENGE_NODE_WIN_LOSS = 2456,
    CEVT_CHALLENGE_NODE_UNLOCKED = 2457,
    CEVT_RATE_APP_RESPONSE = 2458,
    CEVT_BATTLE_HISTORY_TAB_VISIT = 2473,
    CEVT_LEADERBOARD_TAB_VISIT = 2474,
    CEVT_GEM_TAB_VISIT = 2475,
    CEVT_RUNE_ACTIVATION = 2476,
    CEVT_SESSION_END_ENERGY_STAMINA = 2477,
    CEVT_EULA_AGREEMENTS = 2478,
    CEVT_ENTER_YOUR_NAME = 2479,
    CEVT_BATTLE_RESULTS = 2491,
    CEVT_MISSIONS = 2492,
    CEVT_CRITICAL_CAP = 2550,
    CEVT_RUNE_EXPIRATION = 2551,
    CEVT_PVP_EVENT_REWARD = 2558,
    CEVT_PVP_EVENT_WIN_LOSS = 2559,
    CEVT_PVP_EVENT_BONUS = 2560,
    CEVT_BANNER_COUNT = 2561,
    CEVT_MULTI_SQUAD_COUNT = 2587,
    CEVT_SWRVE_ASSOCIATION = 2588,
    CEVT_RUNE_INVENTORY = 2593,
    CEVT_LEADERBOARD_PRIZE = 2594,
    CEVT_PURCHASE_LOCATION = 2671,
    CEVT_BATTLE_SPEED_SETTING = 2672,
    CEVT_HERO_CONSUMED_XP = 2678,
    /// <summary>
    /// The twenty fortify-slot codes run without a gap, so slot n has code 2678 + n. For example,
    /// slot 5 is 2683 and slot 20 is 2698. Turning a slot index into its event by adding to 2678
    /// works only while this run stays unbroken.
    /// </summary>
    CEVT_FORTIFY_SLOT_1 = 2679,
    CEVT_FORTIFY_SLOT_2 = 2680,
    CEVT_FORTIFY_SLOT_3 = 2681,
    CEVT_FORTIFY_SLOT_4 = 2682,
    CEVT_FORTIFY_SLOT_5 = 2683,
    CEVT_FORTIFY_SLOT_6 = 2684,
    CEVT_FORTIFY_SLOT_7 = 2685,
    CEVT_FORTIFY_SLOT_8 = 2686,
    CEVT_FORTIFY_SLOT_9 = 2687,
    CEVT_FORTIFY_SLOT_10 = 2688,
    CEVT_FORTIFY_SLOT_11 = 2689,
    CEVT_FORTIFY_SLOT_12 = 2690,
    CEVT_FORTIFY_SLOT_13 = 2691,
    CEVT_FORTIFY_SLOT_14 = 2692,
    CEVT_FORTIFY_SLOT_15 = 2693,
    CEVT_FORTIFY_SLOT_16 = 2694,
    CEVT_FORTIFY_SLOT_17 = 2695,
    CEVT_FORTIFY_SLOT_18 = 2696,
    CEVT_FORTIFY_SLOT_19 = 2697,
    CEVT_FORTIFY_SLOT_20 = 2698,
    CEVT_INVITE_SENT = 2699,
    CEVT_INVITE_ACCEPT = 2700,
    CEVT_INVITE_CONNECTION = 2712,
    CEVT_KOTH_BATTLE = 2807,
    CEVT_PVE_NEXUS_WIN_LOSS = 2809,
    CEVT_PVE_NEXUS_REWARD = 2810,
    CEVT_SQUADS_BATTLE_RESULT = 2897,
    CEVT_NEWSFEED_ITEM_TAPPED = 2898,
    CEVT_NEWSFEED_SUMMONED = 2899,
    CEVT_POTION_CONSUMED = 2963,
    CEVT_ASSET_DOWNLOAD_PROGRESS = 2998,
    CEVT_ACCOUNT_ORPHANED = 3015,
    CEVT_ACCOUNT_LINKED = 3016,
    CEVT_OBVERIX_ACCOUNT_ORPHANED = 3017,
    CEVT_NEWSFEED_CLAIM = 3071,
}



/// <summary>
/// Console and Base are both 0, so calling ToString on 0 can return either name. The other values
/// rise from Message (50) to Screen (1000), which orders the layers by number.
/// </summary>
public enum DepthEnum {
    Console = 0,
    Message = 50,
    BusyOverlay = 100,
    DebugInfo = 200,
    FTUE = 400,
    GlobalUi = 450,
    Popup = 500,
    Screen = 1000,
    Base = 0,
}



public enum DragArrowStartItemTypes {
    None = 0,
    RegularUnit = 1,
    GiantUnit = 2,
    Rune = 3,
    FortifyParentUnit = 4,
    FortifyChildUnit = 5,
}



/// <summary>
/// Each name is one higher than its value. temp_evo_1 is 0, so value n maps to temp_evo_(n+1), and
/// value 4 maps to temp_evo_5.
/// </summary>
public enum EvolutionIconEnum {
    temp_evo_1 = 0,
    temp_evo_2 = 1,
    temp_evo_3 = 2,
    temp_evo_4 = 3,
    temp_evo_5 = 4,
}



public enum ExtraIcons {
    None = 0,
    CenterHealthPowerSpeed = 1,
    RightHeath = 2,
    RightTimes2 = 3,
    FactionColors = 4,
    EnergyIcon = 5,
    StaminaIcon = 6,
    LeftSpeeds = 7,
    StunIcon = 8,
    CenterBattle = 9,
    CenterGiant = 10,
    CenterInfo = 11,
}



public enum FTUEState {
    Scripted = 0,
    Reactive = 1,
    Off = 2,
}



/// <summary>
/// The members are powers of two, so they can be combined with | and tested with &amp;. For
/// example, CombatScreen | SquadScreen is 5, and (status &amp; SquadScreen) != 0 is true for that
/// value. Because there is no [Flags] attribute, ToString on such a combined value gives its
/// number. FTUEStatusMask is 0, the value with no bits set.
/// </summary>
public enum FTUEStatusBits {
    FTUEStatusMask = 0,
    CombatScreen = 1,
    PVEScreen = 2,
    SquadScreen = 4,
    PromoteScreen = 8,
    TrainingScreen = 16,
    Leaderboard = 32,
    Store = 64,
    NexusHub = 128,
    NexusMap = 256,
    NexusDeath = 512,
    RunesScreen = 1024,
}



public enum Fade {
    Screen = 0,
    ScreenAndTopUi = 1,
    All = 2,
}



public enum FadeDirection {
    NONE = 0,
    UP = 1,
    DOWN = 2,
}



/// <summary>
/// No member is 0, so a field that is never assigned holds a value that is neither Health nor
/// Power.
/// </summary>
public enum FortifySlotType {
    Health = 1,
    Power = 2,
}



/// <summary>
/// Names are shared with FtueFunnelStart, but the numbers differ: Fortify is 2 here and 1 there.
/// Casting one enum to the other through int therefore gives the wrong member, so convert them by
/// name.
/// </summary>
public enum FtueFunnelEnd {
    None = 0,
    Regular = 1,
    Fortify = 2,
    Consume = 3,
}



public enum FtueFunnelStart {
    None = 0,
    Fortify = 1,
    Consume = 2,
}



/// <summary>
/// BattleMatchmakingScreen_FightButton is 2 here but 3 in FtueHighlightedElements. The same element
/// has a different number in each enum.
/// </summary>
public enum FtueHiddenElements {
    None = 0,
    BattleMatchmakingScreen_RetreatButton = 1,
    BattleMatchmakingScreen_FightButton = 2,
}



public enum FtueHighlightUnits {
    None = 0,
    PlayerFrontRow = 1,
    PlayerBackRow = 2,
    EnemyUncommon = 3,
    AllEnemies = 4,
    EnemyRare = 5,
    PlayerPos1 = 6,
    PlayerPos2 = 7,
    PlayerPos3 = 8,
    PlayerPos4 = 9,
}



/// <summary>
/// Each element has its own fixed number from 1 to 47, with no gaps. None = 0 means nothing is
/// highlighted.
/// </summary>
public enum FtueHighlightedElements {
    None = 0,
    MainScreen_QuestButton = 1,
    PveMapScreen_EnterButton = 2,
    BattleMatchmakingScreen_FightButton = 3,
    BattleResultsPopup_NextQuestButton = 4,
    BattleResultsPopup_StoreButton = 5,
    StoreTabsPopup_BronzePack = 6,
    StoreTabsPopup_SilverPack = 7,
    StoreTabsPopup_GoldPack = 8,
    PackOpenScreen_SquadButton = 9,
    EditFormation_NewUnitButton = 10,
    UnitDetails_UnitPanelButton = 11,
    EditFormation_RuneButton = 12,
    RuneScreen_NewRuneButton = 13,
    RuneDetails_RunePanelButton = 14,
    RuneScreen_SquadButton = 15,
    EditFormation_QuestButton = 16,
    StoreTabsPopup_SilverPackButton = 17,
    StoreTabsPopup_GoldPackButton = 18,
    PveMapScreen_HomeButton = 19,
    MainScreen_StoreButton = 20,
    StoreTabsPopup_BronzePackButton = 21,
    PackOpenScreen_ConsumeButton = 22,
    TrainingScreen_ConsumeButton = 23,
    TrainingScreen_CombineButton = 24,
    TrainingScreen_SquadButton = 25,
    EditFormation_CombineButton = 26,
    PromoteScreen_HomeButton = 27,
    BattleMatchmakingScreen_RetreatButton = 28,
    PveMapScreen_EnergyBar = 29,
    MainScreen_StaminaBar = 30,
    RuneScreen_ActivateButton = 31,
    BattleScreen_VictoryScreenTap = 32,
    Encyclopedia_CloseButton = 33,
    ReactiveScreen_CloseButton = 34,
    PveMapScreen_MasteryBar = 35,
    MainScreen_LeaderboardButton = 36,
    LeaderboardPopup_CloseButton = 37,
    PackOpenScreen_RuneIcon = 38,
    RuneScreen_ActiveRuneLocation = 39,
    ConsumeScreen_HomeButton = 40,
    PackOpenScreen_NextButton = 41,
    FortifyScreen_ParentSlot = 42,
    FortifyScreen_ChildSlot = 43,
    FortifyScreen_ApplyButton = 44,
    FortifyConfirmScreen_ConfirmButton = 45,
    StoreTabsPopup_ConsumePack = 46,
    StoreTabsPopup_ConsumePackButton = 47,
}



/// <summary>
/// None = 0 is also the default, so an event field that is never assigned means no event.
/// </summary>
public enum FtueScriptEvents {
    None = 0,
    UnitPurchaseFinished = 1,
    UnitAddedToSquad = 2,
    GiantUnitAddedToSquad = 3,
    RuneActivationStarted = 4,
    RuneActivationCompleted = 5,
    TargetUnitAdded = 6,
    SeedUnitAdded = 7,
    TrainingComplete = 8,
    VictoryOrDefeatEvent = 9,
    RuneDroppedInWorld = 10,
    UnitPurchaseSucceeded = 11,
    RuneDetailsShowing = 12,
    RuneDetailsClosed = 13,
    EncyclopediaClosed = 14,
    BattleMapNodePanFinished = 15,
    UnitDetailsShowing = 16,
    UnitDetailsClosed = 17,
    CloseConsumeToMainScreen = 18,
    FortifyParentAdded = 19,
    FortifyChildAdded = 20,
    UnitPurchaseNextButtonAppeared = 21,
}



/// <summary>
/// The members whose names end in DEPRICATED or DEPRECATED still hold 10, 11 and 14. Because every
/// value is explicit, taking one out would not change the numbers of the others.
/// </summary>
public enum FtueSignals {
    None = 0,
    MainScreenState = 1,
    BattleMapScreenState = 2,
    BattleMatchmakingScreenState = 3,
    PVENodeCompletionScreenState = 4,
    BattleResultsPopupView = 5,
    StoreTabsPopupView = 6,
    PackOpeningScreenState = 7,
    EditFormationScreenState = 8,
    RunesScreenState = 9,
    UnitDetailsPopupView_DEPRICATED = 10,
    RuneDetailsPopupView_DEPRECATED = 11,
    TrainingScreenState = 12,
    PromoteScreenState = 13,
    PVEBattleScreenState_DEPRICATED = 14,
    LoginState = 15,
    BattleScreenState = 16,
    MainInitState = 17,
    EncyclopediaPopupView = 18,
    LeaderboardPopupView = 19,
    FortifyScreenState = 20,
    FortifyConfirmView = 21,
    FortifyCelebrationView = 22,
    ConsumeScreenState = 23,
    PVEHubPopupView = 24,
    NexusScreenView = 25,
    NexusQuitMapPopupView = 26,
}
#endregion
