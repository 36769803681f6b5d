using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// What the tests that run the game against the stand-in server share: the server on a free local
/// port, the engine reset with the device's files in a folder of the test's own, every host mapped
/// to the server, the game's start class in the first scene; and, after the test, all of it gone.
/// </summary>
public static class TestGame
{
	public static readonly string DATA_FILE = Path.Combine(AppContext.BaseDirectory, "GameData.json");

	public static GameServer StartServer(string dataPath, string dataFile = null)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		GameServer server = new GameServer(dataFile ?? DATA_FILE);
		server.Start(port);
		EngineHost.Reset();
		EngineHost.DataPath = dataPath;
		EngineHost.HostMap["*"] = "127.0.0.1:" + port;
		EngineHost.FirstScene = () => new GameObject("Main").AddComponent<Main>();
		return server;
	}

	/// <summary>
	/// The program's own reset lets go of what it holds in statics, as before a reboot.
	/// </summary>
	public static void Stop(GameServer server, string dataPath)
	{
		if (Injector.Instance != null)
		{
			Injector.Instance.Get<LifecycleController>().BroadcastReset();
		}
		EngineHost.Reset();
		EngineHost.HostMap.Clear();
		EngineHost.FirstScene = null;
		server.Dispose();
		if (Directory.Exists(dataPath))
		{
			Directory.Delete(dataPath, true);
		}
	}
}
