/*
 * Shared resource cache for prefabs: after injection it takes the common factory from the
 * injector, creates prefab handles for requested names, and builds loaders that load through that
 * factory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommonInternalResourceCache : SharedInternalResourceCache
{
    [PostConstruct]
    private void PostConstruct()
    {
        _resourceFactory = _injector.Get<CommonResourceFactory>();
    }
    override protected ResourceHandle _newResourceHandle (string name)
    {
        return new PrefabResourceHandle(name, this);
    }

    override protected ResourceLoader _newResourceLoader (ResourceHandle resourceHandle, ResourceFactory originatingFactory, InternalResourceCache originatingInternalResourceCache, Action<ResourceHandle, List<object>> finalCallback, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
    {
        // The originatingFactory argument is not passed on; each loader gets this cache's own
        // factory, set in PostConstruct.
        return new ResourceLoader(resourceHandle, _resourceFactory, originatingInternalResourceCache, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
    }    
}
