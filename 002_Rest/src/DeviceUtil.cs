using System.Globalization;
using UnityEngine;

/// <summary>
/// Facts about the device the game runs on.
/// </summary>
public static class DeviceUtil
{
	/// <summary>
	/// The device's own lasting id, which keys the guest account.
	/// </summary>
	public static string GetDeviceId()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	/// <summary>
	/// Two-letter code of the device's language, e.g. "en".
	/// </summary>
	public static string GetDeviceLanguageCode()
	{
		return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
	}

	/// <summary>
	/// Two-letter code of the device's country, e.g. "US".
	/// </summary>
	public static string GetDeviceCountryCode()
	{
		return RegionInfo.CurrentRegion.TwoLetterISORegionName;
	}
}
