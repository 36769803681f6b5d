/*
 * Wraps the engine's PlayerPrefs in two key spaces. The shared methods use the key as given. The
 * per-player methods pass the key through PlayerKey, which puts the player id and a dot in front
 * of it, and then call the matching shared method. SetPlayerId must therefore come before any
 * per-player read or write, and a later call to it points those methods at another player's
 * values. Every write ends in SaveIf, which saves only when asked.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Preferences kept on the device (PlayerPrefs). The shared ones belong to the device; the others
/// to the signed-in player, whose id SetPlayerId gives. With save true a write is saved at once, else
/// at the next Save. Longs are kept as text and enums by name.
/// </summary>
public class LocalPrefs
{
	/// <summary>
	/// Prefix of every per-player key. While it is null, PlayerKey gives a key that begins with
	/// just the dot.
	/// </summary>
	private string _playerId;

	public void SetPlayerId(string playerId)
	{
		_playerId = playerId;
	}

	public bool HasKey(string key)
	{
		return HasSharedKey(PlayerKey(key));
	}

	public bool GetBool(string key, bool defaultValue = false)
	{
		return GetSharedBool(PlayerKey(key), defaultValue);
	}

	public int GetInt(string key, int defaultValue = 0)
	{
		return GetSharedInt(PlayerKey(key), defaultValue);
	}

	public long GetLong(string key, long defaultValue = 0)
	{
		return GetSharedLong(PlayerKey(key), defaultValue);
	}

	public string GetString(string key, string defaultValue = null)
	{
		return GetSharedString(PlayerKey(key), defaultValue);
	}

	public T GetEnum<T>(string key, T defaultValue) where T : struct
	{
		T value;
		// An absent key reads as null, and null fails to parse, so defaultValue comes back. A
		// stored name that T does not define also gives defaultValue.
		return Enum.TryParse(GetString(key, null), out value) ? value : defaultValue;
	}

	public void SetBool(string key, bool value, bool save = false)
	{
		SetSharedBool(PlayerKey(key), value, save);
	}

	public void SetInt(string key, int value, bool save = false)
	{
		SetSharedInt(PlayerKey(key), value, save);
	}

	public void SetLong(string key, long value, bool save = false)
	{
		SetSharedLong(PlayerKey(key), value, save);
	}

	public void SetString(string key, string value, bool save = false)
	{
		SetSharedString(PlayerKey(key), value, save);
	}

	public void SetEnum<T>(string key, T value, bool save = false) where T : struct
	{
		SetString(key, value.ToString(), save);
	}

	public bool HasSharedKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public bool GetSharedBool(string key, bool defaultValue = false)
	{
		// Bools are stored as the ints 1 and 0, and any stored value other than 0 reads as true.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	public int GetSharedInt(string key, int defaultValue = 0)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public long GetSharedLong(string key, long defaultValue = 0)
	{
		long value;
		// The invariant culture is used here and in SetSharedLong, so the text parses whatever the
		// device's culture is. Missing or unparseable text gives defaultValue.
		return long.TryParse(PlayerPrefs.GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}

	public string GetSharedString(string key, string defaultValue = null)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public void SetSharedBool(string key, bool value, bool save = false)
	{
		SetSharedInt(key, value ? 1 : 0, save);
	}

	public void SetSharedInt(string key, int value, bool save = false)
	{
		PlayerPrefs.SetInt(key, value);
		SaveIf(save);
	}

	public void SetSharedLong(string key, long value, bool save = false)
	{
		SetSharedString(key, value.ToString(CultureInfo.InvariantCulture), save);
	}

	public void SetSharedString(string key, string value, bool save = false)
	{
		PlayerPrefs.SetString(key, value);
		SaveIf(save);
	}

	public void DeleteSharedKey(string key, bool save = false)
	{
		PlayerPrefs.DeleteKey(key);
		SaveIf(save);
	}

	public void DeleteAll()
	{
		// Removes every key: the shared ones and the per-player ones of every player id.
		PlayerPrefs.DeleteAll();
	}

	public void Save()
	{
		PlayerPrefs.Save();
	}

	private string PlayerKey(string key)
	{
		// Example: player id "42" and key "Coins" give "42.Coins".
		return _playerId + "." + key;
	}

	private void SaveIf(bool save)
	{
		if (save)
		{
			PlayerPrefs.Save();
		}
	}
}
