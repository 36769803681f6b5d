using System;

/// <summary>
/// The asset loader of the web player: Initialize reads the manifest and the shared bundles only,
/// so the game starts at once; a bundle is downloaded when an asset of it is first asked for, and
/// StartBackgroundDownload brings the rest into the download cache meanwhile.
/// </summary>
public class WebPlayerAssetLoader : WebAssetLoader
{
	protected override void OnManifestLoaded(Action<bool> complete, AssetLoaderInitProgressCallback progressCallback)
	{
		complete(true);
	}

	public override void StartBackgroundDownload()
	{
		DownloadBundles(success => this.Log("Background download " + (success ? "done" : "failed")), null);
	}
}
