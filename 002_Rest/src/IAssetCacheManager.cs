/// <summary>
/// Cache contract with callback-based ManageCache and ClearCache, plus a synchronous ClearCache
/// that returns a bool.
/// </summary>
public interface IAssetCacheManager
{
    void ManageCache(ManageCacheCompleteCallback completeCallback);
    void ClearCache(System.Action completeCallback);

    bool ClearCache();
}
