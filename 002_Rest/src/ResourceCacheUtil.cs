using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

/// <summary>
/// Loads textures from the resource cache into iGUI images. The handle of each load goes into the
/// caller's list, which the caller releases when the images go (ReleaseAndClearResourceHandles).
/// </summary>
public class ResourceCacheUtil
{
	/// <summary>
	/// Shows the texture in the image once it is loaded, then calls complete; on a failure calls
	/// error. With clearImage the image shows nothing while the texture loads.
	/// </summary>
	public static void LoadTextureIntoIGUIImage(string textureName, iGUIImage image, List<ResourceHandle> resourceHandles = null, Action complete = null, Action error = null, bool clearImage = false)
	{
		if (clearImage)
		{
			image.image = null;
		}
		LoadTexture(textureName, resourceHandles, texture =>
		{
			if (image != null)
			{
				image.image = texture;
			}
			if (complete != null)
			{
				complete();
			}
		}, error);
	}

	/// <summary>
	/// Puts the texture in the given overlay layer of the image once it is loaded.
	/// </summary>
	public static void LoadTextureIntoIGUICompositeLayer(string textureName, iGUIImage image, int layer, List<ResourceHandle> resourceHandles = null)
	{
		LoadTexture(textureName, resourceHandles, texture =>
		{
			if (image != null)
			{
				image.SetLayer(layer, texture);
			}
		}, null);
	}

	private static void LoadTexture(string textureName, List<ResourceHandle> resourceHandles, Action<Texture> loaded, Action error)
	{
		ResourceHandle handle = ResourceCache.Instance.GetResource(textureName, (resourceHandle, payload) => loaded(resourceHandle.Get() as Texture), null, (resourceError, payload) =>
		{
			Log.Warning("Could not load the texture " + textureName + ": " + resourceError);
			if (error != null)
			{
				error();
			}
		});
		if (handle != null && resourceHandles != null)
		{
			resourceHandles.Add(handle);
		}
	}

	public static void ReleaseAndClearResourceHandles(List<ResourceHandle> resourceHandles)
	{
		resourceHandles.ForEach(handle => handle.Release());
		resourceHandles.Clear();
	}
}
