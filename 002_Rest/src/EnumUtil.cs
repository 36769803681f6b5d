using System;

/// <summary>
/// Typed helpers around System.Enum.
/// </summary>
public static class EnumUtil
{
	/// <summary>
	/// The value with the given name; throws when no value has that name.
	/// </summary>
	public static T Parse<T>(string value) where T : struct
	{
		return (T)Enum.Parse(typeof(T), value);
	}

	/// <summary>
	/// The value with the given name, or defaultValue when the text names none.
	/// </summary>
	public static T Parse<T>(string value, T defaultValue) where T : struct
	{
		T result;
		return Enum.TryParse(value, out result) && Enum.IsDefined(typeof(T), result) ? result : defaultValue;
	}

	public static T[] GetValues<T>()
	{
		return (T[])Enum.GetValues(typeof(T));
	}
}
