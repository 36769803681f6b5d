/*
 * Factory for unit prefabs that works through the asset loader provider. Load asks the loader to
 * fetch and instantiate the named asset and forwards progress to the resource loader. Completion
 * goes through _loadCompleteCallback, which strips "(Clone)" from the name and reports completion
 * to the originating cache. On a load error, it reports the error to that cache and then requests
 * the configured placeholder unit prefab with the same callbacks and payload. Clone instantiates a
 * copy of the source object into dest, and Unload hands an instantiated object back to the asset
 * loader.
 */
using System;
using UnityEngine;

public class UnitResourceFactory : ResourceFactory
{
	public UnitResourceFactory ()
	{
	}

	public override void Load (ResourceLoader resourceLoader, System.Action<UnityEngine.Object> objectLoadedCallback = null)
	{
		// An empty action stands in for a null callback, so the loaded-object lambda can call
		// objectLoaded without a check.
		System.Action<UnityEngine.Object> objectLoaded = objectLoadedCallback != null ? objectLoadedCallback : (a) => { };
        _assetLoaderProvider.Get().GetObjectAndInstantiate(resourceLoader.Handle.Name, resourceLoader._loadCompleteCallback, (progress, prefabName) => resourceLoader._invokeProgressCallback(progress), (errorCode, errorMessage, prefabName) =>
            {
                resourceLoader.OriginatingInternalResourceCache._resourceLoadError(resourceLoader, new ResourceError(prefabName, resourceLoader.Handle, ResourceError.ResourceErrorType.LoadingError, errorCode.ToString(), (int)errorCode));

                // Load shadow prefab to avoid showing non-textured mesh initially.
                var defaultPrefab = _config.GetClientPlaceholderUnitPrefab();
                // Skipping the fallback when the placeholder itself failed stops it from
                // requesting the same asset again and again.
                if (resourceLoader.Handle.Name != defaultPrefab)
                {
                    _resourceCache.GetResource(defaultPrefab, resourceLoader.FinalCallback, resourceLoader.ProgressCallback, resourceLoader.ErrorCallback, resourceLoader.ExtraPayload, true);
                }
            }, (loadedObject, assetName) => objectLoaded(loadedObject));
	}

	public override void Unload (ResourceHandle resource)
	{
        _assetLoaderProvider.Get().UnloadInstantiated(resource.Name, resource.Get());
	}
	
	public override void Clone (ResourceHandle source, ResourceHandle dest)
	{
		// Nothing is set on dest when the source is empty, so dest keeps its previous contents.
		if(source.Get() == null) {
			this.LogError("Could not clone a resource's contents because the contents were null. Resource name: " + source.Name);
			return;
		}
		
		var clone = (GameObject)UnityEngine.Object.Instantiate(source.Get());
		// Instantiate appends "(Clone)" to the name; removing it gives the copy the same name as
		// the source.
		clone.name = clone.name.Replace("(Clone)", "");
		dest._set(clone);
	}

    public override void _loadCompleteCallback(ResourceLoader resourceLoader)
    {
        var loadedObject = (GameObject)resourceLoader.Handle.Get();
        if (loadedObject != null)
        {
            loadedObject.name = loadedObject.name.Replace("(Clone)", string.Empty);
        }
        else
        {
            this.LogError("Resource was null: " + resourceLoader.Handle.Name);
        }
        // Completion is reported even when the object is null, after the error has been logged.
        resourceLoader.OriginatingInternalResourceCache._resourceLoadComplete(resourceLoader);
    }
}
