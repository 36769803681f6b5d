/*
 * Shared resource cache for audio: after injection it takes the audio factory from the injector,
 * creates audio handles for requested names, and builds loaders that load through that factory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioInternalResourceCache : SharedInternalResourceCache
{
    [PostConstruct]
    private void PostConstruct()
    {
        _resourceFactory = _injector.Get<AudioResourceFactory>();
    }
    override protected ResourceHandle _newResourceHandle (string name)
    {
        return new AudioResourceHandle(name, this);
    }

    override protected ResourceLoader _newResourceLoader (ResourceHandle resourceHandle, ResourceFactory originatingFactory, InternalResourceCache originatingInternalResourceCache, Action<ResourceHandle, List<object>> finalCallback, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
    {
        // The originatingFactory argument is not passed on; each loader gets this cache's own
        // factory, set in PostConstruct.
        return new ResourceLoader(resourceHandle, _resourceFactory, originatingInternalResourceCache, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
    }    
}
