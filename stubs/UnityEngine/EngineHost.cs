// Engine stand-in: the host's side of the engine (for examples/Player and the tests only): settings, frames and input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const int DefaultScreenWidth = 1024, DefaultScreenHeight = 768;

		/// <summary>
		/// The device's network: outside host name (or "host:port") -> local "127.0.0.1:PORT" that answers it
		/// (over plain http; give "https://127.0.0.1:PORT" to keep https). "*" maps every host not listed. A request to a host that is neither mapped nor local fails
		/// with an error and is never sent, so nothing leaves this machine.
		/// </summary>
		public static Dictionary<string, string> HostMap { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		/// <summary>The folder Resources.Load reads (default: Resources beside the running assembly).</summary>
		public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
		/// <summary>Application.persistentDataPath (temporaryCachePath is its Cache folder).</summary>
		public static string DataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-player-data");
		/// <summary>Run as a web player: Application.isWebPlayer true, isEditor false, a web player platform.</summary>
		public static bool IsWebPlayer { get; set; }
		/// <summary>Application.absoluteURL when running as a web player.</summary>
		public static string AbsoluteURL { get; set; } = "http://127.0.0.1/player.unity3d";
		/// <summary>Builds the first scene (level 0), e.g. a GameObject holding the game's start script; Application.LoadLevel(0) builds it again.</summary>
		public static Action FirstScene { get; set; }
		/// <summary>Application.version.</summary>
		public static string Version { get; set; } = "1.0";
		public static int ScreenWidth { get; set; } = DefaultScreenWidth;
		public static int ScreenHeight { get; set; } = DefaultScreenHeight;
		/// <summary>Set by Application.Quit: the host should stop running frames.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>The live scene objects.</summary>
		public static IList<GameObject> SceneObjects { get { return Scene.Objects.Where(g => !g.destroyed).ToList(); } }

		/// <summary>Unloads the scene (OnDisable/OnDestroy), and resets time, input, pending calls and posted work, loaded resources, the log callback and the screen size.</summary>
		public static void Reset()
		{
			Scene.Clear();
			Coroutines.Clear();
			Invocations.Clear();
			FrameSynchronizationContext.Instance.Clear();
			Resources.ClearCache();
			Application.ClearLogCallback();
			Time.Reset();
			Input.Reset();
			GUIUtility.hotControl = GUIUtility.keyboardControl = 0;
			Event.current = null;
			ScreenWidth = DefaultScreenWidth;
			ScreenHeight = DefaultScreenHeight;
			QuitRequested = false;
		}

		public static void RunFrame(float deltaTime = 1f / 30f) { PlayerLoop.RunFrame(deltaTime); }

		/// <summary>While a WWW request is in flight, frames are paced at real time so the reply can come.</summary>
		static void Paced(float deltaTime)
		{
			PlayerLoop.RunFrame(deltaTime);
			if (WWW.InFlight > 0) Thread.Sleep((int)(deltaTime * 1000f));
		}

		public static void RunFrames(int count, float deltaTime = 1f / 30f)
		{
			for (int i = 0; i < count && !QuitRequested; i++) Paced(deltaTime);
		}

		public static void RunFor(float seconds, float deltaTime = 1f / 30f)
		{
			for (float t = 0f; t < seconds - deltaTime / 2f && !QuitRequested; t += deltaTime) Paced(deltaTime);
		}

		/// <summary>Runs frames until <paramref name="done"/> holds (true) or <paramref name="maxSeconds"/> of game time pass (false).</summary>
		public static bool RunUntil(Func<bool> done, float maxSeconds, float deltaTime = 1f / 30f)
		{
			for (float t = 0f; ; t += deltaTime)
			{
				if (done()) return true;
				if (t >= maxSeconds || QuitRequested) return false;
				Paced(deltaTime);
			}
		}

		/// <summary>The application goes to the background (true) or comes back (false): OnApplicationPause on the active scripts.</summary>
		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }
		/// <summary>The application loses (false) or gains (true) focus: OnApplicationFocus on the active scripts.</summary>
		public static void Focus(bool focused) { Broadcast("OnApplicationFocus", focused); }

		static void Broadcast(string message, bool value)
		{
			foreach (MonoBehaviour b in Scene.Behaviours()) if (b.gameObject.activeInHierarchy) LifeCycle.Call(b, message, value);
		}

		// Input, in GUI coordinates (origin top left, y down); it applies at the start of the next frame.
		public static void MouseDown(float x, float y) { Input.MouseDown(x, y, 0); }
		public static void MouseUp(float x, float y) { Input.MouseUp(x, y, 0); }
		public static void MoveMouse(float x, float y) { Input.MoveMouse(x, y); }

		/// <summary>Press, one frame, release, one frame.</summary>
		public static void Tap(float x, float y)
		{
			MouseDown(x, y);
			RunFrame();
			MouseUp(x, y);
			RunFrame();
		}

		/// <summary>A KeyDown and KeyUp event for each character, all in the next frame (and Input.inputString).</summary>
		public static void TypeText(string text)
		{
			foreach (char c in text) Input.Key(KeyFor(c), c, true, true);
		}

		/// <summary>KeyDown and KeyUp of one key in the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.Key(key, '\0', true, true); }

		static KeyCode KeyFor(char c)
		{
			if (c >= 'a' && c <= 'z') return (KeyCode)c;
			if (c >= 'A' && c <= 'Z') return (KeyCode)char.ToLowerInvariant(c);
			if (c >= '0' && c <= '9') return KeyCode.Alpha0 + (c - '0');
			switch (c)
			{
				case ' ': return KeyCode.Space;
				case '\n': return KeyCode.Return;
				case '\t': return KeyCode.Tab;
				case '\b': return KeyCode.Backspace;
				default: return KeyCode.None;
			}
		}

		/// <summary>The URL with its host replaced as HostMap says; null when the host is neither mapped nor local.</summary>
		public static string MapUrl(string url)
		{
			if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || (uri.Scheme != "http" && uri.Scheme != "https")) return url;
			string target;
			if (!HostMap.TryGetValue(uri.Host + ":" + uri.Port, out target) && !HostMap.TryGetValue(uri.Host, out target))
			{
				if (uri.IsLoopback) return url;
				if (!HostMap.TryGetValue("*", out target)) return null;
			}
			return (target.Contains("://") ? target.TrimEnd('/') : "http://" + target) + uri.PathAndQuery;
		}
	}
}
