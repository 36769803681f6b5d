using System;
using Object = UnityEngine.Object;

/// <summary>
/// Logging for code that is not an ILoggable (static helpers, and files that alias Debug to Log),
/// through the engine's log. The context object, where one is passed, is not written.
/// </summary>
public static class Log
{
	public static void Debug(object message, Object context = null)
	{
		UnityEngine.Debug.Log(message);
	}

	public static void Info(object message, Object context = null)
	{
		UnityEngine.Debug.Log(message);
	}

	public static void Warning(object message, Object context = null)
	{
		UnityEngine.Debug.LogWarning(message);
	}

	public static void Error(object message, Object context = null)
	{
		UnityEngine.Debug.LogError(message);
	}

	public static void Exception(Exception exception)
	{
		UnityEngine.Debug.LogException(exception);
	}
}
