/// <summary>
/// Signature for the callback that reports when cache management finishes, passing whether the
/// asset cache was invalidated.
/// </summary>
public delegate void ManageCacheCompleteCallback(bool assetCacheInvalidated);
