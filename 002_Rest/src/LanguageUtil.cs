/// <summary>
/// Converts between the game's languages and the codes and names the server and the texts use.
/// </summary>
public static class LanguageUtil
{
	/// <summary>
	/// The language the server sent for a guild, by its LanguageType name; English when the name is
	/// unknown.
	/// </summary>
	public static LanguageType ConvertLanguageStringToEnum(string language)
	{
		return EnumUtil.Parse(language, LanguageType.ENG_US);
	}

	public static string ConvertLanguageTypeToString(LanguageType language)
	{
		return language.ToString();
	}

	/// <summary>
	/// The localization key of the language's name.
	/// </summary>
	public static string GetLocKeyForLanguageType(LanguageType language)
	{
		return "LANGUAGE_" + language;
	}

	/// <summary>
	/// The two-letter code of the player's language, sent when signing in.
	/// </summary>
	public static string GetLanguageCode()
	{
		return DeviceUtil.GetDeviceLanguageCode();
	}
}
