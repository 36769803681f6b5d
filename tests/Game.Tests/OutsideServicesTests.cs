using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>
/// The outside services from the program's start, against the stand-in server (game server and
/// Synergy endpoints) on a free local port: sign-in and tracking, and real-money purchases, which
/// the stand-ins answer unpaid.
/// </summary>
[Collection("Engine")]
public class OutsideServicesTests : IDisposable
{
	private const float MAX_SECONDS = 120f;

	private readonly string _dataFile = Path.Combine(AppContext.BaseDirectory, "GameData.json");
	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "outside-services-tests-" + Guid.NewGuid().ToString("N"));
	private readonly GameServer _server;

	public OutsideServicesTests()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		_server = new GameServer(_dataFile);
		_server.Start(port);
		EngineHost.Reset();
		EngineHost.DataPath = _dataPath;
		EngineHost.HostMap["*"] = "127.0.0.1:" + port;
		EngineHost.FirstScene = () => new GameObject("Main").AddComponent<Main>();
	}

	public void Dispose()
	{
		if (Injector.Instance != null)
		{
			Injector.Instance.Get<LifecycleController>().BroadcastReset();
		}
		EngineHost.Reset();
		EngineHost.IsWebPlayer = false;
		EngineHost.HostMap.Clear();
		EngineHost.FirstScene = null;
		_server.Dispose();
		if (Directory.Exists(_dataPath))
		{
			Directory.Delete(_dataPath, true);
		}
	}

	// The web player asks the director for the hosts, the user server for its device id, and posts
	// its events with the Synergy id the game server returned at sign-in and that device id.
	[Fact]
	public void TheWebPlayerPostsItsTrackingWithTheUserIdTheServerReturned()
	{
		EngineHost.IsWebPlayer = true;
		int before = SynergyEndpoints.Events.Count;

		Assert.True(Start());

		Domain domain = Injector.Instance.Get<Domain>();
		Assert.Equal(GameDataFile.Load(_dataFile).Player.SynergyId, domain.Player.SynergyId);
		Assert.True(EngineHost.RunUntil(() => SynergyEndpoints.Events.Skip(before).Any(e => e["uid"] == domain.Player.SynergyId && e["deviceId"] != null), MAX_SECONDS));
	}

	// A real-money purchase from the store: the editor's through the Nimble bridge, the web
	// player's through a Facebook payment. Both answer unpaid, so the game server credits nothing.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ARealMoneyPurchaseThatAnswersUnpaidCreditsNothing(bool webPlayer)
	{
		EngineHost.IsWebPlayer = webPlayer;
		Assert.True(Start());
		Domain domain = Injector.Instance.Get<Domain>();
		PrototypeSynergyService synergy = Injector.Instance.Get<PrototypeSynergyService>();
		int gems = domain.Player.CurrencyOnHand((int)CurrencyEnum.Gems);
		PrototypeSynergyService.PurchaseResult? result = null;

		Injector.Instance.Get<StorePurchaseHelper>().Purchase("item-gem-pack", PurchaseLocationEnum.StoreTabsPopupView);
		Action<PrototypeSynergyService.PurchaseResult> helperCallback = synergy.UserPurchaseItemCallback;
		synergy.UserPurchaseItemCallback = r =>
		{
			result = r;
			helperCallback(r);
		};

		Assert.True(EngineHost.RunUntil(() => result != null, MAX_SECONDS));
		Assert.Equal(PrototypeSynergyService.PurchaseResult.FAILURE_PURCHASE_CANCELLED, result);
		Assert.False(synergy.IsTransactionInProgress());
		Assert.Equal(0, _server.Calls("StoreRpc/BuyItem"));
		Assert.Equal(gems, domain.Player.CurrencyOnHand((int)CurrencyEnum.Gems));
	}

	/// <summary>
	/// Loads the first scene and runs frames until the main screen of a new injector shows.
	/// </summary>
	private static bool Start()
	{
		Injector before = Injector.Instance;
		Application.LoadLevel(0);
		return EngineHost.RunUntil(() => Injector.Instance != before && StateController.Instance.IsStateActive(typeof(MainScreenState)) && UIC.IsVisible<MainScreenView>(), MAX_SECONDS);
	}
}
