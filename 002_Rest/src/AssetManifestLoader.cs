using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Reads the manifest of an asset version from the asset root (AssetInfo.GetManifestURL). With
/// manifest caching on (config), a manifest once read is kept on the device and read from there the
/// next time the same root and version are asked for. A manifest of another version than the one
/// asked for is refused.
/// </summary>
public class AssetManifestLoader : ILoggable, IAssetManifestLoader
{
	private static readonly Regex UNSAFE_FILE_NAME_CHARACTERS = new Regex("[^A-Za-z0-9]");

	[Inject]
	protected CoroutineCreator _coroutineCreator;
	[Inject]
	protected Config _config;

	public void LoadManifest(string assetRoot, int assetVersion, AssetManifestLoadCallback completeCallback)
	{
		_coroutineCreator.StartCoroutine(Load(assetRoot, assetVersion, completeCallback));
	}

	protected virtual bool IsCachingEnabled()
	{
		return _config.GetClientAssetManifestCachingEnabled();
	}

	private IEnumerator Load(string assetRoot, int assetVersion, AssetManifestLoadCallback completeCallback)
	{
		string error;
		string cacheFile = IsCachingEnabled() ? Path.Combine(Application.persistentDataPath, "manifest_" + UNSAFE_FILE_NAME_CHARACTERS.Replace(assetRoot, "_") + "_" + assetVersion + ".bytes") : null;
		if (cacheFile != null && File.Exists(cacheFile))
		{
			AssetManifest cached = Read(File.ReadAllBytes(cacheFile), assetVersion, out error);
			if (cached != null)
			{
				completeCallback(cached, true);
				yield break;
			}
			this.LogWarning("Cached manifest dropped: " + error);
			File.Delete(cacheFile);
		}

		string url = AssetInfo.GetManifestURL(assetRoot);
		using (WWW www = new WWW(url))
		{
			yield return www;
			if (!string.IsNullOrEmpty(www.error))
			{
				this.LogError("Could not load the asset manifest " + url + ": " + www.error);
				completeCallback(null, false, www.error);
				yield break;
			}
			AssetManifest manifest = Read(www.bytes, assetVersion, out error);
			if (manifest == null)
			{
				this.LogError("Invalid asset manifest " + url + ": " + error);
				completeCallback(null, false, error);
				yield break;
			}
			if (cacheFile != null)
			{
				File.WriteAllBytes(cacheFile, www.bytes);
			}
			this.Log("Asset manifest " + url + ": " + manifest.Count + " bundles");
			completeCallback(manifest, true);
		}
	}

	private static AssetManifest Read(byte[] bytes, int assetVersion, out string error)
	{
		AssetManifest manifest;
		try
		{
			manifest = AssetManifest.FromBytes(bytes);
		}
		catch (Exception e)
		{
			error = e.Message;
			return null;
		}
		if (manifest.Version != assetVersion)
		{
			error = "manifest of version " + manifest.Version + ", expected " + assetVersion;
			return null;
		}
		error = null;
		return manifest;
	}
}
