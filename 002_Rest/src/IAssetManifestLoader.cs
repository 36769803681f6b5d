/// <summary>
/// Loads the asset manifest for a root and version, delivering it through a completion callback.
/// </summary>
public interface IAssetManifestLoader
{
    void LoadManifest(string assetRoot,
                      int assetVersion,
                      AssetManifestLoadCallback completeCallback);
}
