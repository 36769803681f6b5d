/// <summary>
/// File constants shared by the file system wrappers (IFileUtils).
/// </summary>
public static class FileUtils
{
	public const string PATH_SEPARATOR = "/";

	/// <summary>
	/// How Open treats the file, as System.IO.FileMode.
	/// </summary>
	public enum FileMode
	{
		CreateNew = 1,
		Create,
		Open,
		OpenOrCreate,
		Truncate,
		Append
	}
}
