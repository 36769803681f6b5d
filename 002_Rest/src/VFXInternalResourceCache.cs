/*
 * Pooled resource cache for visual effects: after injection it takes the VFXResourceFactory from
 * the injector as its factory, creates a VFXResourceHandle bound to itself for each requested
 * name, and builds plain ResourceLoaders that load through that stored factory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VFXInternalResourceCache : PooledInternalResourceCache
{
    public VFXInternalResourceCache()
    {
    }

    [PostConstruct]
    private void PostConstruct()
    {
        _resourceFactory = _injector.Get<VFXResourceFactory>();
    }

    protected override ResourceHandle _newResourceHandle(string name)
    {
        return new VFXResourceHandle(name, this);
    }

    protected override ResourceLoader _newResourceLoader(ResourceHandle resourceHandle, ResourceFactory originatingFactory, InternalResourceCache originatingInternalResourceCache, Action<ResourceHandle, List<object>> finalCallback, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
    {
        // Loads through the stored VFX factory rather than the originatingFactory argument.
        return new ResourceLoader(resourceHandle, _resourceFactory, originatingInternalResourceCache, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
    }

}
