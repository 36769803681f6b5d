/*
 * Pooled cache for UI prefabs: PostConstruct fetches UIResourceFactory from the injector, each new
 * handle is a UIResourceHandle bound to this cache, and each loader is built around the injected
 * factory.
 */
using System;
using System.Collections.Generic;

public class UIInternalResourceCache : PooledInternalResourceCache
{
	public UIInternalResourceCache ()
	{
	}

	[PostConstruct]
	void PostConstruct ()
	{
		_resourceFactory = _injector.Get<UIResourceFactory> ();
	}

	protected override ResourceHandle _newResourceHandle (string name)
	{
		return new UIResourceHandle(name, this);
	}

	protected override ResourceLoader _newResourceLoader (ResourceHandle resourceHandle, ResourceFactory originatingFactory, InternalResourceCache originatingInternalResourceCache, Action<ResourceHandle, List<object>> finalCallback, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
	{
		// The originatingFactory argument is ignored, so loads always go through the UI factory
		// whatever factory the caller named.
		return new ResourceLoader (resourceHandle, _resourceFactory, originatingInternalResourceCache, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
	}
}
