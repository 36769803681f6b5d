using System;

/// <summary>
/// String helpers missing from the framework the game was first built on.
/// </summary>
public static class StringUtils
{
	public static bool Contains(string text, string value, StringComparison comparison)
	{
		return text != null && value != null && text.IndexOf(value, comparison) >= 0;
	}
}
