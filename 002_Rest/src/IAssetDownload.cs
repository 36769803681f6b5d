/// <summary>
/// Batch download contract: targets are collected through Add, Download runs them with progress and
/// completion callbacks, and the batch can be paused, resumed, cancelled and queried.
/// </summary>
public interface IAssetDownload
{
    void Add(IAssetDownloadTarget target);

    void Download(
        AssetLoaderInitProgressCallback progressCallback,
        AssetDownloadCallback completeCallback);

    void Pause();
    void Resume();
    void Cancel();
    int GetDownloadCount();
    int GetDownloadSize();
    bool GetSuccess();
    void EnableFailureSimulator(float simulatedFailureRate, AssetDownloadResult simulatedFailureResult);
    string GetErrorMessage();
    AssetDownloadResult GetResult();
}
