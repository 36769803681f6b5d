using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives the game's resources by name (ResourceName). The type part of the name picks the internal
/// cache that loads, shares or pools the resource and counts who holds it (AssetModule binds them):
/// "tex" textures, "audio" sounds and "common" prefabs are shared; "ui" smart objects, "vfx"
/// effects, "unit" models, "map" maps, "env" environments and "prefab" objects are pooled, their
/// released instances parked inactive under this object. When the device runs low on memory, what no one holds is destroyed
/// and the loaded bundles are let go.
/// </summary>
public class ResourceCache : MonoBehaviour, ILoggable, ILifecycleAware
{
	/// <summary>
	/// Devices with less memory than this, in megabytes, keep smaller pools.
	/// </summary>
	private const int LOW_MEMORY_DEVICE_MB = 1024;

	private static ResourceCache _instance;

	[Inject]
	private IInjector _injector;
	[Inject]
	private MemoryManager _memoryManager;
	[Inject]
	private AssetUnloader _assetUnloader;

	/// <summary>
	/// The internal caches made so far, by resource type.
	/// </summary>
	private readonly Dictionary<string, InternalResourceCache> _caches = new Dictionary<string, InternalResourceCache>();
	private bool _debugEnabled;
	private bool _lowMemoryHandled;

	public static ResourceCache Instance
	{
		get { return _instance ?? (_instance = Injector.Instance.Get<ResourceCache>()); }
	}

	/// <summary>
	/// Asks for a resource; finalCallback gets its handle once it is loaded (at once when it is
	/// cached), errorCallback the error. The handle counts one more holder, who releases it when
	/// done. An inactive (not enabled) object waits parked under the cache.
	/// </summary>
	public ResourceHandle GetResource(string name, Action<ResourceHandle, List<object>> finalCallback = null, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
	{
		ResourceName resourceName = ResourceName.ParseResourceName(name);
		InternalResourceCache cache = resourceName == null ? null : GetInternalCache(resourceName.TypeName);
		if (cache == null)
		{
			this.LogError("No cache for the resource " + name);
			if (errorCallback != null)
			{
				errorCallback(new ResourceError(name, null, ResourceError.ResourceErrorType.LoadingError, "no cache for this resource type"), extraPayload);
			}
			return null;
		}
		if (_debugEnabled)
		{
			this.Log("GetResource(" + name + ")");
		}
		return cache._getResource(resourceName, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
	}

	/// <summary>
	/// Asks for several resources; finalCallback gets the collection once all are loaded,
	/// errorCallback each error.
	/// </summary>
	public ResourceCollection GetResources(List<string> names, Action<ResourceCollection, List<object>> finalCallback = null, Action<ResourceCollection, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
	{
		ResourceCollection collection = new ResourceCollection();
		int total = names.Count;
		int remaining = total;
		if (remaining == 0 && finalCallback != null)
		{
			finalCallback(collection, extraPayload);
		}
		foreach (string name in new List<string>(names))
		{
			string resourceName = name;
			GetResource(name, (handle, payload) =>
			{
				collection.Add(resourceName, handle);
				remaining--;
				if (progressCallback != null)
				{
					progressCallback(collection, 1f - (float)remaining / total);
				}
				if (remaining == 0 && finalCallback != null)
				{
					finalCallback(collection, extraPayload);
				}
			}, null, (error, payload) =>
			{
				if (errorCallback != null)
				{
					errorCallback(error, extraPayload);
				}
			}, null, preload, enabled);
		}
		return collection;
	}

	/// <summary>
	/// The internal cache of a resource type is the one bound as the InternalResourceCache of that
	/// name (AssetModule); null for a type with none.
	/// </summary>
	private InternalResourceCache GetInternalCache(string typeName)
	{
		InternalResourceCache cache;
		if (_caches.TryGetValue(typeName, out cache))
		{
			return cache;
		}
		try
		{
			cache = _injector.Get<InternalResourceCache>(typeName);
		}
		catch (InvalidOperationException)
		{
			return null;
		}
		cache.SetCacheType(new ResourceName(typeName, string.Empty, string.Empty, typeName));
		_caches[typeName] = cache;
		return cache;
	}

	/// <summary>
	/// The first frame the device is low on memory, what no one holds is destroyed and the bundles
	/// are let go.
	/// </summary>
	private void Update()
	{
		bool lowOnMemory = _memoryManager.IsDeviceLowOnMemory();
		if (lowOnMemory && !_lowMemoryHandled)
		{
			this.LogWarning("Low on memory: destroying unused resources");
			DestroyUnused(1f, 0);
			_assetUnloader.UnloadUnused();
		}
		_lowMemoryHandled = lowOnMemory;
	}

	/// <summary>
	/// Destroys the given share (0 to 1) of the resources no one holds in every cache, stopping once
	/// targetBytes are freed (0: no limit); returns the bytes freed.
	/// </summary>
	public uint DestroyUnused(float severity, uint targetBytes)
	{
		uint freed = 0;
		foreach (InternalResourceCache cache in _caches.Values)
		{
			freed += cache._destroyUnused(severity);
			if (targetBytes > 0 && freed >= targetBytes)
			{
				break;
			}
		}
		StrongReferenceCleanables();
		Resources.UnloadUnusedAssets();
		return freed;
	}

	/// <summary>
	/// Collects the objects no longer strongly held, so that the engine can unload their assets.
	/// </summary>
	public void StrongReferenceCleanables()
	{
		GC.Collect();
	}

	/// <summary>
	/// The estimated bytes the cached resources take.
	/// </summary>
	public uint GetMemoryUsageBytes()
	{
		uint bytes = 0;
		foreach (InternalResourceCache cache in _caches.Values)
		{
			bytes += cache.GetMemoryUsageBytes();
		}
		return bytes;
	}

	/// <summary>
	/// Logs every cache with the resources it holds.
	/// </summary>
	public void DebugDumpCacheContents()
	{
		this.Log("Resource cache: " + _caches.Count + " caches, an estimated " + GetMemoryUsageBytes() + " bytes");
		foreach (InternalResourceCache cache in _caches.Values)
		{
			cache.DebugDumpCacheContents();
		}
	}

	public bool IsLowMemoryDevice()
	{
		return SystemInfo.systemMemorySize < LOW_MEMORY_DEVICE_MB;
	}

	/// <summary>
	/// In debug mode each request is logged.
	/// </summary>
	public void SetDebugEnabled(bool debugEnabled)
	{
		_debugEnabled = debugEnabled;
	}

	public bool IsDebugEnabled()
	{
		return _debugEnabled;
	}

	public void Reset()
	{
		_instance = null;
		this.DestroyAll();
	}
}
