/*
 * Loads and unloads GameObjects through the asset loader from the provider, keyed by the handle's
 * name, routing completion and progress to the resource loader and errors to its originating
 * cache.
 */
using System;
using UnityEngine;

public class CommonResourceFactory : ResourceFactory 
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
                                            // error code both as text and as an int.
                                            resourceLoader.OriginatingInternalResourceCache._resourceLoadError(resourceLoader, new ResourceError(prefabName, resourceLoader.Handle, ResourceError.ResourceErrorType.LoadingError, errorCode.ToString(), (int)errorCode));
									});
    }

	public override void Unload(ResourceHandle resource)
	{
		_assetLoaderProvider.Get().UnloadObject(resource.Name, resource.Get());
	}

	public override void Clone(ResourceHandle source, ResourceHandle dest)
	{
		throw new NotImplementedException("A CommonResourceHandle cannot be cloned!");
	}

	
	public override void _loadCompleteCallback(ResourceLoader resourceLoader)
	{		
		GameObject go = (GameObject)resourceLoader.Handle.Get();
		// A null object is only logged and completion is still reported; a non-GameObject makes
		// the cast above throw.
		if (go == null) {
        	this.LogError ("Resource was null: " + resourceLoader.Handle.Name);
    	}
		
        resourceLoader.OriginatingInternalResourceCache._resourceLoadComplete(resourceLoader); 
	}	
}
