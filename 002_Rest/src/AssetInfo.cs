/// <summary>
/// Where the asset files live. The asset root of a version is the asset path (by default the
/// resource server's bundle folder, WebPlayerSettings.GetBundleAssetsUrl) followed by the subpath
/// the server names in its metadata; the manifest and one file a bundle lie under it.
/// </summary>
public static class AssetInfo
{
	/// <summary>
	/// The folder of the bundles, on the resource server as on the device.
	/// </summary>
	public const string LOCAL_BUNDLE_PATH_NAME = "bundles";
	public const string MANIFEST_FILE_NAME = "manifest.bytes";
	public const string BUNDLE_FILE_EXTENSION = ".unity3d";
	/// <summary>
	/// The player pref that holds the asset version whose bundles are all in the download cache.
	/// </summary>
	public const string CACHED_ASSET_VERSION_KEY = "AssetLoader_CachedAssetVersion";

	/// <summary>
	/// The asset path and the subpath joined; an empty asset path stands for the resource server's
	/// bundle folder.
	/// </summary>
	public static string GetFullAssetPath(string assetPath, string assetSubpath)
	{
		string basePath = string.IsNullOrEmpty(assetPath) ? WebPlayerSettings.GetBundleAssetsUrl() : assetPath;
		return string.IsNullOrEmpty(assetSubpath) ? basePath : basePath + FileUtils.PATH_SEPARATOR + assetSubpath;
	}

	public static string GetBundleURL(string assetRoot, string bundleName)
	{
		return assetRoot + FileUtils.PATH_SEPARATOR + bundleName + BUNDLE_FILE_EXTENSION;
	}

	public static string GetManifestURL(string assetRoot)
	{
		return assetRoot + FileUtils.PATH_SEPARATOR + MANIFEST_FILE_NAME;
	}
}
