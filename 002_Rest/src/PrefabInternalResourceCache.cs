/*
 * Pools scene objects made from prefabs, giving each instance a prefab handle and loading through
 * the prefab factory fetched once the cache is built.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Pooled cache for scene objects made from prefabs ("prefab" resources), loaded through the
/// prefab factory.
/// </summary>
public class PrefabInternalResourceCache : PooledInternalResourceCache
{
	/// <summary>
	/// Runs after injection, so _injector is set; the base cache hands _resourceFactory to each
	/// loader it makes, so it must be set before the first request.
	/// </summary>
	[PostConstruct]
	private void PostConstruct()
	{
		_resourceFactory = _injector.Get<PrefabResourceFactory>();
	}

	/// <summary>
	/// Called only for a new instance, not for a released one taken back from its pool.
	/// </summary>
	protected override ResourceHandle _newResourceHandle(string name)
	{
		return new PrefabResourceHandle(name, this);
	}

	protected override ResourceLoader _newResourceLoader(ResourceHandle resourceHandle, ResourceFactory originatingFactory, InternalResourceCache originatingInternalResourceCache, Action<ResourceHandle, List<object>> finalCallback, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
	{
		// The loader carries the prefab factory whatever factory the caller passes.
		return new ResourceLoader(resourceHandle, _resourceFactory, originatingInternalResourceCache, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
	}
}
