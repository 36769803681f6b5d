using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The older way of loading from the asset server: nothing is downloaded ahead and no download
/// cache is used; a bundle is fetched from the server when an asset of it is first asked for.
/// </summary>
public class LegacyWebAssetLoader : WebAssetLoader
{
	protected override void OnManifestLoaded(Action<bool> complete, AssetLoaderInitProgressCallback progressCallback)
	{
		complete(true);
	}

	protected override IEnumerator LoadBundle(AssetManifestRecord record, Action<AssetBundle> loaded, Action<AssetErrorCode, string> failed)
	{
		using (WWW www = new WWW(record.GetBundleURL(_assetRoot)))
		{
			yield return www;
			if (!string.IsNullOrEmpty(www.error) || www.assetBundle == null)
			{
				failed(AssetErrorCode.UnableToLoadAsset, www.url + ": " + www.error);
			}
			else
			{
				loaded(www.assetBundle);
			}
		}
	}
}
