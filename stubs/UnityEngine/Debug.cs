// Engine stand-in: Unity's Debug class, writing to the console and raising Application's log callback.
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { Write(LogType.Log, message, null); }
		/// <summary>
		/// Here and below, context is ignored; Unity highlights that object when its console entry
		/// is selected.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.ToString()); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }

		/// <summary>Pauses the editor; the stand-in only logs it.</summary>
		public static void Break() { Write(LogType.Log, "Debug.Break", null); }
		/// <summary>
		/// Draws nothing here; Unity shows the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

		static void Write(LogType type, object message, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			switch (type)
			{
				case LogType.Log: Console.WriteLine(text); break;
				case LogType.Warning: Console.WriteLine("Warning: " + text); break;
				default: Console.Error.WriteLine(type + ": " + (stackTrace ?? text)); break;
			}
			Application.RaiseLog(text, stackTrace ?? new StackTrace(2, false).ToString(), type);
		}
	}

	public enum LogType
	{
		Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4
	}
}
