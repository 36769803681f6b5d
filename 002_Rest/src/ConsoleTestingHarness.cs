/*
 * Builds a developer console: Configure registers named text commands, and each command maps to a
 * private handler here or directly to a method on the console or the lifecycle controller.
 * Handlers fall into three groups. Some only read state and write it to the log through ILoggable.
 * Some change client-side state on injected collaborators or on the shared Domain model. The rest
 * send requests through service objects, passing ServiceActions whose callbacks log Completed,
 * Succeeded or Failed. Many of the server-side commands first check the config's debug-mode flag
 * and return after logging that the service is disabled.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Protos;

using ProtoBuf;

using UnityEngine;

public class ConsoleTestingHarness : IConsoleModule, ILoggable
{
	/// <summary>
	/// Every collaborator is supplied through [Inject], and nothing in this class assigns these
	/// fields. Configure and every handler therefore assume injection has finished before they run.
	/// </summary>
	[Inject] private Config _config;
	[Inject] private Client _client;
	[Inject] private ClientLoggerUtil _clientLoggerUtil;
	[Inject] private LocalPrefs _localPrefs;
	[Inject] private LifecycleController _lifecycleController;
	[Inject] private StateController _stateController;
	[Inject] private MemoryManager _memoryManager;
	[Inject] private GameDataLoader _gameDataLoader;
	/// <summary>
	/// Domain is the shared client-side model. The test commands read it and also change it
	/// directly (pack contents, missions, store items, interstitial messages), so those changes are
	/// local unless a later sync overwrites them.
	/// </summary>
	[Inject] private Domain _domain;
	[Inject] private ResourceCache _resourceCache;
	[Inject] private RemoteLogger _remoteLogger;
	[Inject] private IGameServicePlugin _gameServicePlugin;
	[Inject] private NotificationManager _notificationManager;
	[Inject] private IAssetCacheManager _assetCacheManager;
	[Inject] private AssetHelper _assetHelper;
	[Inject] private UnlockFullCodexService _unlockFullCodexService;
	[Inject] private MakeMeRichService _makeMeRichService;
	[Inject] private GrantAllUnitsService _grantAllUnitsService;
	[Inject] private UpdatePlayerFtueStateService _updatePlayerFtueStateService;
	[Inject] private GetReplayService _getReplayService;
	[Inject] private GrantRandomAlliesService _grantRandomAlliesService;
	[Inject] private SubmitHelpRequestService _submitHelpRequestService;
	[Inject] private PingService _pingService;
	[Inject] private UpdateSquadService _updateSquadService;
	[Inject] private FPS _fps;
	/// <summary>
	/// Used only by SynergyInfo and SetPendingPurchase.
	/// </summary>
	[Inject] private PrototypeSynergyService _synergyProxy;
	[Inject] private BuildInfo _buildInfo;
	[Inject] private FTUEManager _ftueManager;
	[Inject] private PurgeRosterService _purgeRosterService;
	[Inject] private SquadMaxLevelUpService _squadMaxLevelUpService;
	[Inject] private PlayerLevelUpService _playerLevelUpService;
	[Inject] private GetKeysCheatService _getKeysCheatService;
	[Inject] private GetVouchersCheatService _getVouchersCheatService;
	[Inject] private LocalizationManager _localizationManager;
	/// <summary>
	/// The injected instance is used by SetOverrideLanguage, while ShowGameExitMessage goes through
	/// the static MessageManager.Instance instead.
	/// </summary>
	[Inject] private MessageManager _messageManager;

	/// <summary>
	/// Must run after injection, because the lifecycle commands below create delegates bound to
	/// _lifecycleController's methods at registration time. Each entry gives the handler, the
	/// command name, a help description and an argument usage string; null is passed where there is
	/// no description or usage.
	/// </summary>
	public void Configure(IConsole console)
	{
		console.RegisterCommand(ConsoleCommand.New<Action<string>>(console.Help, "help", "Display help output", "[command name (optional)]"));
		console.RegisterCommand(ConsoleCommand.New<Action>(console.Clear, "cls", "Clear the console history", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ShowDeviceInfo, "di", "Show device info", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(WhoAmI, "whoami", "Show current player ID", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ShowLevel, "showlevel", "Show current player level", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(console.Hide, "hide", "Hide the console", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(console.Enable, "enable", "Enable console logging output", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(console.Disable, "disable", "Disable console logging output", null));
		// The usage text says a blank argument disables the override; SetOverrideEnvironment and
		// SetOverrideEndpoint below report "None" in that case.
		console.RegisterCommand(ConsoleCommand.New<Action<string>>(SetOverrideEnvironment, "environment", "Set override environment", "[environment name (e.g. CI), blank to disable]"));
		console.RegisterCommand(ConsoleCommand.New<Action<string>>(SetOverrideEndpoint, "endpoint", "Set override endpoint", "[endpoint (e.g. http://host:port/rpc), blank to disable]"));
		console.RegisterCommand(ConsoleCommand.New<Action>(GotoMainScreen, "main", "Transition to main screen", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(TestPackOpeningScreen, "packopen", "Test pack opening screen", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(TestUpdateFtueState, "updateFtue", " Test update ftue state", null));
		// "replay" and "replayas" share the name ReplayBattle. The generic Action type given to
		// ConsoleCommand.New decides whether the one-argument or the two-argument overload is
		// bound.
		console.RegisterCommand(ConsoleCommand.New<Action<string>>(ReplayBattle, "replay", "Replay battle", "[battle ID]"));
		console.RegisterCommand(ConsoleCommand.New<Action<string, string>>(ReplayBattle, "replayas", "Replay battle as player", "[player ID] [battleId]"));
		console.RegisterCommand(ConsoleCommand.New<Action>(ClearAssetCache, "clearassetcache", "Clear asset bundle cache", null));
		console.RegisterCommand(ConsoleCommand.New<Action<string>>(SetDownloadFailureRate, "dlrate", "Set simulated asset download failure rate", "[rate (e.g. 0.1)]"));
		console.RegisterCommand(ConsoleCommand.New<Action<string>>(SetDownloadFailureResult, "dlresult", "Set simulated asset download failure result", "[result (e.g. FAILURE_NETWORK]"));
		console.RegisterCommand(ConsoleCommand.New<Action>(GarbageCollect, "gc", "Collect vm garbage", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(UnloadUnusedResources, "uur", "Unload unused resources", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(TestLowMemoryWarning, "lowmem", "Simulate low memory warning", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ClearGameDataCache, "cleargamedata", "Clear gamedata cache", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ResourceCacheDestroy, "rcdestroy", "Force resource cache to destroy unused assets", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ResourceCacheDebug, "rcdebug", "Toggle resource cache debug mode", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(DebugReportGeneralMemoryUsage, "dumpmem", "Dump memory usage", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(DebugReportCacheMemoryUsage, "dumpcache", "Dump resource cache usage", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ClearPrefs, "cp", "Clear prefs", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(FpsToggle, "fps", "Toggle FPS display", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(MemoryToggle, "processmem", "Toggle Memory display", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(profileIF, "if", "Increase profile Font Size", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(profileDF, "df", "Decrease profile Font Size", null));
		console.RegisterCommand(ConsoleCommand.New<Action<string>>(profileBumpFrameRateThreshold, "bumpfrt", "Change Frame Rate Threshold", "[Threshold]"));
		console.RegisterCommand(ConsoleCommand.New<Action>(MakeMeRich, "cream", "Grant gems and gold", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(GiveMeUnits, "juice", "Grant all units", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(GrantRandomAllies, "socialize", "Grant random allies", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ResetPlayer, "reset", "Soft reset player", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(HardResetPlayer, "hardreset", "Hard reset player", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ToggleEarlyFeatureAccess, "efa", "Toggle early access", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ResetPurchaseCounter, "resetpurchasecounter", "Reset purchase counter", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(FlushSwrveCache, "flushswrve", "Flush SWRVE cache", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(UnlockFullCodex, "unlockcodex", "Unlock full codex", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(PurgeRoster, "purge", "Purge all nonactive runes/units", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(SquadMax, "squadmax", "Max XP and consume level on active squad", null));
		// Both arguments arrive as strings; PlayerLevelUp validates and parses them itself.
		console.RegisterCommand(ConsoleCommand.New<Action<string, string>>(PlayerLevelUp, "playerlevel", "Sets the player's level to the specified level", "[level] [on_next_xp (bool: true if next XP will level up to specified level, false to set XP to exactly the specified level]"));
		console.RegisterCommand(ConsoleCommand.New<Action>(SynergyInfo, "synergy", "Log synergy info", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(SetPendingPurchase, "setpendingpurchase", "Set synergy pending purchase flag on", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(SubmitHelp, "submithelp", "Submit test help request", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(Ping, "ping", "Send ping request", null));
		console.RegisterCommand(ConsoleCommand.New<Action<string, string>>(GetKeys, "keys", "Get keys for player", "[keyId] [numKeys]"));
		console.RegisterCommand(ConsoleCommand.New<Action<string, string>>(GetVouchers, "vouchers", "Get vouchers for player", "[voucherId] [numVouchers]"));
		console.RegisterCommand(ConsoleCommand.New<Action>(PostWall, "postwall", "Test post to facebook wall", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(SendLog, "sendlog", "Send debug log to server", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(PrintProfile, "printprofile", "Log profile output", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ResetProfile, "resetprofile", "Reset profiling data", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(UploadProfile, "uploadprofile", "Send profile data to server", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(QueueNotification, "qnote", "Queue test local note", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ShowNativeLeaderboard, "gslb", "Show native leaderboard", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ShowNativeAchievements, "gsac", "Show native achievements", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ResetNativeAchievements, "gsacreset", "Reset native achievements", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ShowTestMission, "missiontest", "Show test mission", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(LogMissions, "missiondump", "Log mission data", null));
		// These five commands call the lifecycle controller with no wrapper, so no logging or
		// debug-mode check is added here.
		console.RegisterCommand(ConsoleCommand.New<Action>(_lifecycleController.BroadcastReset, "lcreset", "Broadcast lifecycle reset", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(_lifecycleController.Exit, "exit", "Terminate game process", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(_lifecycleController.Reboot, "reboot", "Reboot game", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(_lifecycleController.SoftReboot, "softreboot", "Soft reboot game", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(_lifecycleController.SafeRestart, "saferestart", "Safe restart", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(RevealAllPacks, "revealallpacks", "Reveal all packs (display new! flag)", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(GiveTutorialUnits, "granttutorialunits", "Grant tutorial units", null));
		// These FTUE controls are registered with null description and usage, so help has no text
		// to show for them.
		console.RegisterCommand(ConsoleCommand.New<Action>(ShowFtueStep, "showftuestep", null, null));
		console.RegisterCommand(ConsoleCommand.New<Action>(HideFtueStep, "hideftuestep", null, null));
		console.RegisterCommand(ConsoleCommand.New<Action>(EnableAutoFtue, "enableautoftue", null, null));
		console.RegisterCommand(ConsoleCommand.New<Action>(DisableAutoFtue, "disableautoftue", null, null));
		console.RegisterCommand(ConsoleCommand.New<Action<string>>(SetAutoFtueTargetStep, "setautoftuetargetstep", null, null));
		console.RegisterCommand(ConsoleCommand.New<Action<string>>(PauseAutoFtueOnViewType, "pauseautoftueonview", null, null));
		console.RegisterCommand(ConsoleCommand.New<Action>(ShowGameExitMessage, "exitmessage", null, null));

		console.RegisterCommand(ConsoleCommand.New<Action>(ExpireInterstitial, "expireinterstitial", "Induce random interstitial message to become expired", null));
		console.RegisterCommand(ConsoleCommand.New<Action>(AddNexusLinkInterstitials, "addnexuslinkinterstitials", "Add mock interstitial messages for testing nexus links", null));

		console.RegisterCommand(ConsoleCommand.New<Action<string>>(SetOverrideLanguage, "setoverridelanguage", "Sets an override language", null));
	}

	private void ShowGameExitMessage()
	{
		MessageManager.Instance.ShowClientExitMessage();
	}

	private void ShowFtueStep()
	{
		_ftueManager.FtueStepVisible = true;
	}

	private void HideFtueStep()
	{
		_ftueManager.FtueStepVisible = false;
	}

	private void SetAutoFtueTargetStep(string targetStep)
	{
		// float.Parse throws on null or non-numeric input, and that input is not checked first.
		// Its result is culture-sensitive, so "2.5" parses as 2.5 only where '.' is the decimal
		// separator.
		_ftueManager.AutoFTUETargetStep = float.Parse(targetStep);
	}

	private void PauseAutoFtueOnViewType(string viewType)
	{
		_ftueManager.PauseAutoFTUEOnViewType = viewType;
	}

	private void EnableAutoFtue()
	{
		// The flag is set before SetNextAutoFTUEStepTime is called, so the schedule is computed
		// with auto mode already on.
		_ftueManager.AutoFTUEModeEnabled = true;
		_ftueManager.SetNextAutoFTUEStepTime();
	}

	private void DisableAutoFtue()
	{
		// Turns the flag off and clears the pending step time, so no already-scheduled automatic
		// step is left behind.
		_ftueManager.AutoFTUEModeEnabled = false;
		_ftueManager.ClearNextAutoFTUEStepTime();
	}

	private void DebugReportCacheMemoryUsage()
	{
		_resourceCache.DebugDumpCacheContents();
	}

	/// <summary>
	/// Logs the name and runtime memory size in bytes of every loaded Texture, Mesh, AudioClip,
	/// Animation and Material. The per-type loops differ only in the cast and the label.
	/// </summary>
	private void DebugReportGeneralMemoryUsage()
	{
		// FindObjectsOfTypeAll also returns objects that are not in the active scene, such as
		// loaded assets, so the dump covers more than what is visible on screen.
		UnityEngine.Object[] textures = Resources.FindObjectsOfTypeAll(typeof(Texture));

		foreach(UnityEngine.Object obj in textures)
		{
			Texture t = (Texture)obj;
			this.Log("Texture object " + t.name + " using: " + Profiler.GetRuntimeMemorySize(t) + "Bytes");
		}

		UnityEngine.Object[] meshes = Resources.FindObjectsOfTypeAll(typeof(Mesh));
	
		foreach(UnityEngine.Object obj in meshes)
		{
			Mesh m = (Mesh)obj;
			this.Log("Mesh object " + m.name + " using: " + Profiler.GetRuntimeMemorySize(m) + "Bytes");
		}
	
		UnityEngine.Object[] audioClips = Resources.FindObjectsOfTypeAll(typeof(AudioClip));
	
		foreach(UnityEngine.Object obj in audioClips)
		{
			AudioClip m = (AudioClip)obj;
			this.Log("AudioClip object " + m.name + " using: " + Profiler.GetRuntimeMemorySize(m) + "Bytes");
		}

		UnityEngine.Object[] anims = Resources.FindObjectsOfTypeAll(typeof(Animation));

		foreach(UnityEngine.Object obj in anims)
		{
			Animation m = (Animation)obj;
			this.Log("Animation object " + m.name + " using: " + Profiler.GetRuntimeMemorySize(m) + "Bytes");
		}

		UnityEngine.Object[] mats = Resources.FindObjectsOfTypeAll(typeof(Material));

		foreach(UnityEngine.Object obj in mats)
		{
			Material m = (Material)obj;
			this.Log("Material object " + m.name + " using: " + Profiler.GetRuntimeMemorySize(m) + "Bytes");
		}
	}

	private void ResourceCacheDebug()
	{
		// Reads the current debug state and writes back its negation, so each call flips it.
		_resourceCache.SetDebugEnabled(!_resourceCache.IsDebugEnabled());
	}

	private void ResourceCacheDestroy()
	{
		// After destroying, the log reports the cache's own estimate of what remains, not a
		// measured figure.
		_resourceCache.DestroyUnused(1, 0);
		this.Log("Destroy complete. Estimated " + _resourceCache.GetMemoryUsageBytes() + " bytes in cache");
	}

	/// <summary>
	/// Appends six fake units to the domain's pack contents, with definition IDs 1 through 6 and
	/// identical stat values, and then opens the pack-opening screen. The list is not cleared
	/// first, so running the command twice queues twelve units.
	/// </summary>
	private void TestPackOpeningScreen()
	{
		for (int i = 1; i <= 6; i++)
		{
			UnitDO unit = new UnitDO();
			unit.Xp = 110;
			unit.Health = 125;
			unit.Level = 69;
			unit.Power = 666;
			unit.UnitDefinitionId = i;
			_domain.PackContents.Units.Add(unit);
		}

		// Entering the state comes after the units are added, so the screen sees all six when it
		// reads PackContents.
		_stateController.EnterState<PackOpeningScreenState>();
	}

	private int GetRandomUnitPosition()
	{
		return UnityEngine.Random.Range(0, _domain.Roster.NumberOfUnits-1);
	}

	/// <summary>
	/// Logs the current squad as a 3-row by 2-column grid, one log line per row.
	/// </summary>
	private void PrintSquad()
	{
		int rows = 3;
		int cols = 2;

		for (int row = 0; row < rows; row++)
		{
			StringBuilder rowOut = new StringBuilder();

			for (int col = 0; col < cols; col++)
			{
				// The row number is concatenated into the format string itself, so every cell is
				// prefixed with its row. For row 1 the line reads "1 <unit at col 0 padded to 25>
				// 1 <unit at col 1 padded to 25>". GetUnitAtLocation takes the column first.
				rowOut.AppendFormat(row + " {0,-25}", _domain.Squads.CurrentSquad.GetUnitAtLocation(col, row));
			}

			this.Log(rowOut.ToString());
		}
	}

	/// <summary>
	/// Dumps device, GPU and CPU properties from SystemInfo, plus whether each listed
	/// RenderTextureFormat is supported. The output is split across two log calls.
	/// </summary>
	private void ShowDeviceInfo()
	{
		this.Log(
		       "deviceName:" + SystemInfo.deviceName + 

		       ", deviceModel:" + SystemInfo.deviceModel +

		       ", OS:" + SystemInfo.operatingSystem +
		       
		       ", graphicsDeviceID:" + SystemInfo.graphicsDeviceID+

		       ", graphicsDeviceName:" + SystemInfo.graphicsDeviceName+

		       ", graphicsDeviceVendor:" + SystemInfo.graphicsDeviceVendor+

		       ", graphicsDeviceVendorID:" + SystemInfo.graphicsDeviceVendorID+

		       ", graphicsDeviceVersion:" + SystemInfo.graphicsDeviceVersion+

		       ", graphicsMemorySize:" + SystemInfo.graphicsMemorySize+

		       ", graphicsPixelFillrate:" + SystemInfo.graphicsPixelFillrate+

		       ", graphicsShaderLevel:" + SystemInfo.graphicsShaderLevel+

		       ", processorCount:" + SystemInfo.processorCount+

		       ", processorType:" + SystemInfo.processorType+
		       
		       ", supports3DTextures:" + SystemInfo.supports3DTextures+

		       ", supportsComputeShaders:" + SystemInfo.supportsComputeShaders+

		       ", supportsImageEffects:" + SystemInfo.supportsImageEffects+

		       ", supportsInstancing:" + SystemInfo.supportsInstancing+

		       ", supportsRenderTextures:" + SystemInfo.supportsRenderTextures+

		       ", supportedRenderTargetCount:" + SystemInfo.supportedRenderTargetCount+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.ARGB1555):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB1555)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.ARGB32):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB32)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.ARGB4444):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB4444)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.ARGBFloat):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGBFloat)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.ARGBHalf):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGBHalf)
		       );
		
		this.Log(", SupportsRenderTextureFormat(RenderTextureFormat.ARGBInt):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGBInt)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.Default):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.Default)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.DefaultHDR):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.DefaultHDR)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.Depth):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.Depth)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.R8):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.R8)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.RFloat):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RFloat)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.RGB565):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGB565)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.RGFloat):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGFloat)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.RGHalf):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGHalf)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.RGInt):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGInt)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.RHalf):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RHalf)+

		       ", SupportsRenderTextureFormat(RenderTextureFormat.RInt):" + SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RInt)+

		       ", supportsVertexPrograms:" + SystemInfo.supportsVertexPrograms+

		       ", supportsShadows:" + SystemInfo.supportsShadows+

		       ", systemMemorySize:" + SystemInfo.systemMemorySize+

		       ", supportsAccelerometer:" + SystemInfo.supportsAccelerometer+

		       ", supportsGyroscope:" + SystemInfo.supportsGyroscope);
		       
	}

	private void GotoMainScreen()
	{
		_stateController.EnterState<MainScreenState>();
	}

	private void WhoAmI()
	{
		this.Log(_domain.Player.Id);
	}

	private void ResetPlayer()
	{
		this.Log("Resetting player.");
		// A soft reset (HardReset = false). Unlike HardResetPlayer, it is not gated by debug mode,
		// and only failures are logged.
		Services.ResetPlayer(new ServiceActions {
			Failed = error => this.Log("Failed " + error)
			}, new PlayerRequest () { HardReset = false });
	}

	private void HardResetPlayer()
	{
		// When debug mode is off, the command logs that it is disabled and returns before any
		// request is sent. The other gated commands below use the same check.
		if (!_config.GetDebugModeEnabled())
		{
			this.Log("HardResetPlayer: This service is currently disabled.");
			return;
		}

		this.Log("Hard Resetting player.");
		Services.ResetPlayer(new ServiceActions {
			Failed = error => this.Log("Failed " + error)
			}, new PlayerRequest () { HardReset = true });
	}

	private void ToggleEarlyFeatureAccess()
	{
		this.Log("Toggling early feature access.");
		// Requests the opposite of the player's current EarlyFeatureAccess flag, so each run flips
		// it. The local Domain value is not changed here.
		Services.SetEarlyFeatureAccess(new ServiceActions {
			Failed = error => this.Log("Failed " + error)
			}, new SetEarlyFeatureAccessRequest () { EarlyFeatureAccess = (_domain.Player.EarlyFeatureAccess ? false : true) });
	}

	private void ResetPurchaseCounter()
	{
		if (!_config.GetDebugModeEnabled())
		{
			this.Log("ResetPurchaseCounter: This service is currently disabled.");
			return;
		}

		this.Log("Resetting player purchase counter.");
		Services.ResetPurchaseCounter(new ServiceActions {
			Failed = error => this.Log("Failed " + error)
			}, new ResetPurchaseCounterRequest ());
	}

	private void FlushSwrveCache()
	{
		if (!_config.GetDebugModeEnabled())
		{
			this.Log("FlushSwrveCache: This service is currently disabled.");
			return;
		}

		this.Log("Flushing Swrve cache.");
		Services.FlushSwrveCache(new ServiceActions {
			Failed = error => this.Log("Failed " + error)
			}, new FlushSwrveCacheRequest ());
	}

	private void UnlockFullCodex()
	{
		if (!_config.GetDebugModeEnabled())
		{
			this.Log("UnlockFullCodex: This service is currently disabled.");
			return;
		}

		this.Log("Unlocking full codex library.");

		_unlockFullCodexService.Call(new ServiceActions {
			Failed = error => this.Log("Failed " + error)
			}, new UnlockFullCodexRequest ());
	}

	private void PurgeRoster()
	{
		if (!_config.GetDebugModeEnabled())
		{
			this.Log("PurgeRoster: This service is currently disabled.");
			return;
		}

		_purgeRosterService.Call(new ServiceActions {
			Failed = error => this.Log("Failed " + error)
			}, new PurgeRosterRequest ());
	}

	private void SquadMax()
	{
		if (!_config.GetDebugModeEnabled())
		{
			this.Log("SquadMax: This service is currently disabled.");
			return;
		}

		// Targets only the squad currently selected in the domain, identified by
		// CurrentSquadIndex.
		_squadMaxLevelUpService.Call(new ServiceActions {
			Failed = error => this.Log("Failed " + error)
			}, new SquadMaxLevelUpRequest(){ SquadIndex = _domain.Squads.CurrentSquadIndex });
	}

	/// <summary>
	/// Checks the arguments in order: debug mode, then presence, integer parse and positivity of
	/// level, then the optional boolean. Each failure logs and returns before any request is sent.
	/// For example, "playerlevel 10 true" sends Level 10 with LevelUpNextXp true, "playerlevel 10"
	/// sends LevelUpNextXp false, and "playerlevel 0" or "playerlevel x" sends nothing.
	/// </summary>
	private void PlayerLevelUp(string level, string onNextXp = null)
	{
		if (!_config.GetDebugModeEnabled())
		{
			this.Log("PlayerLevelUp: This service is currently disabled.");
			return;
		}

		if (string.IsNullOrEmpty(level))
		{
			this.LogError("PlayerLevelUp: Missing required argument [level]");
			return;
		}

		int levelNum;

		if (!int.TryParse(level, out levelNum))
		{
			this.LogError("PlayerLevelUp: levelNum was not a number.");
			return;
		}

		if (levelNum <= 0)
		{
			this.LogError("PlayerLevelUp: Cannot set the level to a non-positive number.");
			return;
		}

		bool isExactXp;

		// A missing second argument is allowed and treated as false. A present but non-boolean
		// value such as "yes" stops the command, because bool.TryParse accepts only "true" or
		// "false" in any letter case.
		if (string.IsNullOrEmpty(onNextXp))
		{
			this.Log("PlayerLevelUp: on_next_xp not provided. Assuming false.");
			isExactXp = false;
		}
		else if (!bool.TryParse(onNextXp, out isExactXp))
		{
			this.LogError("PlayerLevelUp: onNextXp was not a boolean.");
			return;
		}

		// The parsed boolean, held in isExactXp, is sent as LevelUpNextXp.
		_playerLevelUpService.Call(new ServiceActions {
			Failed = error => this.Log("Failed " + error)
			}, new PlayerLevelUpRequest()
		{
			Level = levelNum,
			LevelUpNextXp = isExactXp
		});
	}

	private void ClearAssetCache()
	{
		_assetCacheManager.ClearCache();
	}

	/// <summary>
	/// An empty argument sets the rate to 0. An unparsable one also leaves it at 0 and logs a
	/// warning, so a bad value still applies a rate rather than keeping the previous one.
	/// </summary>
	private void SetDownloadFailureRate(string value)
	{
		float rate = 0f;

		if (!string.IsNullOrEmpty(value))
		{
			try { rate = Convert.ToSingle(value); }
			catch (Exception e) { this.LogWarning("Invalid simulated download failure rate, defaulting to "+rate+": " + e); }
		}

		_assetHelper.SetAssetDownloadSimulatedFailureRate(rate);
	}

	private void SetDownloadFailureResult(string value)
	{
		// FAILURE_GENERAL is passed to EnumUtil.Parse as the default result.
		var result = EnumUtil.Parse<AssetDownloadResult>(value, AssetDownloadResult.FAILURE_GENERAL);
		_assetHelper.SetAssetDownloadSimulatedFailureResult(result);
	}

	private void UnloadUnusedResources()
	{
		Resources.UnloadUnusedAssets();
	}

	private void GarbageCollect()
	{
		this.Log("GC.Collect()");
		GC.Collect();
	}

	private void MakeMeRich()
	{
		if (!_config.GetDebugModeEnabled())
		{
			this.Log("MakeMeRich: This service is currently disabled.");
			return;
		}

		// Sends no request object, only the callbacks; all three outcomes are logged.
		_makeMeRichService.Call(new ServiceActions {
			Completed = () => this.Log("Complete"),
			Succeeded = () => this.Log("Succeeded"),
			Failed = error => this.Log("Failed " + error)
			});
	}

	private void GiveMeUnits()
	{
		if (!_config.GetDebugModeEnabled())
		{
			this.Log("GiveMeUnits: This service is currently disabled.");
			return;
		}

		// A GetRosterRequest is sent as the request body. Per the success message, screens already
		// open do not show the new units until they are left.
		_grantAllUnitsService.Call(new ServiceActions {
			Completed = () => this.Log("Complete"),
			Succeeded = () => this.Log("Success, leave the current screen to see updated units."),
			Failed = error => this.Log("Failed " + error)
			}, new GetRosterRequest());
	}

	private void TestLowMemoryWarning()
	{
		// Calls the same low-memory handler the memory manager exposes, passing "console" as the
		// source label.
		_memoryManager.DidReceiveMemoryWarning("console");
	}

	private void TestUpdateFtueState()
	{
		// Sends a fixed FTUE state value with FtueComplete set to true. It is not gated by debug
		// mode.
		_updatePlayerFtueStateService.Call(new ServiceActions {
			Completed = () => this.Log("Complete"),
			Succeeded = () => this.Log("Succeeded"),
			Failed = error => this.Log("Failed " + error)
			}, new UpdateFtueStateRequest(){ FtueState = 123, FtueComplete = true });
	}

	private void ClearGameDataCache()
	{
		_gameDataLoader.ClearGameDataCache();
	}

	private void ReplayBattle(string battleId)
	{
		// The comparison lowercases the argument first, so "LAST" and "Last" also match. The
		// argument must be non-null for ToLower to succeed.
		if (battleId.ToLower().Equals("last"))
		{
			battleId = string.Empty; // Server replays the last match when battle ID is empty
		}

		// Succeeded is an empty callback, so a successful replay logs only "Complete". Any visible
		// result comes from the replay service itself.
		_getReplayService.Call(new ServiceActions {
			Completed = () => this.Log("Complete"),
			Succeeded = () => {},
			Failed = error => this.Log("Failed " + error)
			},
			new BattleReplayRequest() {BattleId = battleId});
	}

	/// <summary>
	/// Passes both IDs through unchanged; the "last" shortcut of the one-argument overload is not
	/// applied here.
	/// </summary>
	private void ReplayBattle(string playerId, string battleId)
	{
		_getReplayService.Call(new ServiceActions {
			Completed = () => this.Log("Complete"),
			Succeeded = () => {},
			Failed = error => this.Log("Failed " + error)
			},
			new BattleReplayRequest() {BattleId = battleId, PlayerId = playerId});
	}

	private void ShowLevel()
	{
		this.Log("Player Level is: " + _domain.Player.Level);
	}

	private void SynergyInfo()
	{
		// The user ID prefers the value stored on the domain player and falls back to the proxy's
		// ID when that value is null or empty.
		this.Log(
			"Nimble: v" + NimbleBridge_Base.GetReleaseVersion() + "\n" +
			"Product Sell ID: " + _synergyProxy.GetSellID() + "\n" +
			"User Synergy ID: " + (string.IsNullOrEmpty(_domain.Player.SynergyId) ? _synergyProxy.GetSynergyID() : _domain.Player.SynergyId) + "\n" +
			"Publisher Device ID: " + _synergyProxy.GetEADeviceID() + "\n");
	}

	private void SetPendingPurchase()
	{
		_synergyProxy.SetPurchaseActionPending(true);
	}

	private void GrantRandomAllies()
	{
		if(!_config.GetDebugModeEnabled())
		{
			this.Log("GrantRandomAllies: This service is currently disabled.");
			return;
		}

		_grantRandomAlliesService.Call(new ServiceActions {
			Completed = () => this.Log("Complete"),
			Succeeded = () => this.Log("Succeeded"),
			Failed = error => this.Log("Failed " + error)
			});
	}
	
	private void SubmitHelp()
	{
		_submitHelpRequestService.Call(new ServiceActions {
			Completed = () => this.Log("Complete"),
			Succeeded = () => this.Log("Succeeded"),
			Failed = error => this.Log("Failed " + error)
			},
			new HelpRequest { 
				Description = "Please help me, I'm lost.",
				Email = "tester@example.com"
				});
	}

	private void Ping()
	{
		// UpdateFtueState, SendStartupTimestamp and ErrorHandlerEnabled are each given false on
		// the actions object before the call, so this ping is sent without those request
		// behaviours.
		_pingService.Call(new ServiceActions {
			Completed = () => this.Log("Complete"),
			Succeeded = () => this.Log("Succeeded"),
			Failed = error => this.Log("Failed " + error)
			}.UpdateFtueState(false).SendStartupTimestamp(false).ErrorHandlerEnabled(false),
			new PingRequest());
	}

	private void GetKeys(string keyId, string numKeys)
	{
		// Convert.ToInt32 turns a null argument into 0 and throws FormatException on non-numeric
		// text, in which case no request is sent. It is not gated by debug mode.
		_getKeysCheatService.Call(new ServiceActions {
			Completed = () => this.Log("Complete"),
			Succeeded = () => this.Log("Succeeded"),
			Failed = error => this.Log("Failed " + error)
			}, new GetKeysCheatRequest { KeyId = Convert.ToInt32(keyId), NumKeys = Convert.ToInt32(numKeys) });
	}

	private void GetVouchers(string voucherId, string numVouchers)
	{
		// Same parsing as GetKeys: a null argument becomes 0, and non-numeric text throws before
		// the call.
		_getVouchersCheatService.Call(new ServiceActions {
			Completed = () => this.Log("Complete"),
			Succeeded = () => this.Log("Succeeded"),
			Failed = error => this.Log("Failed " + error)
			}, new GetVouchersCheatRequest { VoucherId = Convert.ToInt32(voucherId), NumVouchers = Convert.ToInt32(numVouchers) });
	}

	private void PostWall()
	{
	}

	private void SendLog()
	{
		// Builds the metadata first and passes it to the upload in the same call.
		_clientLoggerUtil.SendLogToServer(_clientLoggerUtil.GenerateMetadata());
	}

	private void PrintProfile()
	{
		this.Log(Profile.GetResults().ToString());
	}

	private void UploadProfile()
	{
		_remoteLogger.SendProfileToServer();
	}

	private void ResetProfile()
	{
		Profile.Reset();
	}

	private void FpsToggle() // Toggle FPS
	{
		_fps.Toggle();
	}

	/// <summary>
	/// Despite the command name, this toggles the _buildInfo display.
	/// </summary>
	private void MemoryToggle() // Toggle Memory
	{
		_buildInfo.Toggle();
	}

	/// <summary>
	/// Font size is changed on both overlays together, the FPS counter and the build info, so they
	/// stay the same size.
	/// </summary>
	private void profileIF()
	{
		_fps.BigFont();
		_buildInfo.BigFont();
	}

	private void profileDF()
	{
		_fps.SmallFont();
		_buildInfo.SmallFont();
	}

	/// <summary>
	/// Defaults to 30 when the argument is empty. An unparsable argument also leaves 30 in place,
	/// which is the value named in the warning, and the threshold is applied either way.
	/// </summary>
	private void profileBumpFrameRateThreshold(string value = null)
	{
		int threshold = 30;
		
		if (!string.IsNullOrEmpty(value))
		{
			try { threshold = Convert.ToInt32(value); }
			catch (Exception e) { this.LogWarning("Invalid ThresholdRate " + threshold + ": " + e); }
		}
		
		_fps.changeFrameRateThreshold(threshold);
	}

	private void ClearPrefs()
	{
		// Wipes every key held by the local prefs store, not just debug keys.
		_localPrefs.DeleteAll();
		this.Log("All player preferences cleared");
	}

	private void QueueNotification()
	{
		_notificationManager.MarkDebugNotification();
	}

	private void ShowNativeLeaderboard()
	{
		// Always opens the Trophies leaderboard; there is no argument to pick another.
		_gameServicePlugin.ShowLeaderboard(LeaderboardType.Trophies);
	}

	private void ShowNativeAchievements()
	{
		_gameServicePlugin.ShowAchievements();
	}

	private void ResetNativeAchievements()
	{
		_gameServicePlugin.ResetAchievementProgress();
	}

	private void LogMissions()
	{
		_domain.MissionStatus.LogMissions();
	}

	/// <summary>
	/// Makes missions "a1" and "a2" appear complete. A missing mission is created with progress
	/// equal to completion (1 of 1) and added. An existing one has its progress raised to its
	/// completion quantity, with the jump recorded in LastProgressDelta. For example, progress 2 of
	/// 5 gives a delta of 3 and progress 5.
	/// </summary>
	private void ShowTestMission()
	{
		var mission = _domain.MissionStatus.GetMissionByID("a1");

		//this is first time
		if(mission == null)
		{
			mission = new MissionDO();
			mission.ProgressQuantity = 1;
			mission.CompletionQuantity = 1;
			mission.SetCurrencyReward(CurrencyEnum.Gems, 42);
			mission.Id = "a1";
			// "a1" gets int.MaxValue and "a2" gets int.MaxValue - 1, so the two test missions sort
			// after normal missions and in a fixed order relative to each other.
			mission.MissionOrder = int.MaxValue;
			mission.Order = 1;
			mission.PlatformAchievementId = "com.example.dragonage.inc.a1";

			_domain.MissionStatus.AddMission(mission);
		}
		//didn't complete, needs repeat
		else
		{
			//update the achievement id if needed
			mission.PlatformAchievementId = "com.example.dragonage.inc.a1";
			// The delta is computed before progress is overwritten. Reversing these two lines
			// would always record 0.
			mission.LastProgressDelta = mission.CompletionQuantity - mission.ProgressQuantity;
			mission.ProgressQuantity = mission.CompletionQuantity;
		}

		//second mission
		var mission2 = _domain.MissionStatus.GetMissionByID("a2");
		if(mission2 == null)
		{
			mission2 = new MissionDO();
			mission2.ProgressQuantity = 1;
			mission2.CompletionQuantity = 1;
			mission2.SetCurrencyReward(CurrencyEnum.Gems, 11);
			// SetCurrencyReward is called twice with different currencies, so "a2" carries both a
			// gem and a gold reward.
			mission2.SetCurrencyReward(CurrencyEnum.Gold, 420);
			mission2.Id = "a2";
			mission2.MissionOrder = int.MaxValue-1;
			mission2.Order = 1;

			_domain.MissionStatus.AddMission(mission2);
		}
		else
		{
			mission2.LastProgressDelta = mission2.CompletionQuantity - mission2.ProgressQuantity;
			mission2.ProgressQuantity = mission2.CompletionQuantity;
		}

		this.Log("done!");
	}

	private void RevealAllPacks()
	{
		this.LogWarning("RevealAllPacks running on " + _domain.Store.StoreItems.Values.Count + " packs");

		foreach(var storeItem in _domain.Store.StoreItems.Values)
		{
			// Every store item gets the same timestamp, the server-adjusted current time.
			storeItem.RevealedToUser = _domain.DeviceInfo.ServerAdjustedCurrentTime;
		}
	}

	private void ExpireInterstitial()
	{
		// Makes up to 50 random picks. The first message whose ExpireTime is still ahead of the
		// server-adjusted time gets a start and expiry far in the past and the loop stops. If no
		// pick qualifies, nothing changes.
		int tries = 50;
		while(tries-- > 0)
		{
			this.LogWarning("ExpireInterstitial looking through " + _domain.InterstitialMessages.InterstitialMessages.Count + " messages");

			int testIndex = UnityEngine.Random.Range(0, _domain.InterstitialMessages.InterstitialMessages.Count-1);
			if (_domain.DeviceInfo.ServerAdjustedCurrentTime < _domain.InterstitialMessages.InterstitialMessages[testIndex].ExpireTime)
			{
				this.LogWarning("Interstitial index " + testIndex + " is now expired");
				// Setting StartTime 1 and ExpireTime 2 leaves an ordered window that ended long
				// before any real current time.
				_domain.InterstitialMessages.InterstitialMessages[testIndex].StartTime = 1;
				_domain.InterstitialMessages.InterstitialMessages[testIndex].ExpireTime = 2;
				break;
			}
		}
	}

	private void AddNexusLinkInterstitials()
	{
		// Existing messages are discarded first, so afterwards only the four mock messages are
		// present.
		_domain.InterstitialMessages.InterstitialMessages.Clear();
		AddMockNexusInterstitial(true, InterstitialLink.NEXUS_EVENT, "Nexus Event Test");
		AddMockNexusInterstitial(false, InterstitialLink.NEXUS_EVENT, "Nexus Event Test");
		AddMockNexusInterstitial(true, InterstitialLink.PVE_HUB, "PVE Hub Test");
		AddMockNexusInterstitial(false, InterstitialLink.PVE_HUB, "PVE Hub Test");
	}

	/// <summary>
	/// System.Enum.Parse is case-sensitive. It throws ArgumentException for an unknown name and
	/// ArgumentNullException for a missing argument, and in both cases no language is loaded.
	/// </summary>
	private void SetOverrideLanguage(string languageName)
	{
		LanguageType language = (LanguageType)System.Enum.Parse(typeof (LanguageType), languageName);
		_localizationManager.LoadLanguage(language, false);
		this.Log("Language changed to " + language);
		// The popup is shown after the language load, so its text comes from whatever localization
		// is active by then.
		_messageManager.ShowMessage("Language Changed", "Some changes won't take effect until you restart the app");
	}

	/// <summary>
	/// Builds one mock pack-promo message and appends it to the domain's interstitial list. Its
	/// visibility window runs from 10000 units of server-adjusted time before now to 10000 after,
	/// and most text and pack fields are left empty.
	/// </summary>
	private void AddMockNexusInterstitial(bool featured, InterstitialLink linkType, string title)
	{
		var mock = new InterstitialMessageDO
		{
			Id = "NexusLinkTest_" + UnityEngine.Random.Range(Int32.MinValue, Int32.MaxValue),
			Link = linkType,
			URLLink = string.Empty,
			MessageKey = title,
			TitleKey = title,
			SubtitleKey = title,
			MaxViewCount = 1000000,
			ExpireTime = _domain.DeviceInfo.ServerAdjustedCurrentTime + 10000,
			SummaryKey = title,
			SummaryThumb = "tex.Test_Interstitial",
			LoadingScreenTextKey = string.Empty,
			LoadingScreenSubtextKey = string.Empty,
			LoadingScreenWeight = 1,
			PackID = string.Empty,
			BulkPackID = string.Empty,
			StartTime = _domain.DeviceInfo.ServerAdjustedCurrentTime - 10000,
			MessageType = string.Empty,
			Featured = featured,
			HeaderKey = string.Empty,
			SingleDealKey = string.Empty,
			BulkDealKey = string.Empty,
			AnnouncementFooterText = string.Empty,
			AnnouncementButtonText = string.Empty,
			HiddenUntil = 0L,
			HiddenAfter = 0L
		};
		mock.AddInterstitialType(InterstitialMessageDO.InterstitialTypesEnum.PACK_PROMO);
		mock.TextureKeys.Add("tex.Test_Interstitial");

		// Only NEXUS_EVENT links get an event parameter. The first active event's Id is used, and
		// if no event is active the message is added without the parameter.
		if (linkType == InterstitialLink.NEXUS_EVENT)
		{
			var nme = _domain.NexusMapEventCollection.FindActiveNexusMapEvents();
			var iter = nme.GetEnumerator();
			if (iter.MoveNext())
			{
				var firstEvent = iter.Current;
				mock.Params.Add(InterstitialParamKey.NEXUS_EVENT_ID, firstEvent.Id);
			}
		}

		_domain.InterstitialMessages.InterstitialMessages.Add(mock);
	}


	private void GiveTutorialUnits()
	{
		UnitUtil.GiveTutorialUnits();
	}

	private void SetOverrideEnvironment(string environmentName = null)
	{
		// GameEnvironment.WILDCARD is given to EnumUtil.Parse as the default, so a blank argument
		// goes along with turning the override off.
		var environment = EnumUtil.Parse<GameEnvironment>(environmentName, GameEnvironment.WILDCARD);
		_client.SetOverrideEnvironment(environment);
		// The log shows the name only when the parsed value is ordered after WILDCARD in the enum;
		// anything else is reported as "None".
		this.Log("Override environment set to: " + (environment > GameEnvironment.WILDCARD ? environment.ToString() : "None"));
	}

	private void SetOverrideEndpoint(string endpoint = null)
	{
		// The argument is passed unchanged, including null or empty, and the client decides what
		// an empty endpoint means. The log shows "None" for an empty one.
		_client.SetOverrideEndpoint(endpoint);
		this.Log("Override endpoint set to: " + (!string.IsNullOrEmpty(endpoint) ? endpoint : "None"));
	}
}
