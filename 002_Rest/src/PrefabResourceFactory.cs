/*
 * Loading goes through the asset loader, which instantiates the prefab and then calls
 * _loadCompleteCallback; that method tidies the instance's name and tells the cache that started
 * the load. Load errors go to the same cache.
 */
using System;
using UnityEngine;

/// <summary>
/// Makes the scene objects of prefab resources: the asset loader instantiates the prefab, further
/// instances are clones of a loaded one, and an instance is destroyed when unloaded. Each instance
/// is named after its resource.
/// </summary>
public class PrefabResourceFactory : ResourceFactory
{
	/// <summary>
	/// Unity appends this to the names of instantiated objects.
	/// </summary>
	private const string CLONE_SUFFIX = "(Clone)";

	public override void Load(ResourceLoader resourceLoader, Action<UnityEngine.Object> objectLoadedCallback = null)
	{
		// Progress is forwarded without the prefab name, and objectLoadedCallback is optional.
		_assetLoaderProvider.Get().GetObjectAndInstantiate(resourceLoader.Handle.Name, resourceLoader._loadCompleteCallback, (progress, prefabName) => resourceLoader._invokeProgressCallback(progress), (errorCode, errorMessage, prefabName) =>
		{
			// The error code is passed both as text and as a number.
			resourceLoader.OriginatingInternalResourceCache._resourceLoadError(resourceLoader, new ResourceError(prefabName, resourceLoader.Handle, ResourceError.ResourceErrorType.LoadingError, errorCode.ToString(), (int)errorCode));
		}, (loadedObject, assetName) =>
		{
			if (objectLoadedCallback != null)
			{
				objectLoadedCallback(loadedObject);
			}
		});
	}

	public override void Unload(ResourceHandle resource)
	{
		_assetLoaderProvider.Get().UnloadInstantiated(resource.Name, resource.Get());
	}

	public override void Clone(ResourceHandle source, ResourceHandle dest)
	{
		// When the source has nothing loaded, dest is left unset.
		if (source.Get() == null)
		{
			this.LogError("Could not clone " + source.Name + ": it has no contents");
			return;
		}
		GameObject clone = (GameObject)UnityEngine.Object.Instantiate(source.Get());
		clone.name = clone.name.Replace(CLONE_SUFFIX, string.Empty);
		dest._set(clone);
	}

	public override void _loadCompleteCallback(ResourceLoader resourceLoader)
	{
		GameObject loadedObject = (GameObject)resourceLoader.Handle.Get();
		if (loadedObject != null)
		{
			loadedObject.name = loadedObject.name.Replace(CLONE_SUFFIX, string.Empty);
		}
		else
		{
			this.LogError("Resource was null: " + resourceLoader.Handle.Name);
		}
		// The cache hears of completion even when the object was null.
		resourceLoader.OriginatingInternalResourceCache._resourceLoadComplete(resourceLoader);
	}
}
