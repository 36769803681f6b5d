using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using iGUI;
using UnityEngine;
using Xunit;
using Zeus.UI;

/// <summary>
/// The PVE map, matchmaking and the Nexus hub, from the program's start against the stand-in server
/// on a free local port, tapped as a person would.
/// </summary>
[Collection("Engine")]
public class MapTests : IDisposable
{
	private const float MAX_SECONDS = 120f;
	private const int GOLD = (int)CurrencyEnum.Gold;
	private const int KEY = (int)CurrencyEnum.Key;

	private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "map-tests-" + Guid.NewGuid().ToString("N"));
	private readonly GameServer _server;

	public MapTests()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		_server = new GameServer(Path.Combine(AppContext.BaseDirectory, "GameData.json"));
		_server.Start(port);
		EngineHost.Reset();
		EngineHost.DataPath = _dataPath;
		EngineHost.HostMap["*"] = "127.0.0.1:" + port;
		EngineHost.FirstScene = () => new GameObject("Main").AddComponent<Main>();
		Application.LoadLevel(0);
		Assert.True(EngineHost.RunUntil(() => Injector.Instance != null && StateController.Instance.IsStateActive(typeof(MainScreenState)) && UIC.IsVisible<MainScreenView>(), MAX_SECONDS));
	}

	public void Dispose()
	{
		Injector.Instance.Get<LifecycleController>().BroadcastReset();
		EngineHost.Reset();
		EngineHost.HostMap.Clear();
		EngineHost.FirstScene = null;
		_server.Dispose();
		if (Directory.Exists(_dataPath))
		{
			Directory.Delete(_dataPath, true);
		}
	}

	private static Domain Domain
	{
		get { return Injector.Instance.Get<Domain>(); }
	}

	[Fact]
	public void APveNodeBattleSendsTheSquadAndItsFirstWinUpdatesTheMapAndPaysItsAward()
	{
		int gold = Domain.Player.CurrencyOnHand(GOLD);
		StateController.Instance.EnterState<BattleMapScreenState>();
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMapScreenView>(), MAX_SECONDS));
		Assert.Equal("MAP_MAP1_NODE_1_NAME", Label("NodeTitleLabel"));
		Tap("AboutCloseButton");

		Tap("BMGoButton");
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMatchmakingScreenView>(), MAX_SECONDS));
		Tap("FightButton");

		MapStatusDO map = Domain.PVEStatus.CurrentMap;
		Assert.True(EngineHost.RunUntil(() => map.CurrentNodeStep == 2, MAX_SECONDS));
		Assert.Equal(1, map.GetNodeAtIndex(0).Wins);
		Assert.Equal(gold + 100, Domain.Player.CurrencyOnHand(GOLD));
	}

	[Fact]
	public void AProvingGroundsBattleAgainstTheMatchedOpponentWinsItsTrophiesAndAward()
	{
		int gold = Domain.Player.CurrencyOnHand(GOLD);
		StateController.Instance.EnterState<BattleMatchmakingScreenState>(new Hashtable { { BattleMatchmakingScreenView.BATTLE_MODE_INFO_KEY, BattleMode.PVP } });
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<BattleMatchmakingScreenView>(), MAX_SECONDS));
		Assert.Equal("Rival", Label("OpponentNameLabel"));

		Tap("FightButton");

		Assert.True(EngineHost.RunUntil(() => Domain.Player.Trophies == 10, MAX_SECONDS));
		Assert.Equal(gold + 50, Domain.Player.CurrencyOnHand(GOLD));
	}

	[Fact]
	public void UnlockingANexusEventFromTheHubSpendsItsKey()
	{
		UIC.ShowView<PVEHubPopupView>();
		Assert.True(EngineHost.RunUntil(() => UIC.IsVisible<PVEHubPopupView>(), MAX_SECONDS));
		NexusMapEventDO nexus = Domain.NexusMapEventCollection.FindNexusMapEvent("nexus-1");
		Assert.True(nexus.IsLocked);
		Assert.Equal(1, Domain.Player.CurrencyOnHand(KEY));

		Tap("NexusEvent_unlockEventButton");
		Tap("ConfirmButtonYes");

		Assert.True(EngineHost.RunUntil(() => nexus.IsUnlocked, MAX_SECONDS));
		Assert.Equal(0, Domain.Player.CurrencyOnHand(KEY));
	}

	/// <summary>
	/// The enabled element of that name on screen, found as the Player finds it.
	/// </summary>
	private static iGUIElement Element(string name)
	{
		foreach (iGUIElement element in UnityEngine.Object.FindObjectsOfType<iGUIElement>())
		{
			if (element.variableName == name && element.enabled && element.root != null && element.root.enabled)
			{
				return element;
			}
		}
		throw new InvalidOperationException("No element " + name + " on screen");
	}

	private static string Label(string name)
	{
		return Element(name).label.text;
	}

	private static void Tap(string name)
	{
		Rect rect = Element(name).getAbsoluteRect();
		EngineHost.Tap(rect.center.x, rect.center.y);
		EngineHost.RunFor(1f);
	}
}
