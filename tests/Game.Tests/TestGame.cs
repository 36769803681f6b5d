using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using iGUI;
using UnityEngine;
using Xunit;

/// <summary>
/// What the tests that run the game against the stand-in server share: the server on a free local
/// port, the engine reset with the device's files in a folder of the test's own, every host mapped
/// to the server, the game's start class in the first scene; and, after the test, all of it gone.
/// And what they find, tap and read on screen, as a person would (test classes use it with
/// `using static TestGame;`).
/// </summary>
public static class TestGame
{
	private const float MAX_SECONDS = 120f;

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
	/// Starts the server on a copy of the game data in the test's folder, changed as given.
	/// </summary>
	public static GameServer StartServer(string dataPath, Func<string, string> change)
	{
		Directory.CreateDirectory(dataPath);
		string dataFile = Path.Combine(dataPath, "GameData.json");
		File.WriteAllText(dataFile, change(File.ReadAllText(DATA_FILE)));
		return StartServer(dataPath, dataFile);
	}

	/// <summary>
	/// The change to the game data that ends its PVP event long ago, so that no event is running.
	/// </summary>
	public static string EndThePvpEvent(string data)
	{
		return data.Replace("\"EndTime\": 4102444800, \"MaxBanners\": 0,", "\"EndTime\": 1000, \"MaxBanners\": 0,");
	}

	/// <summary>
	/// Loads the first scene, as the player starts the game, and runs frames until its main screen
	/// shows. The last test's injector stays until the start makes a new one, which the game is then
	/// run by.
	/// </summary>
	public static bool StartGame()
	{
		Injector before = Injector.Instance;
		Application.LoadLevel(0);
		return EngineHost.RunUntil(() => MainScreenShownBy(before), MAX_SECONDS);
	}

	/// <summary>
	/// The main screen of an injector made after the given one shows.
	/// </summary>
	public static bool MainScreenShownBy(Injector before)
	{
		return Injector.Instance != before && StateController.Instance.IsStateActive(typeof(MainScreenState)) && UIC.IsVisible<MainScreenView>();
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

	/// <summary>
	/// The enabled behaviours of that type on the active objects.
	/// </summary>
	public static IEnumerable<T> Shown<T>() where T : Behaviour
	{
		return EngineHost.SceneObjects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).Where(e => e.enabled);
	}

	/// <summary>
	/// The enabled elements of that name on screen, the topmost view's first, each view's in order.
	/// </summary>
	public static List<iGUIElement> Shown(string name)
	{
		return Shown<iGUIElement>().Where(e => e.variableName == name && e.root != null && Enabled(e.transform))
			.OrderBy(e => e.root.depth).ToList();
	}

	/// <summary>
	/// The topmost enabled element of that name on screen, or null.
	/// </summary>
	public static iGUIElement Find(string name)
	{
		return Shown(name).FirstOrDefault();
	}

	/// <summary>
	/// The topmost enabled element of that name on screen; the test fails without one.
	/// </summary>
	public static iGUIElement Element(string name)
	{
		iGUIElement found = Find(name);
		Assert.True(found != null, "No element " + name + " on screen");
		return found;
	}

	/// <summary>
	/// Whether the elements on the object and on all above it are enabled.
	/// </summary>
	public static bool Enabled(Transform t)
	{
		return t == null || (t.GetComponents<iGUIElement>().All(e => e.enabled) && Enabled(t.parent));
	}

	/// <summary>
	/// The label text, or a text area's value, of the topmost enabled element of that name.
	/// </summary>
	public static string Text(string name)
	{
		iGUIElement element = Element(name);
		return element is iGUITextarea ? ((iGUITextarea)element).value : element.label.text;
	}

	/// <summary>
	/// Taps the nth (from 1) enabled element of that name, topmost view first, once it shows.
	/// </summary>
	public static void Tap(string name, int n = 1)
	{
		EngineHost.RunUntil(() => Shown(name).Count >= n, MAX_SECONDS);
		List<iGUIElement> shown = Shown(name);
		Assert.True(shown.Count >= n, "No element " + name + " on screen");
		Tap(shown[n - 1]);
	}

	/// <summary>
	/// Taps the centre of the element, then lets 2 seconds pass.
	/// </summary>
	public static void Tap(iGUIElement element)
	{
		Vector2 centre = element.getAbsoluteRect().center;
		EngineHost.Tap(centre.x, centre.y);
		EngineHost.RunFor(2f);
	}

	/// <summary>
	/// Taps the element of that name once it shows and types the text into it.
	/// </summary>
	public static void TapAndType(string name, string text)
	{
		Tap(name);
		EngineHost.TypeText(text);
		EngineHost.RunFor(0.5f);
	}

	public static void TapAndType(iGUIElement element, string text)
	{
		Tap(element);
		EngineHost.TypeText(text);
		EngineHost.RunFor(0.5f);
	}
}
