using NimbleJect;

/// <summary>
/// Asset module. Contains all bindings specific to Client/Asset.
/// </summary>
public class AssetModule : NimbleJect.Module
{
	/// <summary>
	/// Configure all bindings in this module.
	/// </summary>
	protected override void Configure()
	{
		// Asset Loaders & Loader Provider
		Bind<AssetLoaderProvider>();
		// Each loader gets its own binding with no scope, so it keeps NimbleJect's default
		// lifetime rather than the singleton scope given to the download classes below.
		Bind<EditorAssetLoader>();
		Bind<LocalBinaryAssetLoader>();
		Bind<WebAssetLoader>();
		Bind<LegacyWebAssetLoader>();
		Bind<WebPlayerAssetLoader>();

		// Asset Cache Manager
		Bind<IAssetCacheManager>().To<AssetCacheManager>();

		// Asset Manifest Loader
		if (WebPlayerSettings.IsWebPlayerMode)
		{
			// Web Player
			Bind<IAssetManifestLoader>().To<WebPlayerAssetManifestLoader>();
		}
		else
		{
			// Native Device
			Bind<IAssetManifestLoader>().To<AssetManifestLoader>();
		}

		// Asset Download Builder and supporting classes (shared between all builder instances)
		Bind<IAssetDownloadBuilder>().To<AssetDownloadBuilder>().In(Scope.SINGLETON);
		// These are singletons, so every builder instance shares one download, one target and one
		// dependency loader; any state they keep is seen by all downloads.
		Bind<IAssetDownload>().To<AssetDownload>().In(Scope.SINGLETON);
		Bind<IAssetDownloadTarget>().To<AssetDownloadTarget>().In(Scope.SINGLETON);
		Bind<IAssetDependencyLoader>().To<AssetDependencyLoader>().In(Scope.SINGLETON);

		// Resource Caches
		Bind<UnitInternalResourceCache>().In(Scope.SINGLETON);
		// All caches are singletons, so a resource loaded through one path is seen by every
		// consumer of that cache type.
		Bind<VFXInternalResourceCache>().In(Scope.SINGLETON);
		Bind<PrefabInternalResourceCache>().In(Scope.SINGLETON);
		Bind<AudioInternalResourceCache>().In(Scope.SINGLETON);
		Bind<TextureInternalResourceCache>().In(Scope.SINGLETON);
		Bind<EnvironmentInternalResourceCache>().In(Scope.SINGLETON);
		Bind<UIInternalResourceCache>().In(Scope.SINGLETON);
		Bind<CommonInternalResourceCache>().In(Scope.SINGLETON);
		Bind<MapInternalResourceCache>().In(Scope.SINGLETON);
		// Each cache is also the InternalResourceCache of its resource type (the first part of a
		// resource name), which is how the ResourceCache finds it.
		Bind<InternalResourceCache>().To<TextureInternalResourceCache>("tex");
		Bind<InternalResourceCache>().To<AudioInternalResourceCache>("audio");
		Bind<InternalResourceCache>().To<CommonInternalResourceCache>("common");
		Bind<InternalResourceCache>().To<UIInternalResourceCache>("ui");
		Bind<InternalResourceCache>().To<VFXInternalResourceCache>("vfx");
		Bind<InternalResourceCache>().To<UnitInternalResourceCache>("unit");
		Bind<InternalResourceCache>().To<MapInternalResourceCache>("map");
		Bind<InternalResourceCache>().To<EnvironmentInternalResourceCache>("env");
		Bind<InternalResourceCache>().To<PrefabInternalResourceCache>("prefab");

		// Resource Factories
		Bind<PrefabResourceFactory>().In(Scope.SINGLETON);
		// Factories are singletons like the caches beside them, keeping one factory per resource
		// kind for the whole client.
		Bind<AudioResourceFactory>().In(Scope.SINGLETON);
		Bind<EnvironmentResourceFactory>().In(Scope.SINGLETON);
		Bind<MapResourceFactory>().In(Scope.SINGLETON);
		Bind<TextureResourceFactory>().In(Scope.SINGLETON);
		Bind<UIResourceFactory>().In(Scope.SINGLETON);
		Bind<UnitResourceFactory>().In(Scope.SINGLETON);
		Bind<CommonResourceFactory>().In(Scope.SINGLETON);
		Bind<VFXResourceFactory>().In(Scope.SINGLETON);

		// Resource Cache
		Bind<ResourceCache>();

		// ResourceCacheUtil
		Bind<ResourceCacheUtil>();

		// Asset Unloader
		Bind<AssetUnloader>();

		// Asset Helper
		Bind<AssetHelper>();
	}
}
