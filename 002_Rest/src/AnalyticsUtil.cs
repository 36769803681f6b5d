/*
 * Builds a browser-style user agent from Unity's reported device model and OS string, using a
 * fixed Safari template for iOS and a fixed Chrome template for Android. It also folds a client id
 * into a 32-bit hash and builds a lower-cased language-country code.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public class AnalyticsUtil
{
    /// <summary>
    /// Matches every character except ASCII letters.
    /// </summary>
    private static readonly Regex IOS_DEVICE_NAME_REGEX = new Regex("[^a-zA-Z]");
    /// <summary>
    /// Matches everything except digits and dots, leaving only the version number.
    /// </summary>
    private static readonly Regex IOS_VERSION_REGEX = new Regex("[^\\d\\.]");
    /// <summary>
    /// Group 1 captures the OS name and version before the slash, group 2 the token after it, and
    /// groups 3 and 4 the two parts inside the parentheses.
    /// </summary>
    private static readonly Regex ANDROID_OS_REGEX = new Regex("^\\s*([\\w\\s\\.]+?)\\s*\\/\\s*([\\w\\-]+)\\s*\\((\\w+)\\/(\\w+)\\)\\s*$");

    private const string USER_AGENT_PRODUCT_ID = "Mozilla/5.0";
    private const string OS_FALLBACK_IOS = "iPhone OS 7.0";
    private const string OS_FALLBACK_ANDROID = "Android OS 4.3 / API-18 (JSS15R/804956)";
    private const string DEVICE_NAME_FALLBACK_IOS = "iPhone5,1";
    private const string DEVICE_NAME_FALLBACK_ANDROID = "asus Nexus 7";

    /// <summary>
    /// Do not instantiate
    /// </summary>
    public AnalyticsUtil()
    { }

    public static string BuildUserAgent(Platform platform,
                                        string operatingSystem,
                                        string deviceName)
    {
        string userAgent = null;

        if (platform == Platform.iOS)
        {
            // Remove all non-alpha characters (e.g. iPhone6,2 ==> iPhone)
            string cleanName = IOS_DEVICE_NAME_REGEX.Replace(deviceName, string.Empty);

            // Replace dots with underscores and remove prefix (e.g. iPhone OS 6.0 ==> OS 6_0)
            string cleanOS = operatingSystem.Replace("iPhone ", string.Empty).Replace(".", "_");

            // Remove all "iPhone OS" from the value (e.g. iPhone OS 6.0 ==> 6.0)
            string cleanVersion = IOS_VERSION_REGEX.Replace(operatingSystem, string.Empty);
            
            // Platforms other than iOS and Android skip both branches, so the method returns null
            // for them.
            userAgent = string.Format(
                "{0} ({1}; CPU {2} like Mac OS X) AppleWebKit/537.51.1 (KHTML, like Gecko) Version/{3} Mobile/11A465 Safari/9537.53",
                USER_AGENT_PRODUCT_ID, cleanName, cleanOS, cleanVersion);
        }
        else if (platform == Platform.Android)
        {
            // Example: "Android OS 4.3 / API-18 (JSS15R/804956)" becomes "Android 4.3 / API-18
            // (JSS15R/804956)". The regex then gives group 1 "Android 4.3" and group 3 "JSS15R".
            string cleanOS = operatingSystem.Replace(" OS", string.Empty);
            string buildNumber = string.Empty;

            // If the Android OS string is parseable, strip out the Android OS version and build number
            Match match = ANDROID_OS_REGEX.Match(cleanOS);

            if (match.Success)
            {
                cleanOS = match.Groups[1].Value;
                // Only the first token inside the parentheses is used as the build id. The text
                // after its slash is dropped.
                buildNumber = " Build/" + match.Groups[3].Value;
            }
            else
            {
                // Not parseable, strip the enclosing parens
                cleanOS = cleanOS.Replace("(", string.Empty).Replace(")", string.Empty);
            }

            // On Android, deviceName goes into the string as it is, unlike the letters-only name
            // used on iOS.
            userAgent = string.Format(
                "{0} (Linux; {1}; {2}{3}) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/27.0.1453.111 Safari/537.36",
                USER_AGENT_PRODUCT_ID, cleanOS, deviceName, buildNumber);
        }

        return userAgent;
    }

    public static string GetDeviceName(Platform platform)
    {
        // Unity's reported value is returned whatever platform is passed.
        return SystemInfo.deviceModel;
    }
    
    public static string GetOperatingSystem(Platform platform)
    {
        return SystemInfo.operatingSystem;
    }
    
    /// <summary>
    /// Derived FNV1a
    /// </summary>
    public static uint HashClientId(string clientId)
    {
        // These are the 32-bit FNV-1a offset basis and, below, the FNV prime. Multiplication wraps
        // modulo 2^32.
        uint hash = 2166136261;
        byte chr;

        foreach (char c in clientId)
        {
            // Only the low 8 bits of each UTF-16 char are kept. Characters that share a low byte
            // therefore hash alike.
            chr = (byte)c;
            hash = (hash ^ chr) * 16777619;
        }

        // Simple data masking
        hash += hash << 13;
        // These shift-add and shift-xor rounds spread the input bits across the whole 32-bit
        // result.
        hash ^= hash >> 7;
        hash += hash << 3;
        hash ^= hash >> 17;
        hash += hash << 5;

        return hash;
    }

    /// <summary>
    /// Format: language[-country] (lower-cased)
    /// </summary>
    public static string BuildLanguageCode()
    {
        // Joins the two codes with a hyphen and lower-cases the result, e.g. "EN" and "US" give
        // "en-us".
        return (DeviceUtil.GetDeviceLanguageCode() + "-" + DeviceUtil.GetDeviceCountryCode()).ToLower();
    }
}
