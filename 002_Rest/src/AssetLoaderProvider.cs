/// <summary>
/// Picks one asset loader from the client's asset mode on the first call and caches it, so every
/// later Get returns that same instance and ignores both arguments.
/// </summary>
public class AssetLoaderProvider : ILoggable, IProvider<IAssetLoader>
{
	[Inject]
	private IInjector _injector;
	[Inject]
	private Client _client;

	private IAssetLoader _assetLoader;

	public IAssetLoader Get(string name = null, string objectName = null)
	{
		if (_assetLoader != null)
		{
			return _assetLoader;
		}

		AssetMode assetMode = _client.GetAssetMode();

		if (assetMode == AssetMode.WEB_ASSETS)
		{
			// The web player flag is read only on the first call, because the result is cached.
			if (WebPlayerSettings.IsWebPlayerMode)
			{
				_assetLoader = _injector.Get<WebPlayerAssetLoader>(null, null);
			}
			else
			{
				_assetLoader = _injector.Get<WebAssetLoader>(null, null);
			}
		}
		else if (assetMode == AssetMode.LOCAL_ASSETS)
		{
			_assetLoader = _injector.Get<LocalBinaryAssetLoader>(null, null);
		}
		else if (assetMode == AssetMode.EDITOR_ASSETS)
		{
			_assetLoader = _injector.Get<EditorAssetLoader>(null, null);
		}
		else if (assetMode == AssetMode.LEGACY_WEB_ASSETS)
		{
			_assetLoader = _injector.Get<LegacyWebAssetLoader>(null, null);
		}
		else
		{
			// Any mode not matched above falls back to WebAssetLoader and logs an error. The
			// fallback is cached like the others.
			_assetLoader = _injector.Get<WebAssetLoader>(null, null);
			this.LogError("*** NO ASSET LOADER CONFIGURED, DEFAULTING TO: " + _assetLoader.GetType().Name + " ***", null);
		}

		return _assetLoader;
	}
}
