/*
 * Abstract base for a cache of one resource type: the Inject-marked fields point to shared
 * services, and subclasses supply how handles and loaders are created, how load completion and
 * errors are handled, and how unused entries are destroyed and memory is measured. The cache type
 * is assigned through SetCacheType rather than a constructor. Flush calls the shared ResourceCache
 * and then asks Unity to unload unused assets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class InternalResourceCache : ILoggable, ILifecycleAware
{
	[Inject]
	protected IInjector _injector;
	[Inject]
	protected MemoryManager _memoryManager;
	[Inject]
	protected ResourceCache _resourceCache;
	/// <summary>
	/// Starts as null, and GetFactory returns it unchanged, so callers get null unless a subclass
	/// assigns it.
	/// </summary>
	protected ResourceFactory _resourceFactory = null;

	public ResourceCache ResourceCache
	{
		get {
			return _resourceCache;
		}
	}

	protected ResourceName _cacheResourceType;

	public ResourceName CacheResourceType
	{
		get {
			return _cacheResourceType;
		}
	}

	public void SetCacheType(ResourceName cacheResourceType)
	{
		_cacheResourceType = cacheResourceType;
	}

	/// <summary>
	/// Does nothing without an error callback; otherwise it reports a CacheOutOfSpace error for the
	/// given name and passes extraPayload through untouched.
	/// </summary>
	protected virtual void NotifyCacheOutOfSpace(string resourceName, Action<ResourceError, List<object>> errorCallback, List<object> extraPayload)
	{
		if (errorCallback == null)
		{
			return;
		}
		errorCallback(new ResourceError(resourceName, null, ResourceError.ResourceErrorType.CacheOutOfSpace), extraPayload);
	}

	public virtual ResourceFactory GetFactory()
	{
		return _resourceFactory;
	}

	public abstract void _releaseResource(ResourceHandle resourceHandle);

	public abstract ResourceHandle _getResource(ResourceName name, Action<ResourceHandle, List<object>> finalCallback = null, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true);

	protected abstract ResourceHandle _newResourceHandle(string name);

	protected abstract ResourceLoader _newResourceLoader(ResourceHandle resourceHandle, ResourceFactory originatingFactory, InternalResourceCache originatingInternalResourceCache, Action<ResourceHandle, List<object>> finalCallback, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true);

	public abstract void _resourceLoadComplete(ResourceLoader resourceLoader);
	public abstract void _resourceLoadError(ResourceLoader resourceLoader, ResourceError error);
	public abstract uint _destroyUnused(float severity);

	/// <summary>
	/// The estimated bytes of the resources this cache holds.
	/// </summary>
	public abstract uint GetMemoryUsageBytes();

	public abstract void DebugDumpCacheContents();

	/// <summary>
	/// The base version only writes a log line and changes no state.
	/// </summary>
	public virtual void Reset()
	{
		this.Log("Reset()");
	}

	protected virtual void Flush()
	{
		_resourceCache.StrongReferenceCleanables();
		// Runs after StrongReferenceCleanables; Unity's UnloadUnusedAssets is asynchronous, and
		// the AsyncOperation it returns is not awaited here.
		Resources.UnloadUnusedAssets();
	}
}
