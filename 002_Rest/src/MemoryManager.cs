using System;
using UnityEngine;

/// <summary>
/// Hears the device's memory warnings (and the simulated ones of LowMemorySimulator and the
/// console). After one the device counts as low on memory, and the caches give up what they hold
/// as they release it.
/// </summary>
public class MemoryManager : ILoggable, ILifecycleAware
{
	private static MemoryManager _instance;
	private bool _lowOnMemory;

	public static MemoryManager Instance
	{
		get { return _instance ?? (_instance = Injector.Instance.Get<MemoryManager>()); }
	}

	public void Reset()
	{
		_instance = null;
	}

	public bool IsDeviceLowOnMemory()
	{
		return _lowOnMemory;
	}

	/// <summary>
	/// Marks the device low on memory and frees the engine's unused assets and the garbage.
	/// </summary>
	public void DidReceiveMemoryWarning(string source)
	{
		this.LogWarning("Memory warning: " + source);
		_lowOnMemory = true;
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}
}
