using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the shared bundles of a manifest, those whose assets other bundles use, before anything
/// else, and keeps them loaded for the session.
/// </summary>
public class AssetDependencyLoader : ILoggable, IAssetDependencyLoader
{
	[Inject]
	private CoroutineCreator _coroutineCreator;

	private readonly List<CachedAssetBundle> _dependencies = new List<CachedAssetBundle>();

	public void Load(string assetRoot, AssetManifest manifest, AssetDependencyLoadCallback onComplete)
	{
		_coroutineCreator.StartCoroutine(LoadShared(assetRoot, manifest, onComplete));
	}

	private IEnumerator LoadShared(string assetRoot, AssetManifest manifest, AssetDependencyLoadCallback onComplete)
	{
		foreach (AssetManifestRecord record in manifest)
		{
			// Records already loaded under the same name are skipped, so calling Load again adds
			// no duplicates.
			if (!record.Shared || _dependencies.Exists(dependency => dependency.Name == record.Name))
			{
				continue;
			}
			using (WWW www = WWW.LoadFromCacheOrDownload(record.GetBundleURL(assetRoot), record.Version))
			{
				yield return www;
				if (!string.IsNullOrEmpty(www.error) || www.assetBundle == null)
				{
					this.LogError("Could not load the shared bundle " + record.Name + ": " + www.error);
					// The first failure ends the load, and onComplete runs once; bundles loaded
					// before it stay kept.
					onComplete(false);
					yield break;
				}
				_dependencies.Add(new CachedAssetBundle { AssetBundle = www.assetBundle, Name = record.Name, Shared = true });
			}
		}
		// Also reached with no shared records, so an empty manifest completes with true.
		onComplete(true);
	}
}
