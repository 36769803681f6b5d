/*
 * Pooled cache for map prefabs. PostConstruct takes MapResourceFactory from the injector, each new
 * handle is a MapResourceHandle bound to this cache, and each loader gets that factory rather than
 * the one passed in. On release, after the base release, a low-memory device also evicts the map:
 * the handle is taken out of its pool, the pool is removed if it is left empty, the handle is
 * destroyed, and then empty pools are destroyed and the cache flushed.
 */
using System;
using System.Collections.Generic;

public class MapInternalResourceCache : PooledInternalResourceCache
{
	public MapInternalResourceCache ()
	{
	}

	[PostConstruct]
	void PostConstruct ()
	{
		_resourceFactory = _injector.Get<MapResourceFactory> ();
	}

	protected override ResourceHandle _newResourceHandle (string name)
	{
		return new MapResourceHandle(name, this);
	}

	protected override ResourceLoader _newResourceLoader (ResourceHandle resourceHandle, ResourceFactory originatingFactory, InternalResourceCache originatingInternalResourceCache, Action<ResourceHandle, List<object>> finalCallback, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
	{
		return new ResourceLoader (resourceHandle, _resourceFactory, originatingInternalResourceCache, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
	}

	public override void _releaseResource (ResourceHandle resourceHandle)
	{
		base._releaseResource (resourceHandle);

		// When memory is not low, the base release is the only thing that happens.
		if (!_memoryManager.IsDeviceLowOnMemory())
		{
			return;
		}

		this.Log ("Evicting map because the device is low on memory.");

		if (resourceHandle == null)
		{
			// A null handle has no name to find a pool by, so the whole cache is flushed instead.
			Flush ();
			return;
		}
	
		string poolName = resourceHandle.Name;
		PooledInternalResourceCache.Pool pool = GetPoolForResource(poolName);
		if (pool != null)
		{
			pool.Remove(resourceHandle);
			if (pool.Count == 0)
			{
				_pools.Remove(poolName);
			}
		}
		resourceHandle._destroy();

		// since we can't push pools to the end of the pool list,
		// search for pools of size zero, and destroy those pools
		_destroyUnused (0);
		Flush ();
	}
}
