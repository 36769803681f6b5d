/// <summary>
/// Reads the texture format names the server sends.
/// </summary>
public static class TexFormatUtil
{
	/// <summary>
	/// The format with the given name, any case; UNKNOWN for an empty or unknown name.
	/// </summary>
	public static TexFormat ParseToTexFormat(string texFormat)
	{
		TexFormat result;
		return System.Enum.TryParse(texFormat, true, out result) ? result : TexFormat.UNKNOWN;
	}
}
