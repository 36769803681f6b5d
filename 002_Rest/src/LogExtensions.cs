using UnityEngine;

/// <summary>
/// Logging for an ILoggable through the engine's log, each line led by the logging class's name.
/// The context object, where one is passed, is not written.
/// </summary>
public static class LogExtensions
{
	public static void Log(this ILoggable loggable, object message, Object context = null)
	{
		Debug.Log(Line(loggable, message));
	}

	public static void LogInfo(this ILoggable loggable, object message, Object context = null)
	{
		Debug.Log(Line(loggable, message));
	}

	public static void LogOutput(this ILoggable loggable, object message, Object context = null)
	{
		Debug.Log(Line(loggable, message));
	}

	public static void LogWarning(this ILoggable loggable, object message, Object context = null)
	{
		Debug.LogWarning(Line(loggable, message));
	}

	public static void LogError(this ILoggable loggable, object message, Object context = null)
	{
		Debug.LogError(Line(loggable, message));
	}

	private static string Line(ILoggable loggable, object message)
	{
		return "[" + loggable.GetType().Name + "] " + message;
	}
}
