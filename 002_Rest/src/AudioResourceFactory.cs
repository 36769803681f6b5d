/*
 * Loads and unloads audio clips through the asset loader from the provider, keyed by the handle's
 * name, and wires the asset loader's completion, progress and error callbacks back to the resource
 * loader and its originating cache.
 */
using System;
using UnityEngine;

public class AudioResourceFactory : ResourceFactory 
{
    public override void Load (ResourceLoader resourceLoader, Action<UnityEngine.Object> objectLoadedCallback = null)
    {
		_assetLoaderProvider.Get().GetObject(resourceLoader.Handle.Name, 
		                                        resourceLoader._loadCompleteCallback,
		                                        delegate(float progress, string prefabName) 
									{
											 resourceLoader._invokeProgressCallback(progress);
									},
										    delegate(AssetErrorCode errorCode, string errorMessage, string prefabName)
									{
                                            // Asset errors become a LoadingError carrying the
                                            // error code both as text and as an int, reported to
                                            // the cache that started the load.
                                            resourceLoader.OriginatingInternalResourceCache._resourceLoadError(resourceLoader, new ResourceError(prefabName, resourceLoader.Handle, ResourceError.ResourceErrorType.LoadingError, errorCode.ToString(), (int)errorCode));
									});
    }

	public override void Unload(ResourceHandle resource)
	{
		_assetLoaderProvider.Get().UnloadObject(resource.Name, resource.Get());
	}

	public override void Clone(ResourceHandle source, ResourceHandle dest)
	{
		throw new NotImplementedException("An AudioResourceHandle cannot be cloned!");
	}

	
	public override void _loadCompleteCallback(ResourceLoader resourceLoader)
	{		
		AudioClip clip = (AudioClip)resourceLoader.Handle.Get();
		// A null clip is only logged and completion is still reported, so the cache is not left
		// waiting; an object of another type makes the cast above throw.
		if (clip == null) {
        	this.LogError ("Resource was null: " + resourceLoader.Handle.Name);
    	}
		
        resourceLoader.OriginatingInternalResourceCache._resourceLoadComplete(resourceLoader); 
	}	    
}
