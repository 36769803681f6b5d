/*
 * Pooled resource cache for environment prefabs, built around the environment factory taken from
 * the injector. Releasing a handle cleans its lightmaps first, then runs the base release, removes
 * the handle from the pool for its name, drops that pool once it is empty, and destroys the
 * handle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnvironmentInternalResourceCache : PooledInternalResourceCache
{
    [PostConstruct]
    private void PostConstruct()
    {
        _resourceFactory = _injector.Get<EnvironmentResourceFactory>();
    }
    override protected ResourceHandle _newResourceHandle(string name)
    {
        return new EnvironmentResourceHandle(name, this);
    }

    override protected ResourceLoader _newResourceLoader(ResourceHandle resourceHandle, ResourceFactory originatingFactory, InternalResourceCache originatingInternalResourceCache, Action<ResourceHandle, List<object>> finalCallback, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
    {
        return new ResourceLoader(resourceHandle, _resourceFactory, originatingInternalResourceCache, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
    }

    // Cleans up lightmaps, removes the resource from its pool and destroys it
    public override void _releaseResource(ResourceHandle resourceHandle)
    {
        GameObject go = resourceHandle.Get() as GameObject;

        if (go != null)
        {
            // Lightmap cleanup runs while the handle still holds its GameObject, before the base
            // release and _destroy.
            EnvironmentLightmapIndices lightmapIndices = go.GetComponent<EnvironmentLightmapIndices>();

            if (lightmapIndices != null)
            {
                lightmapIndices.CleanRelevantLightmaps();
            }
        }

        base._releaseResource(resourceHandle);
        Pool pool = GetPoolForResource(resourceHandle.Name);
        // With no pool for the name, the method stops after the base release, so the handle is
        // neither removed from a pool nor destroyed.
        if (pool == null)
        {
            this.LogError("Error: no pool for resource '" + resourceHandle.Name + "', cannot continue");
            return;
        }
        pool.Remove(resourceHandle);
        if (pool.Count == 0)
        {
            // Empty pools are removed from the map, so a later GetPoolForResource for this name
            // returns null until a pool is created again.
            _pools.Remove(resourceHandle.Name);
        }

        resourceHandle._destroy();
        _destroyUnused(1.0f);
        Flush();
    }

}
