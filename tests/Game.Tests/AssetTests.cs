using System;
using System.IO;
using System.Linq;
using Protos;
using UnityEngine;
using Xunit;

/// <summary>
/// The asset system against the stand-in's asset server (stubs/GameServer/assets) on a free local
/// port: the manifest and bundles of the initial load, the resource caches the screens use, the
/// download's failure rules.
/// </summary>
[Collection("Engine")]
public class AssetTests : IDisposable
{
	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "asset-tests-" + Guid.NewGuid().ToString("N"));
	private readonly GameServer _server;

	public AssetTests()
	{
		_server = TestGame.StartServer(_dataPath);
	}

	public void Dispose()
	{
		Application.RegisterLogCallback(null);
		TestGame.Stop(_server, _dataPath);
	}

	[Fact]
	public void TheInitialLoadReadsTheManifestFromTheResourceServerAndDumpcacheListsTheScreensResources()
	{
		Assert.True(TestGame.StartGame());

		IAssetLoader loader = Injector.Instance.Get<AssetLoaderProvider>().Get();
		Assert.Equal(Injector.Instance.Get<Client>().GetResourceServer() + "/bundles/1", loader.GetAssetRoot());
		Assert.True(loader.IsCacheValid());
		IConsole console = Injector.Instance.Get<IConsole>();
		console.ExecuteCommand("dumpcache");
		string dump = string.Join("\n", console.GetLogHistory().Select(line => line.message));
		Assert.Contains("prefab.MainMenuContainer: 1 instances, 1 held", dump);
		Assert.Contains("vfx.fx_packopen: 1 instances, 1 held", dump);
		Assert.Contains("env.main_screen_scene_pre: 1 instances, 1 held", dump);
	}

	// A shared resource (a texture) is loaded once for all who ask; it stays while one holds it.
	[Fact]
	public void AResourceAskedForTwiceIsLoadedOnceAndUnloadedWhenTheLastHolderReleasesIt()
	{
		Assert.True(TestGame.StartGame());
		ResourceCache cache = Injector.Instance.Get<ResourceCache>();
		int loaded = 0;

		ResourceHandle first = cache.GetResource("tex.Rune_Epic", (handle, payload) => loaded++);
		ResourceHandle second = cache.GetResource("tex.Rune_Epic", (handle, payload) => loaded++);
		Assert.True(EngineHost.RunUntil(() => loaded == 2, 10f));

		Assert.Same(first, second);
		Assert.Equal(2, first.GetRefCount());
		Assert.NotNull(first.Get());
		first.Release();
		Assert.Same(first, cache.GetResource("tex.Rune_Epic"));
		first.Release();
		first.Release();
		Assert.NotSame(first, cache.GetResource("tex.Rune_Epic"));
	}

	// "type.asset" lies in the bundle "asset", "type.asset.bundle" in "bundle".
	[Fact]
	public void TheManifestMapsAResourceNameToItsBundle()
	{
		Assert.True(TestGame.StartGame());
		IAssetLoader loader = Injector.Instance.Get<AssetLoaderProvider>().Get();
		string loaded = null;
		AssetErrorCode? error = null;

		loader.GetObject("tex.Ico_Power", (asset, name) => loaded = asset.name);
		loader.GetObject("tex.Ico_Power.nosuchbundle", (asset, name) => { }, null, (code, message, name) => error = code);
		Assert.True(EngineHost.RunUntil(() => loaded != null && error != null, 10f));

		Assert.Equal("tex.Ico_Power", loaded);
		Assert.Equal(AssetErrorCode.ManifestRecordNotFound, error);
	}

	// Incompatible assets are allowed one failure (config): the bundle is tried again, and the
	// second failure ends the download with that result.
	[Fact]
	public void ADownloadThatFailsUnderAFailureRuleIsRetriedThenReported()
	{
		Injector injector = new Injector(new BootModule());
		RawAssetManifest raw = new RawAssetManifest { Version = 1 };
		raw.Records.Add(new RawAssetManifestRecord { Name = "softcurrency", Version = 1 });
		int retries = 0;
		Application.RegisterLogCallback((message, stackTrace, type) => retries += message.Contains("Retrying softcurrency") ? 1 : 0);
		IAssetDownload result = null;
		bool success = true;

		injector.Get<IAssetDownloadBuilder>().Build(AssetInfo.GetFullAssetPath(null, "1"), new AssetManifest(raw), (download, built) =>
		{
			download.EnableFailureSimulator(1f, AssetDownloadResult.FAILURE_INCOMPATIBLE_ASSETS);
			download.Download(null, (done, ok) => { result = done; success = ok; });
		});
		Assert.True(EngineHost.RunUntil(() => result != null, 10f));

		Assert.False(success);
		Assert.Equal(1, retries);
		Assert.Equal(AssetDownloadResult.FAILURE_INCOMPATIBLE_ASSETS, result.GetResult());
		Assert.StartsWith("softcurrency: ", result.GetErrorMessage());
	}
}
