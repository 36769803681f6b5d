/*
 * Abstract base for strategies that load, unload and clone resources through handles; subclasses
 * get the resource cache, asset loader provider and config by injection and implement each
 * operation.
 */
using System;
using UnityEngine;

public abstract class ResourceFactory : ILoggable {

    [Inject]
    protected ResourceCache _resourceCache;

    [Inject]
    protected AssetLoaderProvider _assetLoaderProvider;

    [Inject]
    protected Config _config;

    public abstract void Load(ResourceLoader resourceLoader, Action<UnityEngine.Object> objectLoadedCallback = null);

    public abstract void Unload(ResourceHandle resource);

    public abstract void Clone(ResourceHandle source, ResourceHandle dest);

    public abstract void _loadCompleteCallback(ResourceLoader resourceLoader);
}
