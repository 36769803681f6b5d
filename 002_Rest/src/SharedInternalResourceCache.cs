using System;
using System.Collections.Generic;

/// <summary>
/// A cache that shares one loaded asset among all who ask for its name (textures, sounds, common
/// prefabs): the first request loads it through the factory, later ones get the same handle, at
/// once or when the load ends, each counting one more holder. When the last holder releases it, it
/// is unloaded and leaves the cache.
/// </summary>
public abstract class SharedInternalResourceCache : InternalResourceCache
{
	private readonly Dictionary<string, ResourceHandle> _handles = new Dictionary<string, ResourceHandle>();
	/// <summary>
	/// The requests waiting for a load in progress, by name.
	/// </summary>
	private readonly Dictionary<string, List<ResourceLoader>> _loading = new Dictionary<string, List<ResourceLoader>>();

	public override ResourceHandle _getResource(ResourceName name, Action<ResourceHandle, List<object>> finalCallback = null, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
	{
		ResourceHandle handle;
		bool cached = _handles.TryGetValue(name.FullName, out handle);
		if (!cached)
		{
			handle = _newResourceHandle(name.FullName);
			_handles[name.FullName] = handle;
		}
		handle._acquire();
		ResourceLoader loader = _newResourceLoader(handle, _resourceFactory, this, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
		List<ResourceLoader> waiting;
		if (_loading.TryGetValue(name.FullName, out waiting))
		{
			waiting.Add(loader);
		}
		else if (cached)
		{
			Complete(loader);
		}
		else
		{
			_loading[name.FullName] = new List<ResourceLoader> { loader };
			GetFactory().Load(loader);
		}
		return handle;
	}

	private static void Complete(ResourceLoader loader)
	{
		if (loader.FinalCallback != null)
		{
			loader.FinalCallback(loader.Handle, loader.ExtraPayload);
		}
	}

	public override void _resourceLoadComplete(ResourceLoader resourceLoader)
	{
		List<ResourceLoader> waiting;
		if (_loading.TryGetValue(resourceLoader.Handle.Name, out waiting))
		{
			_loading.Remove(resourceLoader.Handle.Name);
			waiting.ForEach(Complete);
		}
	}

	/// <summary>
	/// Every request waiting for the load hears of the error; the next request loads anew.
	/// </summary>
	public override void _resourceLoadError(ResourceLoader resourceLoader, ResourceError error)
	{
		List<ResourceLoader> waiting;
		if (!_loading.TryGetValue(resourceLoader.Handle.Name, out waiting))
		{
			waiting = new List<ResourceLoader> { resourceLoader };
		}
		_loading.Remove(resourceLoader.Handle.Name);
		_handles.Remove(resourceLoader.Handle.Name);
		foreach (ResourceLoader loader in waiting)
		{
			if (loader.ErrorCallback != null)
			{
				loader.ErrorCallback(error, loader.ExtraPayload);
			}
		}
	}

	public override void _releaseResource(ResourceHandle resourceHandle)
	{
		ResourceHandle held;
		if (resourceHandle.GetRefCount() > 0 || _loading.ContainsKey(resourceHandle.Name) || !_handles.TryGetValue(resourceHandle.Name, out held) || held != resourceHandle)
		{
			return;
		}
		if (_resourceCache.IsDebugEnabled())
		{
			this.Log("Unloading " + resourceHandle.Name);
		}
		_handles.Remove(resourceHandle.Name);
		resourceHandle._destroy();
	}

	/// <summary>
	/// Unloads what no one holds (a load whose requesters released it before it ended); the share
	/// does not matter here, as the rest is unloaded on release.
	/// </summary>
	public override uint _destroyUnused(float severity)
	{
		uint freed = 0;
		foreach (ResourceHandle handle in new List<ResourceHandle>(_handles.Values))
		{
			if (handle.GetRefCount() == 0 && !_loading.ContainsKey(handle.Name))
			{
				freed += handle.GetBaseSizeBytes() + handle.GetInstanceSizeBytes();
				_handles.Remove(handle.Name);
				handle._destroy();
			}
		}
		return freed;
	}

	public override uint GetMemoryUsageBytes()
	{
		uint bytes = 0;
		foreach (ResourceHandle handle in _handles.Values)
		{
			bytes += handle.GetBaseSizeBytes() + handle.GetInstanceSizeBytes();
		}
		return bytes;
	}

	public override void DebugDumpCacheContents()
	{
		this.Log(GetType().Name + ": " + _handles.Count + " resources, an estimated " + GetMemoryUsageBytes() + " bytes");
		foreach (ResourceHandle handle in _handles.Values)
		{
			this.Log("  " + handle.Name + ": " + handle.GetRefCount() + " holders" + (_loading.ContainsKey(handle.Name) ? ", loading" : "") + ", " + handle.GetBaseSizeBytes() + " bytes");
		}
	}
}
