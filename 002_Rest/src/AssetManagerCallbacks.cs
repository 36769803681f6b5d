/// Asset download target callback.
public delegate void AssetDownloadTargetCallback(
    IAssetDownloadTarget target, bool success);

/// Asset loader init progress callback.
public delegate void AssetLoaderInitProgressCallback(
    AssetLoaderInitProgress progress);

/// Asset loader init complete callback.
public delegate void AssetLoaderInitCompleteCallback(bool success);

/// Asset download callback.
public delegate void AssetDownloadCallback(
    IAssetDownload assetDownload, bool success);

/// Asset manifest load callback.
public delegate void AssetManifestLoadCallback(
    AssetManifest manifest, bool success, string errorMessage = null);
