using System;
using UnityEngine;

/// <summary>
/// Keeps the bundle download cache in step with the asset version: with the config's version-delta
/// eviction on, a cache that holds another version than the current one is emptied.
/// </summary>
public class AssetCacheManager : ILoggable, IAssetCacheManager
{
	[Inject]
	private Config _config;
	[Inject]
	private AssetLoaderProvider _assetLoaderProvider;

	public void ManageCache(ManageCacheCompleteCallback completeCallback)
	{
		IAssetLoader assetLoader = _assetLoaderProvider.Get();
		bool invalidate = _config.GetClientAssetCacheVersionDeltaEvictionEnabled() && assetLoader.IsCached() && !assetLoader.IsCacheValid();
		if (invalidate)
		{
			this.Log("Asset cache holds version " + assetLoader.GetCachedAssetVersion() + ", now " + assetLoader.GetAssetVersion() + ": clearing it");
			assetLoader.InvalidateCache();
		}
		completeCallback(invalidate);
	}

	public void ClearCache(Action completeCallback)
	{
		ClearCache();
		if (completeCallback != null)
		{
			completeCallback();
		}
	}

	/// <summary>
	/// Empties the download cache and forgets the version it held; false when it could not be
	/// emptied.
	/// </summary>
	public bool ClearCache()
	{
		bool cleared = Caching.CleanCache();
		if (cleared)
		{
			PlayerPrefs.DeleteKey(AssetInfo.CACHED_ASSET_VERSION_KEY);
		}
		this.Log("ClearCache(): " + (cleared ? "cleared" : "not cleared"));
		return cleared;
	}
}
