/// <summary>
/// One downloadable manifest entry: Populate fills it from a manifest record, Download fetches it
/// and reports through a callback, and getters expose its name, version, size, progress and state.
/// </summary>
public interface IAssetDownloadTarget
{

    void Populate(string assetRoot, AssetManifestRecord manifestRecord, CoroutineCreator coroutineCreator = null, TimeInfo timeInfo = null);
    /// <summary>
    /// By default the failure simulator rate is 0, with FAILURE_GENERAL as the simulated result.
    /// </summary>
    void Download(AssetDownloadTargetCallback completeCallback, float simulatedFailureRate = 0.0f, AssetDownloadResult simulatedFailureResult = AssetDownloadResult.FAILURE_GENERAL);
    void Cancel();
    void MarkAsUsed();
    /// <summary>
    /// Overload of Cancel that also takes the result to record.
    /// </summary>
    void Cancel(AssetDownloadResult result);

    string GetName();
    int GetVersion();
    int GetSize();
    bool IsShared();
    string GetErrorMessage();
    float GetProgress();
    long GetLastProgressTimestamp();
    bool IsDone();
    bool IsCached();
    AssetDownloadResult GetResult();

}
