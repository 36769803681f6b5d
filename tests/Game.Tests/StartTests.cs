using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>
/// The program's start, as the first scene runs it, against the stand-in server on a free local
/// port: boot, initial load, guest sign-in and main init lead to the main screen.
/// </summary>
[Collection("Engine")]
public class StartTests : IDisposable
{
	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));

	public void Dispose()
	{
		EngineHost.Reset();
		EngineHost.HostMap.Clear();
		EngineHost.FirstScene = null;
		if (Directory.Exists(_dataPath))
		{
			Directory.Delete(_dataPath, true);
		}
	}

	[Fact]
	public void TheStartReachesTheMainScreenWithTheSignedInPlayerFromTheServer()
	{
		string dataFile = Path.Combine(AppContext.BaseDirectory, "GameData.json");
		GameDataFile data = GameDataFile.Load(dataFile);
		int port = FreePort();
		using (GameServer server = new GameServer(dataFile))
		{
			server.Start(port);
			EngineHost.Reset();
			EngineHost.DataPath = _dataPath;
			EngineHost.HostMap["*"] = "127.0.0.1:" + port;
			EngineHost.FirstScene = () => new GameObject("Main").AddComponent<Main>();
			Application.LoadLevel(0);

			Assert.True(EngineHost.RunUntil(() => Injector.Instance != null && StateController.Instance.IsStateActive(typeof(MainScreenState)), 120f));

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
	}

	private static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}
}
