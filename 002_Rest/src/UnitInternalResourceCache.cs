/*
 * Pooled cache for unit prefabs with an optional cap on the number of pools. PostConstruct injects
 * UnitResourceFactory and sets the cap to 15 on low-memory devices. Otherwise _maxCacheSize stays
 * at -1 and no cap applies. Each _getResource call checks the cap first, destroying unused pools
 * and flushing when it is exceeded, and then hands off to the base lookup.
 */
using System;
using System.Collections.Generic;

public class UnitInternalResourceCache : PooledInternalResourceCache
{
	private const int LOW_MEMORY_COUNT = 15;
	/// <summary>
	/// -1 means uncapped; it only changes in PostConstruct.
	/// </summary>
	private int _maxCacheSize = -1;

	public UnitInternalResourceCache ()
	{
	}

	[PostConstruct]
	void PostConstruct ()
	{
		_resourceFactory = _injector.Get<UnitResourceFactory> ();

		if (_resourceCache.IsLowMemoryDevice())
		{
			_maxCacheSize = LOW_MEMORY_COUNT;
		}
	}

	protected override ResourceHandle _newResourceHandle (string name)
	{
		return new UnitResourceHandle(name, this);
	}

	protected override ResourceLoader _newResourceLoader (ResourceHandle resourceHandle, ResourceFactory originatingFactory, InternalResourceCache originatingInternalResourceCache, Action<ResourceHandle, List<object>> finalCallback, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
	{
		return new ResourceLoader (resourceHandle, _resourceFactory, originatingInternalResourceCache, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
	}

	public override ResourceHandle _getResource (ResourceName name, Action<ResourceHandle, List<object>> finalCallback = null, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
	{
		// _destroyUnused method is O(n) but n is so small, that this will have no noticible performance impact.
		if (_maxCacheSize != -1 && _pools.Count > _maxCacheSize)
		{
			// With the cap at 15, this runs once 16 or more pools exist. The check comes before
			// the new request is served, so that request may add a pool and push the count past
			// the cap again.
			_destroyUnused(1);
		    Flush();
		}

		return base._getResource (name, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
	}
}
