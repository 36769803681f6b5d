/// <summary>
/// Builds a download for a manifest under an asset root and reports through onComplete; useCache
/// defaults to true.
/// </summary>
public interface IAssetDownloadBuilder
{
    void Build(
        string assetRoot,
        AssetManifest manifest,
        AssetDownloadCallback onComplete,
        bool useCache = true);

    void Pause();
    void Resume();
    void Cancel();
    bool IsActive();
}
