using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the game's assets from bundles on the asset server. Initialize reads the manifest of the
/// asset version, loads the shared bundles, then downloads into the download cache every bundle it
/// lacks at its version (with the console's simulated failure) and reports the progress. An asset
/// is asked for by its resource name (ResourceName: "type.asset.bundle", or "type.asset" for an
/// asset in a bundle of its own name): its bundle, found in the manifest, is loaded once from the
/// cache and kept until unloaded, and the asset of that full name is taken from it. The bundle
/// "resources" stands for the resources built into the game.
/// </summary>
public class WebAssetLoader : IAssetLoader
{
	[Inject]
	protected IAssetManifestLoader _manifestLoader;
	[Inject]
	protected IAssetDependencyLoader _dependencyLoader;
	[Inject]
	protected IAssetDownloadBuilder _downloadBuilder;
	[Inject]
	protected IAssetCacheManager _assetCacheManager;
	[Inject]
	protected AssetHelper _assetHelper;
	[Inject]
	protected CoroutineCreator _coroutineCreator;

	protected string _assetRoot;
	protected int _assetVersion;
	protected AssetManifest _manifest;
	protected AssetLoaderInitProgress _progress = new AssetLoaderInitProgress();

	/// <summary>
	/// The bundles loaded or being loaded (AssetBundle still null), by name.
	/// </summary>
	private readonly Dictionary<string, CachedAssetBundle> _bundles = new Dictionary<string, CachedAssetBundle>();

	public virtual void Initialize(string assetPath, int assetVersion, AssetLoaderInitCompleteCallback completedCallback = null, AssetLoaderInitProgressCallback progressCallback = null)
	{
		_assetRoot = assetPath;
		_assetVersion = assetVersion;
		this.Log("Initialize(" + assetPath + ", " + assetVersion + ")");
		Action<bool> complete = success =>
		{
			if (completedCallback != null)
			{
				completedCallback(success);
			}
		};
		_assetCacheManager.ManageCache(cacheInvalidated => _manifestLoader.LoadManifest(assetPath, assetVersion, (manifest, success, errorMessage) =>
		{
			if (!success)
			{
				complete(false);
				return;
			}
			_manifest = manifest;
			_dependencyLoader.Load(assetPath, manifest, dependenciesLoaded =>
			{
				if (dependenciesLoaded)
				{
					OnManifestLoaded(complete, progressCallback);
				}
				else
				{
					complete(false);
				}
			});
		}));
	}

	/// <summary>
	/// With the manifest and the shared bundles in, the web loader downloads the rest before it
	/// reports that it is ready.
	/// </summary>
	protected virtual void OnManifestLoaded(Action<bool> complete, AssetLoaderInitProgressCallback progressCallback)
	{
		DownloadBundles(complete, progressCallback);
	}

	/// <summary>
	/// Downloads every bundle of the manifest that the cache lacks; once all are in, the cache holds
	/// this asset version.
	/// </summary>
	protected void DownloadBundles(Action<bool> complete, AssetLoaderInitProgressCallback progressCallback)
	{
		_downloadBuilder.Build(_assetRoot, _manifest, (download, built) =>
		{
			download.EnableFailureSimulator(_assetHelper.GetAssetDownloadSimulatedFailureRate(), _assetHelper.GetAssetDownloadSimulatedFailureResult());
			download.Download(progress =>
			{
				_progress = progress;
				if (progressCallback != null)
				{
					progressCallback(progress);
				}
			}, (finished, success) =>
			{
				if (success && built)
				{
					PlayerPrefs.SetInt(AssetInfo.CACHED_ASSET_VERSION_KEY, _assetVersion);
				}
				complete(success && built);
			});
		});
	}

	public void GetObject(string assetName, ObjectLoadedCallback completedCallback, ObjectProgressCallback progressCallback = null, ObjectErrorCallback errorCallback = null)
	{
		ResourceName resourceName = ResourceName.ParseResourceName(assetName);
		if (resourceName == null)
		{
			Fail(errorCallback, AssetErrorCode.BadResourceName, "not a resource name", assetName);
			return;
		}
		_coroutineCreator.StartCoroutine(LoadObject(resourceName, completedCallback, progressCallback, errorCallback));
	}

	public void GetObjectAndInstantiate(string assetName, PrefabCreatedCallback completedCallback, PrefabProgressCallback progressCallback = null, PrefabErrorCallback errorCallback = null, ObjectLoadedCallback handleOriginalObjectCallback = null)
	{
		GetObject(assetName, (loadedObject, name) =>
		{
			if (handleOriginalObjectCallback != null)
			{
				handleOriginalObjectCallback(loadedObject, name);
			}
			GameObject instance = loadedObject is GameObject ? (GameObject)UnityEngine.Object.Instantiate(loadedObject) : null;
			if (instance == null)
			{
				this.LogError("Could not instantiate " + name + ": not a prefab");
				if (errorCallback != null)
				{
					errorCallback(AssetErrorCode.UnableToInstantiateAsset, "not a prefab", name);
				}
				return;
			}
			completedCallback(instance, name);
		}, (progress, name) =>
		{
			if (progressCallback != null)
			{
				progressCallback(progress, name);
			}
		}, (code, message, name) =>
		{
			if (errorCallback != null)
			{
				errorCallback(code, message, name);
			}
		});
	}

	/// <summary>
	/// Loads the asset from its bundle, the bundle first if it is not loaded yet; requests for a
	/// bundle being loaded wait for it.
	/// </summary>
	protected virtual IEnumerator LoadObject(ResourceName name, ObjectLoadedCallback completedCallback, ObjectProgressCallback progressCallback, ObjectErrorCallback errorCallback)
	{
		UnityEngine.Object loadedObject;
		if (name.BundleName == ResourceName.RESOURCES_LOAD_BUNDLE_NAME)
		{
			loadedObject = Resources.Load(name.FullName);
		}
		else
		{
			AssetManifestRecord record = _manifest == null ? null : _manifest.GetRecord(name.BundleName);
			if (record == null)
			{
				Fail(errorCallback, AssetErrorCode.ManifestRecordNotFound, "no bundle " + name.BundleName + " in the manifest", name.FullName);
				yield break;
			}
			CachedAssetBundle bundle;
			if (!_bundles.TryGetValue(record.Name, out bundle))
			{
				bundle = new CachedAssetBundle { Name = record.Name, Shared = record.Shared };
				_bundles[record.Name] = bundle;
				CachedAssetBundle loading = bundle;
				_coroutineCreator.StartCoroutine(LoadBundle(record, assetBundle => loading.AssetBundle = assetBundle, (code, message) =>
				{
					this.LogError("Could not load bundle " + record.Name + ": " + message);
					_bundles.Remove(record.Name);
				}));
			}
			bundle.NumAssetsCurrentlyLoading++;
			while (bundle.AssetBundle == null && _bundles.ContainsValue(bundle))
			{
				yield return null;
			}
			bundle.NumAssetsCurrentlyLoading--;
			if (bundle.AssetBundle == null)
			{
				Fail(errorCallback, AssetErrorCode.UnableToLoadAsset, "could not load bundle " + record.Name, name.FullName);
				yield break;
			}
			loadedObject = bundle.AssetBundle.Load(name.FullName);
		}
		if (loadedObject == null)
		{
			Fail(errorCallback, AssetErrorCode.UnableToLoadAsset, "no such asset in bundle " + name.BundleName, name.FullName);
			yield break;
		}
		if (progressCallback != null)
		{
			progressCallback(1f, name.FullName);
		}
		completedCallback(loadedObject, name.FullName);
	}

	/// <summary>
	/// The bundle of the record from the download cache, downloaded if it is not there.
	/// </summary>
	protected virtual IEnumerator LoadBundle(AssetManifestRecord record, Action<AssetBundle> loaded, Action<AssetErrorCode, string> failed)
	{
		using (WWW www = WWW.LoadFromCacheOrDownload(record.GetBundleURL(_assetRoot), record.Version))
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

	protected void Fail(ObjectErrorCallback errorCallback, AssetErrorCode code, string message, string assetName)
	{
		this.LogError("Could not load " + assetName + " (" + code + "): " + message);
		if (errorCallback != null)
		{
			errorCallback(code, message, assetName);
		}
	}

	/// <summary>
	/// Unloads the bundle of the asset, unless an asset is being loaded from it.
	/// </summary>
	public void Unload(string assetName, bool unloadAll = true)
	{
		ResourceName name = ResourceName.ParseResourceName(assetName);
		CachedAssetBundle bundle;
		if (name != null && _bundles.TryGetValue(name.BundleName, out bundle) && bundle.AssetBundle != null && bundle.NumAssetsCurrentlyLoading == 0)
		{
			bundle.AssetBundle.Unload(unloadAll);
			_bundles.Remove(name.BundleName);
		}
	}

	/// <summary>
	/// The engine unloads single assets; a prefab goes with the unused assets.
	/// </summary>
	public void UnloadObject(string assetName, UnityEngine.Object asset)
	{
		if (asset != null && !(asset is GameObject))
		{
			Resources.UnloadAsset(asset);
		}
	}

	public void UnloadInstantiated(string assetName, UnityEngine.Object asset)
	{
		if (asset != null)
		{
			UnityEngine.Object.Destroy(asset);
		}
	}

	/// <summary>
	/// Unloads every loaded bundle that no asset is being loaded from; the assets taken from them
	/// stay.
	/// </summary>
	public void UnloadAll()
	{
		foreach (CachedAssetBundle bundle in new List<CachedAssetBundle>(_bundles.Values))
		{
			if (bundle.AssetBundle != null && bundle.NumAssetsCurrentlyLoading == 0)
			{
				bundle.AssetBundle.Unload(false);
				_bundles.Remove(bundle.Name);
			}
		}
	}

	public AssetLoaderInitProgress GetProgress()
	{
		return _progress;
	}

	public string GetAssetRoot()
	{
		return _assetRoot;
	}

	public int GetAssetVersion()
	{
		return _assetVersion;
	}

	public int GetCachedAssetVersion()
	{
		return PlayerPrefs.GetInt(AssetInfo.CACHED_ASSET_VERSION_KEY, 0);
	}

	public bool IsCached()
	{
		return GetCachedAssetVersion() > 0;
	}

	public bool IsCacheValid()
	{
		return GetCachedAssetVersion() == _assetVersion;
	}

	public void InvalidateCache()
	{
		_assetCacheManager.ClearCache();
	}

	/// <summary>
	/// The web loader has every bundle downloaded by the end of Initialize.
	/// </summary>
	public virtual void StartBackgroundDownload()
	{
	}

	public void Reset()
	{
		UnloadAll();
		_manifest = null;
	}
}
