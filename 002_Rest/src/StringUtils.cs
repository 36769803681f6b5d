using System;

/// <summary>
/// String helpers that the framework's string class lacks.
/// </summary>
public static class StringUtils
{
	/// <summary>
	/// Whether value occurs in source under the given comparison; a null source or value never does.
	/// </summary>
	public static bool Contains(string source, string value, StringComparison comparison)
	{
		return source != null && value != null && source.IndexOf(value, comparison) >= 0;
	}
}
