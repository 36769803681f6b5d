/// <summary>
/// The manifest loader of the web player, which has no device storage to keep a manifest in: it
/// reads the manifest from the asset root every time.
/// </summary>
public class WebPlayerAssetManifestLoader : AssetManifestLoader
{
	protected override bool IsCachingEnabled()
	{
		return false;
	}
}
