using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The program's start, as the first scene runs it, against the stand-in server on a free local
/// port: boot, initial load, guest sign-in and main init lead to the main screen.
/// </summary>
[Collection("Engine")]
public class StartTests : IDisposable
{
	private const float MAX_SECONDS = 120f;

	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
	private GameServer _server;

	public StartTests()
	{
		_server = TestGame.StartServer(_dataPath);
	}

	/// <summary>
	/// The program's own reset lets go of what it holds in statics, as before a reboot.
	/// </summary>
	public void Dispose()
	{
		TestGame.Stop(_server, _dataPath);
	}

	[Fact]
	public void TheStartReachesTheMainScreenWithTheSignedInPlayerFromTheServer()
	{
		GameDataFile data = GameDataFile.Load(TestGame.DATA_FILE);

		Assert.True(TestGame.StartGame());

		Domain domain = Injector.Instance.Get<Domain>();
		Assert.False(string.IsNullOrEmpty(domain.Authentication.AuthId));
		Assert.Equal(data.Player.Id, domain.Player.Id);
		Assert.Equal(data.Player.Name, domain.Player.Name);
		foreach (Protos.InventoryItem item in data.Player.Inventory.Item)
		{
			Assert.Equal(item.Quantity, domain.Player.CurrencyOnHand(item.Id));
		}
		Assert.True(UIC.IsVisible<MainScreenView>());
		Assert.Null(UIC.GetView<LoadingScreenView>(true, false));
	}

	[Fact]
	public void AMainScreenSceneThatFailsToLoadStillLeadsToTheMainScreen()
	{
		TestGame.Stop(_server, _dataPath);
		_server = TestGame.StartServer(_dataPath, data => data.Replace("\"Config\": [", "\"Config\": [ { \"Key\": \"clientMainScreenScene\", \"Value\": \"env.no_such_scene_pre\" },"));

		Assert.True(TestGame.StartGame());
		Assert.Null(Injector.Instance.Get<WorldSceneSystem>().CurrentScene);
	}

	[Fact]
	public void ARebootStartsAgainFromTheStartClassWithANewInjector()
	{
		Assert.True(TestGame.StartGame());
		Injector first = Injector.Instance;

		first.Get<LifecycleController>().Reboot();

		Assert.True(EngineHost.RunUntil(() => TestGame.MainScreenShownBy(first), MAX_SECONDS));
	}
}
