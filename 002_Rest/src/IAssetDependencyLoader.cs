/*
 * Contract for loading an asset root's dependencies described by a manifest, with a completion
 * callback.
 */
#region using

#endregion // using

public interface IAssetDependencyLoader
{
    void Load(string assetRoot, AssetManifest manifest, AssetDependencyLoadCallback onComplete);
}
