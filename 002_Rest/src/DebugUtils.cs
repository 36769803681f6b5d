/*
 * Debug-only helpers that log through Log.Error and pause the Unity editor via Debug.Break; calls
 * compile away, arguments included, unless DEBUG_LEVEL_LOG is defined.
 */
using System.Diagnostics;
using Debug = UnityEngine.Debug;

/// <summary>
/// Debug utility functions.
/// </summary>
public class DebugUtils
{
	[Conditional("DEBUG_LEVEL_LOG")]
	public static void Assert(bool condition, string assertString, bool breakOnFail = true)
	{
		if (!condition)
		{
			Log.Error("Debug assert failed! " + assertString);
			if (breakOnFail)
			{
				Debug.Break();
			}
		}
	}

	[Conditional("DEBUG_LEVEL_LOG")]
	public static void Break(string assertString)
	{
		Log.Error("Debug break: " + assertString);
		Debug.Break();
	}
}
