using NimbleJect;

/// <summary>
/// System module. Contains all bindings specific to Client/System.
/// </summary>
public class SystemModule : NimbleJect.Module
{
	/// <summary>
	/// Configure all bindings in this module.
	/// </summary>
	protected override void Configure()
	{
		// Lifecycle
		Bind<LifecycleController>();

		// Time Info
		Bind<TimeInfo>();

		// Client
		Bind<Client>();

		// Config
		Bind<Config>();

		// Console
		Bind<IConsole>().To<Console>();
		// The console module bound here is the testing harness.
		Bind<IConsoleModule>().To<ConsoleTestingHarness>();

		// Build Info
		Bind<BuildInfo>();

		// Boot Menu
		Bind<BootMenu>();
		// Both the boot menu and its UI are bound so they can be injected separately.
		Bind<BootMenuUI>();

		// Localization
		Bind<LocalizationLoader>();
		// The localization loader, manager and logger are bound together.
		Bind<LocalizationManager>();
		Bind<LocalizationLogger>();

		// Logger
		Bind<Logger>();
		// The remote logger and its helper sit beside the local logger.
		Bind<RemoteLogger>();
		Bind<ClientLoggerUtil>();

		// Memory Manager
		Bind<MemoryManager>();

		// Camera Raycaster
		Bind<CameraRaycaster>();

		// Smart Object Pool Manager
		Bind<SmartObjectPoolManager>();

		// Analytics
		Bind<Analytics>();

		// Coroutine Manager
		Bind<CoroutineCreator>();

		// Local Preferences
		Bind<LocalPrefs>();

		// Low Memory Simulator
		Bind<LowMemorySimulator>();

		// FPS
		Bind<FPS>();

		// StorageInfo
		Bind<StorageInfo>();

		// Ini Parsing
		Bind<IniLoader>();

		// Networking Utilities
		Bind<INetworkUtils>().To<NimbleNetworkUtils>();
	}
}
