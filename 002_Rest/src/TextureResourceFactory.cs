/*
 * Loads and unloads textures through the asset loader, addressing each one by its handle's name.
 * Progress goes back to the loader, while errors and completion go to the cache that started the
 * load.
 */
using System;
using UnityEngine;

public class TextureResourceFactory : ResourceFactory
{
	public TextureResourceFactory() {}

	public override void Load (ResourceLoader resourceLoader, Action<UnityEngine.Object> objectLoadedCallback = null)
	{
		_assetLoaderProvider.Get().GetObject(resourceLoader.Handle.Name, new ObjectLoadedCallback(resourceLoader._loadCompleteCallback), new ObjectProgressCallback(delegate(float progress, string prefabName) {
			resourceLoader._invokeProgressCallback(progress);
		}), new ObjectErrorCallback(delegate(AssetErrorCode errorCode, string errorMessage, string prefabName) {
			// A failure becomes a LoadingError whose message is the error code's name and whose
			// numeric code is its integer value.
			resourceLoader.OriginatingInternalResourceCache._resourceLoadError(resourceLoader, new ResourceError(prefabName, resourceLoader.Handle, ResourceError.ResourceErrorType.LoadingError, errorCode.ToString(), (int)errorCode));
		}));
	}

	public override void Unload (ResourceHandle resource)
	{
		_assetLoaderProvider.Get ().UnloadObject(resource.Name, resource.Get());
	}

	public override void Clone (ResourceHandle source, ResourceHandle dest)
	{
		// Texture handles cannot be duplicated, so any call here throws.
		throw new NotImplementedException("A TextureResourceHandle cannot be cloned!");
	}

	public override void _loadCompleteCallback(ResourceLoader resourceLoader)
	{
		UnityEngine.Texture resource = ((UnityEngine.Texture)resourceLoader.Handle.Get());
		// A null texture is only logged; completion is still reported to the cache below.
		if(resource == null)
		{
			this.LogError("Resource was null: " + resourceLoader.Handle.Name);
		}

		resourceLoader.OriginatingInternalResourceCache._resourceLoadComplete(resourceLoader);
	}
}
