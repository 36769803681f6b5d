// Engine stand-in: the running application, as in the editor's play mode (or a web player when the host asks).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		static LogCallback logCallback;
		[ThreadStatic] static bool inLogCallback;

		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return !EngineHost.IsWebPlayer; } }
		public static bool isWebPlayer { get { return EngineHost.IsWebPlayer; } }
		public static RuntimePlatform platform
		{
			get
			{
				if (EngineHost.IsWebPlayer) return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXWebPlayer : RuntimePlatform.WindowsWebPlayer;
				return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXEditor : OperatingSystem.IsWindows() ? RuntimePlatform.WindowsEditor : RuntimePlatform.LinuxEditor;
			}
		}
		public static string persistentDataPath { get { return Folder(EngineHost.DataPath); } }
		public static string temporaryCachePath { get { return Folder(Path.Combine(EngineHost.DataPath, "Cache")); } }
		public static string version { get { return EngineHost.Version; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		/// <summary>The page the web player runs in; empty elsewhere.</summary>
		public static string absoluteURL { get { return EngineHost.IsWebPlayer ? EngineHost.AbsoluteURL : ""; } }

		static string Folder(string path)
		{
			Directory.CreateDirectory(path);
			return path;
		}

		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
		public static void ExternalCall(string functionName, params object[] args) { Console.WriteLine("Application.ExternalCall: " + functionName + "(" + string.Join(", ", args) + ")"); }
		public static void ExternalEval(string script) { Console.WriteLine("Application.ExternalEval: " + (script.Length > 80 ? script.Substring(0, 80) + "..." : script)); }

		/// <summary>Calls OnApplicationQuit on the scene's scripts and tells the host to stop.</summary>
		public static void Quit()
		{
			if (EngineHost.QuitRequested) return;
			EngineHost.QuitRequested = true;
			foreach (MonoBehaviour b in Scene.Behaviours()) LifeCycle.Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		/// <summary>At the end of the frame the scene is unloaded (but for the objects kept by DontDestroyOnLoad) and the level is built again; level 0 is EngineHost.FirstScene.</summary>
		public static void LoadLevel(int index)
		{
			if (index != 0 || EngineHost.FirstScene == null) { Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings."); return; }
			Scene.LoadLevelAtEndOfFrame(EngineHost.FirstScene);
		}

		/// <summary>One callback receives every log message (null unregisters it).</summary>
		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback handler = logCallback;
			if (handler == null || inLogCallback) return;
			inLogCallback = true;
			try { handler(condition, stackTrace, type); }
			catch (Exception e) { Console.Error.WriteLine("Exception in the log callback: " + e); }
			finally { inLogCallback = false; }
		}

		internal static void ClearLogCallback() { logCallback = null; }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16
	}

	public enum NetworkReachability
	{
		NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2
	}
}
