/*
 * Holds client-wide settings as private fields with built-in defaults and exposes each through a
 * getter. Instance resolves one shared Config from Injector on first use and caches it in a static
 * field. Initialize hands server-sent config entries to a ConfigBuilder bound to this object, and
 * does so once per object. Reset clears both the cached instance and that once-only flag. Most
 * getters return a field unchanged, while a few pick a value by platform, split comma lists into
 * arrays, or parse a bracketed number list on every call.
 */
using System;
using System.Collections.Generic;
using Protos;
using UnityEngine;

/// <summary>
/// The getters only read fields. Inside this class the only writes after construction happen in
/// Initialize: the ConfigBuilder call, then _debugMode and _initialized. Every value below is what
/// callers see until Initialize has run.
/// </summary>
public class Config : ILoggable, ILifecycleAware
{
	/// <summary>
	/// Static, so it is shared by all Config objects, while _initialized lives on each object.
	/// Instance fills it and Reset sets it back to null.
	/// </summary>
	private static Config _instance;

	/// <summary>
	/// Fields without an initializer start at the language default: false for bools, 0 for numbers
	/// and null for strings.
	/// </summary>
	private bool _clientCleanExitAndroidEnabled;

	private bool _clientGameDataCachingEnabled = true;
	private bool _clientBootMenuEnabled = true;
	private bool _clientMultiTouchEnabled;
	private bool _clientInAppNotificationsEnabled;
	private bool _clientAssetManifestCachingEnabled = true;

	/// <summary>
	/// The foreground limit is used as is. The two background limits are chosen between by platform
	/// in GetClientAssetBundleMaxParallelBackgroundRequests. Both background values start at 1, so
	/// the platform branch only matters once one of them is changed.
	/// </summary>
	private int _clientAssetBundleMaxParallelRequests = 15;
	private int _clientAssetBundleMaxParallelBackgroundRequests = 1;
	private int _clientAssetBundleMaxParallelBackgroundRequestsOSX = 1;

	private int _clientAssetProgressFrameInterval = 100;
	private bool _clientAssetDownloadMonitorEnabled = true;
	private int _clientAssetDownloadMonitorFrameInterval = 100;
	private int _clientAssetDownloadMonitorHangMaxSeconds = 10;

	/// <summary>
	/// Separate failure limits per kind. The incompatible-assets limit starts at 1, well below the
	/// general (50), network (100) and hang (50) limits.
	/// </summary>
	private int _clientAssetDownloadFailureGeneralMaxCount = 50;
	private int _clientAssetDownloadFailureNetworkMaxCount = 100;
	private int _clientAssetDownloadFailureIncompatibleAssetsMaxCount = 1;
	private int _clientAssetDownloadFailureHangMaxCount = 50;
	/// <summary>
	/// 10 * 1024 * 1024 evaluates to 10,485,760 bytes. The product fits in int and is widened to
	/// long on assignment.
	/// </summary>
	private long _clientMinimumRequiredAvailableStorageBytes = 10 * 1024 * 1024;
	private float _clientUncompressedBundleSizeFactor = 2f;
	private long _clientAssetCacheGlobalEvictionDelay = 12960000L;
	private bool _clientAssetCacheVersionDeltaEvictionEnabled = true;

	private bool _clientQuitConfirmationEnabled = true;

	private bool _clientAssetUpdateForceExitEnabled = true;
	private bool _squadBasedRunesFeatureEnabled;
	private bool _clientCleanExitIosEnabled = true;
	private bool _clientRebootReloadSceneEnabled = true;
	private bool _clientMinimizeAndroidEnabled = true;
	private int _clientSmartObjectPoolAllocationsPerFrame = 3;
	private float _clientEaspUpdateInterval = 0.1f;
	private bool _clientMtxEnabled = true;
	private bool _clientFtueEnabled = true;
	/// <summary>
	/// The trailing comments on this pair and on the fortify pair below name the units those IDs
	/// refer to in the game data.
	/// </summary>
	private int _consumeFtueParentUnitId = 434; //tot_human_clr_unique_veld_leader
	private int _consumeFtueChildUnitId = 206; //tot_human_clr_cavalier_common_borwin
	private string _consumeFtueStorePackHeaderbg = "tex.Store_HeaderBGGoldPack";
	private string _consumeFtueStorePackIcon = "tex.Store_IconBlueFactionPackBulk";
	private string _consumeFtueStorePackId = "item-blue-faction-bulk-identifier";
	/// <summary>
	/// No initializer, so this is 0. Together with the other initiative fields, the default bands
	/// are 0–39, 40–79, 80–119 and 120–159. Each band is 40 wide and starts one above the previous
	/// high, so the bands meet without gaps or overlap.
	/// </summary>
	private int _initiativeRollRangeSlowLow;

	private bool _clientSendCompressedLogs;
	private bool _clientLocalPushNotesEnabled = true;
	private int _clientLocalPushNotesEnqueueThresholdTime = 60; // 1 minute
	private int _clientLocalPushNotesRuneOffsetTime = 60; // 1 minute
	/// <summary>
	/// A comma-separated list kept as one string; its getter returns it unsplit, so any parsing is
	/// left to the caller.
	/// </summary>
	private string _clientLocalPushNotesLapsedPlayerThresholdDays = "3,7,30";
	/// <summary>
	/// 3 * 60 * 60 evaluates to 10,800, the same value as the unclaimed-events time below.
	/// </summary>
	private int _clientLocalPushNotesUnclaimedMissionsTimeSecs = 3 * 60 * 60; // 3 hours
	private bool _clientLocalPushNotesUnclaimedEventsEndEnabled = true;
	private bool _clientLocalPushNotesUnclaimedEventsAnyEnabled = true;
	private int _clientLocalPushNotesUnclaimedEventsTimeSecs = 3*60*60; // 3 hours

	private float _clientStoreReceiptRetryInterval = 180f; // 3 minutes in seconds

	private bool _clientAllyListCachingEnabled = true;

	private int _clientCacheTimeAllyList = 10 * 60; // 10 minutes in seconds

	private bool _clientStoreCachingEnabled = true;

	private int _clientCacheTimeStore = 1 * 60 * 60; // 1 hour in seconds

	private int _clientTargetFrameRate = 30;
	private int _clientWebPlayerTargetFrameRate = 60;
	private float _clientDefaultTimeScale = 1f;
	private string _clientPlaceholderUnitPrefab = "unit.c_nug_t1_pre";

	private bool _clientEventRefreshEnabled = true;

	private bool _clientEventCachingEnabled = true;

	private int _clientCacheTimeEvents = 10 * 60; // 10 minutes in seconds

	/// <summary>
	/// The int product 48 * 60 * 60 = 172,800 is computed first and then converted to float on
	/// assignment.
	/// </summary>
	private float _clientOnslaughtScreenShowNextEventTime = 48 * 60 * 60;  // 48 hours.

	private int _clientPvpHubShowNewPlayerLevel = 14;

	private int _facebookAccountLinkNagFrequencyLogins = 3;
	private int _facebookAccountLinkMaxLifetimeNags = 5;
	private bool _facebookLikePopupEnabled = true;
	private string _facebookPermissions = string.Empty;

	private int _maxNumDigitsInAllyCode = 9;

	private int _guildLevelUnlock = 5;
	private int _guildCreationCost = 10000;
	/// <summary>
	/// 5 * 24 * 60 * 60 evaluates to 432,000.
	/// </summary>
	private int _guildInactivePlayerTimeSeconds = 5 * 24 * 60 * 60; // five days in seconds
	private bool _guildAllowDuels = true;

	private bool _guildPlayerCachingEnabled = true;
	private int _guildPlayerCacheTime = 5 * 60; 		// five minutes in seconds
	private bool _guildRecommendedListCachingEnabled = true;
	private int _guildRecommendedListCacheTime = 5 * 60; 	// Five minutes in seconds
	/// <summary>
	/// Comma-separated like the push-note day list; the on-screen default holds two entries and the
	/// off-screen default one. Both getters hand back the raw string, not parsed numbers.
	/// </summary>
	private string _guildChatOnScreenPollInterval = "10,30";
	private string _guildChatOffScreenPollInterval = "60";

	/// <summary>
	/// 2 * 60 * 60 = 7,200 and 4 * 60 * 60 = 14,400, so by default the cutoff is twice the warning
	/// threshold.
	/// </summary>
	private int _nexusEventWarningThreshold = 2 * 60 * 60; // 2 hours in seconds
	private int _nexusEventParticipationWarningCutoff = 4 * 60 * 60; // 4 hours in seconds

	private string _clientMainScreenScene = "env.main_screen_scene_pre";
	private string _clientFtueBattleScene = "env.bg_blightcity_01_pre";

	private int _playerPotionMax = 10;
	private int _playerMaxRosterSize = 50;
	private int _playerNumberOfUnitsPerRosterPage = 40;
	/// <summary>
	/// Upper bound of the slow band, one below the medium low of 40.
	/// </summary>
	private int _initiativeRollRangeSlowHigh = 39;

	private int _initiativeRollRangeMediumLow = 40;
	private int _initiativeRollRangeMediumHigh = 79;

	private int _initiativeRollRangeFastLow = 80;
	private int _initiativeRollRangeFastHigh = 119;

	private int _initiativeRollRangeUltraFastLow = 120;
	private int _initiativeRollRangeUltraFastHigh = 159;

	/// <summary>
	/// Four store entries, one per platform and per Na/Row pair; each getter returns its string
	/// unchanged.
	/// </summary>
	private string _rateThisAppIosNaUrl = "https://itunes.apple.com/app/id000000001?ls=1&mt=8";
	private string _rateThisAppIosRowUrl = "https://itunes.apple.com/app/id000000002?ls=1&mt=8";
	private string _rateThisAppGoogleNaUrl = "https://play.google.com/store/apps/details?id=com.example.game_na";
	private string _rateThisAppGoogleRowUrl =  "https://play.google.com/store/apps/details?id=com.example.game_row";

	private string _viralUrlAllyEmailInvite = "http://www.game.example/?e";
	private string _viralUrlAllySmsInvite = "http://www.game.example/?s";

	/// <summary>
	/// Comma-separated country codes. The matching Get...Countries getters split these into a fresh
	/// array on each call. The email incentives default holds one more code than the other three
	/// lists.
	/// </summary>
	private string _viralSmsBlacklistedCountryCodes = "AU,NL";
	private string _viralEmailBlacklistedCountryCodes = "AU,NL";

	private string _viralSmsIncentivesBlacklistedCountryCodes = "AU,NL";
	private string _viralEmailIncentivesBlacklistedCountryCodes = "AU,NL,US";

	private bool _viralSmsEnabled = true;
	private bool _viralEmailEnabled = true;

	private int _maxNumberOfInterstitialsShown = 10; // Interstitials are any dialogs that could show up randomly
													// Usually relating to things like LINK, LIKE TO WIN,
													// decline or approve partners.

	private bool _clientMissingLocalizationReportingEnabled = true;
	private bool _clientLogFormatJsonEnabled = true;

	/// <summary>
	/// By default the reporting window is 60 seconds with a cap of 5 messages within it.
	/// </summary>
	private bool _clientExceptionReportingEnabled = true;
	private int _clientExceptionReportingTimeSpanSeconds = 60;
	private int _clientExceptionReportingMaxMessagesInTimeSpan = 5;

	private bool _clientProfileReportingEnabled = true;
	/// <summary>
	/// 5 * 60 = 300 and 1 * 60 = 60.
	/// </summary>
	private int _clientProfileReportingInterval = 5 * 60;
	private int _clientProfileReportingInitialDelay = 1 * 60;
	private int _clientDetailsPastStatesToLog = 10;

	private string _clientGpgsTrophiesLeaderboardNaId = "GPGS_LEADERBOARD_NA_ID";
	private string _clientGpgsTrophiesLeaderboardRowId = "GPGS_LEADERBOARD_ROW_ID";
	private string _clientGcTrophiesLeaderboardNaId = "com.example.game.inc.l";
	private string _clientGcTrophiesLeaderboardRowId = "com.example.game.bv.l";

	private bool _clientAnalyticsEnabled = true;
	private string _clientAnalyticsTrackingId = "UA-00000000-0";
	private string _clientAnalyticsEndpoint = "https://ssl.google-analytics.com/collect";
	private float _clientAnalyticsSampleRate = 1.0f;

	//Tips
	private int _tipLoadingScreenWeight = 50;

	private bool _serverPingEnabled = true;
	/// <summary>
	/// Defaults: ping on, an interval of 5 * 60 = 300 seconds, and an initial delay of 5.
	/// </summary>
	private int _serverPingIntervalInSeconds = 5 * 60;
	private int _serverPingInitialDelay = 5;

	private int _playerMaxGearSize = 80;

	private bool _facebookInviteYourFriendsInterstitialEnabled = true;
	private int _facebookInviteYourFriendsInterstitialHoursBetweenPopups = 24;
	private int _facebookInviteYourFriendsInterstitialMaxLifetimeNags = 7;

	private int _fortifyFtueParentUnitId = 350;  //tot_human_clr_start_apron
	private int _fortifyFtueChildUnitId = 62; //c_unique_soldier_charivari
	private int _fortifyFtueTargetSlotIndex = 0;

	/// <summary>
	/// 30 * 60 = 1,800, 10 * 60 = 600 and 5 * 60 = 300.
	/// </summary>
	private int _newsFeedReShowDisplayIntervalSeconds = 30*60;
	private int _newsFeedClientRefreshIntervalSeconds = 10*60;
	private int _newsFeedServerRefreshIntervalSeconds = 5*60;

	private bool _consumeXpMultiplierEnabled = true;

	/// <summary>
	/// Comma-separated help topics, returned raw by their getters rather than split like the viral
	/// country lists.
	/// </summary>
	private string _helpIssueTypes = "HELP_TOPIC_ACCOUNT,HELP_TOPIC_TECHNICAL";
	private string _helpIssueTypesLegal = "HELP_TOPIC_GENERAL,HELP_TOPIC_BUG_REPORT";

	// The placeholder map node prefab is used to construct a map node that doesn't match any
	// indexed data.
	private string _clientPlaceholderMapNodePrefab = "node_placeholder_pre";

	private string _clientNexusMapNodePrefabName = "nexus_node_placeholder_pre";

	// The maximum length of the string shown on DebugConsole
	// @NOTE: Set to 16382 to work around an issue in Unity
	private int _clientConsoleMaxLength = 16382;

	/// <summary>
	/// A bracketed, comma-separated list that GetRemoveFortifyGemCostByRarity turns into an int
	/// array. The default parses to six values.
	/// </summary>
	private string _removeFortifyGemCostByRarity = "[5,5,5,5,15,30]";

	/// <summary>
	/// Empty body: every default comes from the field initializers, and anything beyond them
	/// arrives through Initialize.
	/// </summary>
	public Config()
	{
	}

	/// <summary>
	/// _debugMode is declared further down and written only by Initialize, so this returns false
	/// until Initialize has run.
	/// </summary>
	public bool GetDebugModeEnabled()
	{
		return _debugMode;
	}

	public bool GetClientGameDataCachingEnabled()
	{
		return _clientGameDataCachingEnabled;
	}

	public bool GetClientBootMenuEnabled()
	{
		return _clientBootMenuEnabled;
	}

	public bool GetClientMultiTouchEnabled()
	{
		return _clientMultiTouchEnabled;
	}

	public string GetClientGpgsTrophiesLeaderboardNaId()
	{
		return _clientGpgsTrophiesLeaderboardNaId;
	}

	public string GetClientGpgsTrophiesLeaderboardRowId()
	{
		return _clientGpgsTrophiesLeaderboardRowId;
	}

	public string GetClientGcTrophiesLeaderboardNaId()
	{
		return _clientGcTrophiesLeaderboardNaId;
	}

	public string GetClientGcTrophiesLeaderboardRowId()
	{
		return _clientGcTrophiesLeaderboardRowId;
	}

	public bool GetClientAssetManifestCachingEnabled()
	{
		return _clientAssetManifestCachingEnabled;
	}

	public int GetClientAssetBundleMaxParallelRequests()
	{
		return _clientAssetBundleMaxParallelRequests;
	}

	/// <summary>
	/// Outside the editor on the OSX web player this returns the OSX limit; everywhere else, editor
	/// included, it returns the general background limit.
	/// </summary>
	public int GetClientAssetBundleMaxParallelBackgroundRequests()
	{
		return (!Application.isEditor && Application.platform == RuntimePlatform.OSXWebPlayer)
			? _clientAssetBundleMaxParallelBackgroundRequestsOSX
			: _clientAssetBundleMaxParallelBackgroundRequests;
	}

	public bool FacebookInviteYourFriendsInterstitialEnabled()
	{
		return _facebookInviteYourFriendsInterstitialEnabled;
	}
	
	public int GetFacebookInviteYourFriendsInterstitialHoursBetweenPopups()
	{
		return _facebookInviteYourFriendsInterstitialHoursBetweenPopups;
	}
	
	public int GetFacebookInviteYourFriendsInterstitialMaxLifetimeNags()
	{
		return _facebookInviteYourFriendsInterstitialMaxLifetimeNags;
	}
	
	public int GetClientAssetProgressFrameInterval()
	{
		return _clientAssetProgressFrameInterval;
	}

	public bool GetClientAssetDownloadMonitorEnabled()
	{
		return _clientAssetDownloadMonitorEnabled;
	}

	public int GetClientAssetDownloadMonitorFrameInterval()
	{
		return _clientAssetDownloadMonitorFrameInterval;
	}

	public int GetClientAssetDownloadMonitorHangMaxSeconds()
	{
		return _clientAssetDownloadMonitorHangMaxSeconds;
	}

	public int GetClientAssetDownloadFailureGeneralMaxCount()
	{
		return _clientAssetDownloadFailureGeneralMaxCount;
	}

	public int GetClientAssetDownloadFailureNetworkMaxCount()
	{
		return _clientAssetDownloadFailureNetworkMaxCount;
	}

	public int GetClientAssetDownloadFailureIncompatibleAssetsMaxCount()
	{
		return _clientAssetDownloadFailureIncompatibleAssetsMaxCount;
	}

	public int GetClientAssetDownloadFailureHangMaxCount()
	{
		return _clientAssetDownloadFailureHangMaxCount;
	}

	public long GetClientMinimumRequiredAvailableStorageBytes()
	{
		return _clientMinimumRequiredAvailableStorageBytes;
	}

	public float GetClientUncompressedBundleSizeFactor()
	{
		return _clientUncompressedBundleSizeFactor;
	}

	public long GetClientAssetCacheGlobalEvictionDelay()
	{
		return _clientAssetCacheGlobalEvictionDelay;
	}

	public bool GetClientAssetCacheVersionDeltaEvictionEnabled()
	{
		return _clientAssetCacheVersionDeltaEvictionEnabled;
	}

	public bool GetClientQuitConfirmationEnabled()
	{
		return _clientQuitConfirmationEnabled;
	}

	public bool GetClientAssetUpdateForceExitEnabled()
	{
		return _clientAssetUpdateForceExitEnabled;
	}

	public bool GetSquadBasedRunesFeatureEnabled()
	{
		return _squadBasedRunesFeatureEnabled;
	}

	public bool GetClientCleanExitIosEnabled()
	{
		return _clientCleanExitIosEnabled;
	}

	public bool GetClientCleanExitAndroidEnabled()
	{
		return _clientCleanExitAndroidEnabled;
	}

	public bool GetClientRebootReloadSceneEnabled()
	{
		return _clientRebootReloadSceneEnabled;
	}

	public bool GetClientMinimizeAndroidEnabled()
	{
		return _clientMinimizeAndroidEnabled;
	}

	public int GetClientSmartObjectPoolAllocationsPerFrame()
	{
		return _clientSmartObjectPoolAllocationsPerFrame;
	}

	public float GetClientEaspUpdateInterval()
	{
		return _clientEaspUpdateInterval;
	}

	public bool GetClientMtxEnabled()
	{
		return _clientMtxEnabled;
	}

	public bool GetClientFtueEnabled()
	{
		return _clientFtueEnabled;
	}

	public int GetConsumeFtueParentUnitId()
	{
		return _consumeFtueParentUnitId;
	}

	public int GetConsumeFtueChildUnitId()
	{
		return _consumeFtueChildUnitId;
	}

	public string GetConsumeFtueStorePackHeaderbg()
	{
		return _consumeFtueStorePackHeaderbg;
	}

	public string GetConsumeFtueStorePackIcon()
	{
		return _consumeFtueStorePackIcon;
	}

	public string GetConsumeFtueStorePackId()
	{
		return _consumeFtueStorePackId;
	}

	public bool GetClientInAppNotificationsEnabled()
	{
		return _clientInAppNotificationsEnabled;
	}

	public bool GetClientLocalPushNotesEnabled()
	{
		return _clientLocalPushNotesEnabled;
	}

	public int GetClientLocalPushNotesEnqueueThresholdTime()
	{
		return _clientLocalPushNotesEnqueueThresholdTime;
	}

	public int GetClientLocalPushNotesRuneOffsetTime()
	{
		return _clientLocalPushNotesRuneOffsetTime;
	}

	public string GetClientLocalPushNotesLapsedPlayerThresholdDays()
	{
		return _clientLocalPushNotesLapsedPlayerThresholdDays;
	}

	public int GetClientLocalPushNotesUnclaimedMissionsTimeSecs()
	{
		return _clientLocalPushNotesUnclaimedMissionsTimeSecs;
	}

	public bool GetClientLocalPushNotesUnclaimedEventsEndEnabled()
	{
		return _clientLocalPushNotesUnclaimedEventsEndEnabled;
	}

	public bool GetClientLocalPushNotesUnclaimedEventsAnyEnabled()
	{
		return _clientLocalPushNotesUnclaimedEventsAnyEnabled;
	}

	public int GetClientLocalPushNotesUnclaimedEventsTimeSecs()
	{
		return _clientLocalPushNotesUnclaimedEventsTimeSecs;
	}

	public float GetClientStoreReceiptRetryInterval()
	{
		return _clientStoreReceiptRetryInterval;
	}

	public bool GetClientAllyListCachingEnabled()
	{
		return _clientAllyListCachingEnabled;
	}

	public int GetClientCacheTimeAllyList()
	{
		return _clientCacheTimeAllyList;
	}

	public bool GetGuildPlayerCachingEnabled()
	{
		return _guildPlayerCachingEnabled;
	}

	public int GetGuildPlayerCacheTime()
	{
		return _guildPlayerCacheTime;
	}

	public bool GetGuildRecommendedListCachingEnabled()
	{
		return _guildRecommendedListCachingEnabled;
	}

	public int GetGuildRecommendedListCacheTime()
	{
		return _guildRecommendedListCacheTime;
	}

	public string GetGuildChatOnScreenPollInterval()
	{
		return _guildChatOnScreenPollInterval;
	}

	public string GetGuildChatOffScreenPollInterval()
	{
		return _guildChatOffScreenPollInterval;
	}

	public string GetClientPlaceholderUnitPrefab()
	{
		return _clientPlaceholderUnitPrefab;
	}

	public bool GetClientStoreCachingEnabled()
	{
		return _clientStoreCachingEnabled;
	}

	public int GetClientCacheTimeStore()
	{
		return _clientCacheTimeStore;
	}

	public bool GetClientEventRefreshEnabled()
	{
		return _clientEventRefreshEnabled;
	}

	public bool GetClientEventCachingEnabled()
	{
		return _clientEventCachingEnabled;
	}

	public int GetClientCacheTimeEvents()
	{
		return _clientCacheTimeEvents;
	}

	public float GetClientOnslaughtScreenShowNextEventTime()
	{
		return _clientOnslaughtScreenShowNextEventTime;
	}

	public int GetClientPvpHubShowNewPlayerLevel()
	{
		return _clientPvpHubShowNewPlayerLevel;
	}

	public int GetFacebookAccountLinkNagFrequencyLogins()
	{
		return _facebookAccountLinkNagFrequencyLogins;
	}

	public int GetFacebookAccountLinkMaxLifetimeNags()
	{
		return _facebookAccountLinkMaxLifetimeNags;
	}

	public bool GetFacebookLikePopupEnabled()
	{
		return _facebookLikePopupEnabled;
	}

	public string GetFacebookPermissions()
	{
		return _facebookPermissions;
	}

	public int GetMaxNumDigitsInAllyCode()
	{
		return _maxNumDigitsInAllyCode;
	}

	public int GetGuildLevelUnlock()
	{
		return _guildLevelUnlock;
	}

	public int GetGuildCreationCost()
	{
		return _guildCreationCost;
	}

	public int GetGuildInactivePlayerTimeSeconds()
	{
		return _guildInactivePlayerTimeSeconds;
	}

	public bool GetGuildAllowDuels()
	{
		return _guildAllowDuels;
	}

	/// <summary>
	/// Picks 60 when WebPlayerSettings.IsWebPlayerMode is true and 30 otherwise, using the
	/// defaults.
	/// </summary>
	public int GetClientTargetFrameRate()
	{
		return WebPlayerSettings.IsWebPlayerMode ? _clientWebPlayerTargetFrameRate : _clientTargetFrameRate;
	}

	public float GetClientDefaultTimeScale()
	{
		return _clientDefaultTimeScale;
	}

	public string GetClientMainScreenScene()
	{
		return _clientMainScreenScene;
	}

	public string GetClientFtueBattleScene()
	{
		return _clientFtueBattleScene;
	}

	public int GetPlayerMaxRosterSize()
	{
		return _playerMaxRosterSize;
	}

	public int GetPlayerMaxGearSize()
	{
		return _playerMaxGearSize;
	}

	public int GetNumberOfUnitsPerRosterPage()
	{
		return _playerNumberOfUnitsPerRosterPage;
	}

	/// <summary>
	/// Returns 0 unless changed, because the field has no initializer.
	/// </summary>
	public int GetInitiativeRollRangeSlowLow()
	{
		return _initiativeRollRangeSlowLow;
	}

	public int GetInitiativeRollRangeSlowHigh()
	{
		return _initiativeRollRangeSlowHigh;
	}

	public int GetInitiativeRollRangeMediumLow()
	{
		return _initiativeRollRangeMediumLow;
	}

	public int GetInitiativeRollRangeMediumHigh()
	{
		return _initiativeRollRangeMediumHigh;
	}

	public int GetInitiativeRollRangeFastLow()
	{
		return _initiativeRollRangeFastLow;
	}

	public int GetInitiativeRollRangeFastHigh()
	{
		return _initiativeRollRangeFastHigh;
	}

	public int GetInitiativeRollRangeUltraFastLow()
	{
		return _initiativeRollRangeUltraFastLow;
	}

	public int GetInitiativeRollRangeUltraFastHigh()
	{
		return _initiativeRollRangeUltraFastHigh;
	}

	public string GetRateThisAppIosNaUrl()
	{
		return _rateThisAppIosNaUrl;
	}

	public string GetRateThisAppIosRowUrl()
	{
		return _rateThisAppIosRowUrl;
	}

	public string GetRateThisAppGoogleNaUrl()
	{
		return _rateThisAppGoogleNaUrl;
	}

	public string GetRateThisAppGoogleRowUrl()
	{
		return _rateThisAppGoogleRowUrl;
	}

	public string GetViralUrlAllyEmailInvite()
	{
		return _viralUrlAllyEmailInvite;
	}

	public string GetViralUrlAllySmsInvite()
	{
		return _viralUrlAllySmsInvite;
	}

	/// <summary>
	/// A null or empty list gives an empty array, so callers can iterate without a null check.
	/// Otherwise the string is split on commas: "AU,NL" becomes ["AU","NL"]. Entries are not
	/// trimmed, so "AU, NL" would yield " NL".
	/// </summary>
	public string[] GetViralSmsBlacklistedCountries()
	{
		return !string.IsNullOrEmpty(_viralSmsBlacklistedCountryCodes)
			? _viralSmsBlacklistedCountryCodes.Split(',')
			: new string[0];
	}

	/// <summary>
	/// Same split as the SMS list; the default "AU,NL" gives two entries.
	/// </summary>
	public string[] GetViralEmailBlacklistedCountries()
	{
		return !string.IsNullOrEmpty(_viralEmailBlacklistedCountryCodes)
			? _viralEmailBlacklistedCountryCodes.Split(',')
			: new string[0];
	}

	/// <summary>
	/// Same split as the SMS list; the default gives two entries.
	/// </summary>
	public string[] GetViralSmsIncentiveBlacklistedCountries()
	{
		return !string.IsNullOrEmpty(_viralSmsIncentivesBlacklistedCountryCodes)
			? _viralSmsIncentivesBlacklistedCountryCodes.Split(',')
			: new string[0];
	}

	/// <summary>
	/// Same split as the SMS list; the default "AU,NL,US" gives three entries.
	/// </summary>
	public string[] GetViralEmailIncentiveBlacklistedCountries()
	{
		return !string.IsNullOrEmpty(_viralEmailIncentivesBlacklistedCountryCodes)
			? _viralEmailIncentivesBlacklistedCountryCodes.Split(',')
			: new string[0];
	}

	public bool GetViralSmsEnabled()
	{
		return _viralSmsEnabled;
	}

	public bool GetViralEmailEnabled()
	{
		return _viralEmailEnabled;
	}

	public int GetMaxNumberOfInterstitialsShown()
	{
		return _maxNumberOfInterstitialsShown;
	}

	public bool GetClientProfileReportingEnabled()
	{
		return _clientProfileReportingEnabled;
	}

	public int GetClientProfileReportingInterval()
	{
		return _clientProfileReportingInterval;
	}

	public int GetClientProfileReportingInitialDelay()
	{
		return _clientProfileReportingInitialDelay;
	}

	public bool GetMissingLocalizationReportingEnabled()
	{
		return _clientMissingLocalizationReportingEnabled;
	}

	public bool GetClientLogFormatJsonEnabled()
	{
		return _clientLogFormatJsonEnabled;
	}

	public bool GetClientExceptionReportingEnabled()
	{
		return _clientExceptionReportingEnabled;
	}

	public int GetClientExceptionReportingTimeSpanSeconds()
	{
		return _clientExceptionReportingTimeSpanSeconds;
	}

	public int GetClientDetailsPastStatesToLog()
	{
		return _clientDetailsPastStatesToLog;
	}

	public int GetClientExceptionReportingMaxMessagesInTimeSpan()
	{
		return _clientExceptionReportingMaxMessagesInTimeSpan;
	}

	public bool GetClientAnalyticsEnabled()
	{
		return _clientAnalyticsEnabled;
	}

	public string GetClientAnalyticsTrackingId()
	{
		return _clientAnalyticsTrackingId;
	}

	public string GetClientAnalyticsEndpoint()
	{
		return _clientAnalyticsEndpoint;
	}

	public float GetClientAnalyticsSampleRate()
	{
		return _clientAnalyticsSampleRate;
	}

	public int GetTipLoadingScreenWeight()
	{
		return _tipLoadingScreenWeight;
	}

	/// <summary>
	/// Splits on commas and parses each piece, so the result always has one slot per piece. For
	/// example, "10,30" becomes [10,30].
	/// </summary>
	private int[] ConvertStringListToNumbers(string str)
	{
		var split = str.Split(',');
		var numbers = new int[split.Length];

		for (var i = 0; i < split.Length; ++i)
		{
			// The return value of TryParse is ignored. A piece that fails to parse leaves its slot
			// at 0, so "10,x" becomes [10,0] and an empty string becomes [0].
			int.TryParse(split[i], out numbers[i]);
		}
		return numbers;
	}

	public bool GetClientShouldSendCompressedLogs()
	{
		return _clientSendCompressedLogs;
	}

	/// <summary>
	/// Initialize assigns it after Populate, so it always ends up equal to the debugMode argument.
	/// </summary>
	private bool _debugMode;

	public bool GetServerPingEnabled()
	{
		return _serverPingEnabled;
	}

	public int GetServerPingIntervalInSeconds()
	{
		return _serverPingIntervalInSeconds;
	}

	public int GetServerPingInitialDelay()
	{
		return _serverPingInitialDelay;
	}

	public int GetFortifyFtueParentUnitId()
	{
		return _fortifyFtueParentUnitId;
	}

	public int GetFortifyFtueChildUnitId()
	{
		return _fortifyFtueChildUnitId;
	}

	public int GetFortifyFtueTargetSlotIndex()
	{
		return _fortifyFtueTargetSlotIndex;
	}

	public bool GetConsumeXpMultiplierEnabled()
	{
		return _consumeXpMultiplierEnabled;
	}

	public string GetHelpIssueTypes()
	{
		return _helpIssueTypes;
	}

	public string GetHelpIssueTypesLegal()
	{
		return _helpIssueTypesLegal;
	}

	public int GetNewsFeedReShowDisplayIntervalSeconds()
	{
		return _newsFeedReShowDisplayIntervalSeconds;
	}

	public int GetNewsFeedClientRefreshIntervalSeconds()
	{
		return _newsFeedClientRefreshIntervalSeconds;
	}

	public int GetNewsFeedServerRefreshIntervalSeconds()
	{
		return _newsFeedServerRefreshIntervalSeconds;
	}

	public string GetClientPlaceholderMapNodePrefab()
	{
		return _clientPlaceholderMapNodePrefab;
	}

	public string GetClientNexusMapNodePrefabName()
	{
		return _clientNexusMapNodePrefabName;
	}

	public int GetClientConsoleMaxLength()
	{
		return _clientConsoleMaxLength;
	}

	public int GetNexusEventWarningThreshold()
	{
		return _nexusEventWarningThreshold;
	}
	
	public int GetNexusEventParticipationWarningCutoff()
	{
		return _nexusEventParticipationWarningCutoff;
	}

	/// <summary>
	/// Parses a fresh array on every call, so callers may modify the result.
	/// </summary>
	public int[] GetRemoveFortifyGemCostByRarity()
	{
		// Trim removes only leading and trailing '[' and ']' characters. "[5,5,5,5,15,30]" becomes
		// six pieces from "5" through "30".
		var split = _removeFortifyGemCostByRarity.Trim('[', ']').Split(',');
		// Unlike ConvertStringListToNumbers, int.Parse throws FormatException on any piece that is
		// not an integer, an empty piece included.
		return Array.ConvertAll(split, int.Parse);
	}

	/// <summary>
	/// The first read asks Injector for a Config and stores it; later reads return the stored
	/// object until Reset clears it.
	/// </summary>
	public static Config Instance { get { return _instance ?? (_instance = Injector.Instance.Get<Config>()); } }

	/// <summary>
	/// After this, the next Instance read asks Injector again. Initialize on this object will also
	/// reprocess entries instead of skipping them.
	/// </summary>
	public void Reset()
	{
		_instance = null;
		_initialized = false;
	}

	/// <summary>
	/// Runs the builder once per object. A later call only logs and returns, so its entries and its
	/// debugMode argument are ignored until Reset runs.
	/// </summary>
	public void Initialize(List<Protos.ConfigEntry> configEntries, bool debugMode = false)
	{
		if (_initialized)
		{
			this.Log("Already initialized, skipping config reprocessing.");
			return;
		}

		// The builder is constructed around this instance, so Populate works on this object rather
		// than on the cached Instance.
		var builder = new ConfigBuilder<Config>(this);
		builder.Populate(configEntries);

		// Assigned after Populate, so the argument decides debug mode even if the entries touched
		// this field.
		_debugMode = debugMode;

		// Set last, so if Populate throws the flag stays false and a later call tries again.
		_initialized = true;
	}
	/// <summary>
	/// Per-object once-only flag for Initialize, cleared by Reset.
	/// </summary>
	private bool _initialized = false;
}
