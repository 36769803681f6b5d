using System.Collections.Generic;

/// <summary>
/// Helpers on dictionaries.
/// </summary>
public static class DictionaryExtensions
{
	/// <summary>
	/// Copies every entry of other into the dictionary; an entry of other replaces one under the
	/// same key.
	/// </summary>
	public static void Merge<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, Dictionary<TKey, TValue> other)
	{
		foreach (KeyValuePair<TKey, TValue> entry in other)
		{
			dictionary[entry.Key] = entry.Value;
		}
	}
}
