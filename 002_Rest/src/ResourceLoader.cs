using System;
using System.Collections.Generic;

/// <summary>
/// One request for a resource while it is served: the handle it gets, the factory and internal
/// cache that serve it, and the requester's callbacks and payload. The asset loader's answer comes
/// to _loadCompleteCallback: the loaded object becomes the handle's archetype, and the factory
/// checks it and tells the cache.
/// </summary>
public class ResourceLoader
{
	public readonly ResourceHandle Handle;
	public readonly ResourceFactory Factory;
	public readonly InternalResourceCache OriginatingInternalResourceCache;
	public readonly Action<ResourceHandle, List<object>> FinalCallback;
	public readonly Action<ResourceHandle, float> ProgressCallback;
	public readonly Action<ResourceError, List<object>> ErrorCallback;
	public readonly List<object> ExtraPayload;
	public readonly bool Preload;
	/// <summary>
	/// Whether the object is handed over active; an inactive one waits parked under the cache.
	/// </summary>
	public readonly bool Enabled;

	public ResourceLoader(ResourceHandle handle, ResourceFactory factory, InternalResourceCache originatingInternalResourceCache, Action<ResourceHandle, List<object>> finalCallback, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
	{
		Handle = handle;
		Factory = factory;
		OriginatingInternalResourceCache = originatingInternalResourceCache;
		FinalCallback = finalCallback;
		ProgressCallback = progressCallback;
		ErrorCallback = errorCallback;
		ExtraPayload = extraPayload;
		Preload = preload;
		Enabled = enabled;
	}

	public void _loadCompleteCallback(UnityEngine.Object loadedObject, string assetName)
	{
		Handle._set(loadedObject, true);
		Factory._loadCompleteCallback(this);
	}

	public void _invokeProgressCallback(float progress)
	{
		Handle._setLoadProgress(progress);
		if (ProgressCallback != null)
		{
			ProgressCallback(Handle, progress);
		}
	}
}
