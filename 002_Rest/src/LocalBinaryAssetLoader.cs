using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads the assets from bundles that lie on the device: the asset path is a folder holding the
/// manifest and the bundle files, which are read as raw bytes and made into bundles. Nothing is
/// downloaded.
/// </summary>
public class LocalBinaryAssetLoader : WebAssetLoader
{
	public override void Initialize(string assetPath, int assetVersion, AssetLoaderInitCompleteCallback completedCallback = null, AssetLoaderInitProgressCallback progressCallback = null)
	{
		_assetRoot = assetPath;
		_assetVersion = assetVersion;
		bool success;
		try
		{
			_manifest = AssetManifest.FromBytes(File.ReadAllBytes(AssetInfo.GetManifestURL(assetPath)));
			success = true;
		}
		catch (Exception e)
		{
			this.LogError("Could not read the local asset manifest: " + e.Message);
			success = false;
		}
		if (completedCallback != null)
		{
			completedCallback(success);
		}
	}

	protected override IEnumerator LoadBundle(AssetManifestRecord record, Action<AssetBundle> loaded, Action<AssetErrorCode, string> failed)
	{
		string path = record.GetBundleURL(_assetRoot);
		byte[] bytes;
		try
		{
			bytes = File.ReadAllBytes(path);
		}
		catch (Exception e)
		{
			failed(AssetErrorCode.LocalBinaryRawByteLoadFailed, path + ": " + e.Message);
			yield break;
		}
		AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(bytes);
		if (assetBundle == null)
		{
			failed(AssetErrorCode.LocalBinaryCreateBundleFailed, path);
			yield break;
		}
		loaded(assetBundle);
	}
}
