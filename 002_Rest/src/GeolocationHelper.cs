/*
 * Keeps the device country code in local prefs and caches it in memory; a missing pref is cached
 * as an empty string.
 */
using System.Runtime.CompilerServices;

public class GeolocationHelper : ILoggable
{
    private const string DEVICE_COUNTRY_PREFS_KEY = "DeviceCountry";
    [Inject]
    private LocalPrefs _localPrefs;
    private string _cachedCountryCode;

    public string GetCountryCode()
    {
        return this._cachedCountryCode ?? (this._cachedCountryCode = this._localPrefs.GetString("DeviceCountry", string.Empty));
    }

    public void SetCountryCode(string countryCode = null)
    {
        this._localPrefs.SetString("DeviceCountry", countryCode, true);
        // Passing null clears the cache, so the next read goes back to prefs.
        this._cachedCountryCode = countryCode;
    }
}
