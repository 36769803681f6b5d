using System;
using System.Collections.Generic;

/// <summary>
/// The client's start: the platform is told that the app runs, then the systems that need nothing
/// from the server are initialized one after the other (the engine log hook, Synergy, the developer
/// console, the smart object pools, the camera raycaster, the FPS counter and the low memory
/// simulator), and last the platform's own boot-time setup runs. The static Services facade works
/// from here on, as its instance is made with the loader.
/// </summary>
public class BootStrapLoader : ILoggable
{
	[Inject]
	private IPlatformSupportPlugin _platformSupportPlugin;
	[Inject]
	private Services _services;
	[Inject]
	private Logger _logger;
	[Inject]
	private PrototypeSynergyService _synergyProxy;
	[Inject]
	private IConsole _console;
	[Inject]
	private SmartObjectPoolManager _smartObjectPoolManager;
	[Inject]
	private CameraRaycaster _cameraRaycaster;
	[Inject]
	private FPS _fps;
	[Inject]
	private LowMemorySimulator _lowMemorySimulator;

	public void Load(Action loadedCallback)
	{
		_platformSupportPlugin.InitAppRunning(() => InitializeInOrder(new Queue<IInitializable>(new IInitializable[]
		{
			_logger, _synergyProxy, _console, _smartObjectPoolManager, _cameraRaycaster, _fps, _lowMemorySimulator
		}), () =>
		{
			_platformSupportPlugin.InitDeepLinking();
			_platformSupportPlugin.AdditionalInitOnBootup();
			loadedCallback();
		}));
	}

	/// <summary>
	/// Each system is initialized once the one before it has called back.
	/// </summary>
	public static void InitializeInOrder(Queue<IInitializable> systems, Action initializedCallback)
	{
		if (systems.Count == 0)
		{
			initializedCallback();
			return;
		}
		systems.Dequeue().Initialize(instance => InitializeInOrder(systems, initializedCallback));
	}
}
