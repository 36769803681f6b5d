using System.Collections;
using UnityEngine;

/// <summary>
/// Loads the assets straight from the project, as the editor can: an asset is the resource of its
/// full name, with no manifest, bundles or downloads.
/// </summary>
public class EditorAssetLoader : WebAssetLoader
{
	public override void Initialize(string assetPath, int assetVersion, AssetLoaderInitCompleteCallback completedCallback = null, AssetLoaderInitProgressCallback progressCallback = null)
	{
		_assetRoot = assetPath;
		_assetVersion = assetVersion;
		if (completedCallback != null)
		{
			completedCallback(true);
		}
	}

	protected override IEnumerator LoadObject(ResourceName name, ObjectLoadedCallback completedCallback, ObjectProgressCallback progressCallback, ObjectErrorCallback errorCallback)
	{
		Object loadedObject = Resources.Load(name.FullName);
		if (loadedObject == null)
		{
			Fail(errorCallback, AssetErrorCode.EditorAssetNotFound, "no such resource", name.FullName);
		}
		else
		{
			completedCallback(loadedObject, name.FullName);
		}
		yield break;
	}
}
