using UnityEngine;

/// <summary>
/// Lets go of the loaded bundles and of the assets nothing uses any more, when memory runs low.
/// </summary>
public class AssetUnloader : ILoggable
{
	[Inject]
	private AssetLoaderProvider _assetLoaderProvider;

	public void UnloadUnused()
	{
		this.Log("Unloading bundles and unused assets");
		_assetLoaderProvider.Get().UnloadAll();
		Resources.UnloadUnusedAssets();
	}
}
