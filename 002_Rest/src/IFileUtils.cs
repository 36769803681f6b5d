/// <summary>
/// File system abstraction over files, directories and storage paths, returning streams for reading
/// and writing.
/// </summary>
public interface IFileUtils
{
	string[] GetFiles(string path);

	bool FileExists(string path);

	System.IO.Stream CreateFile(string targetFile);

	System.IO.Stream OpenRead(string targetFile);

	/// <summary>
	/// Takes FileUtils.FileMode, not System.IO.FileMode, to choose how the stream opens.
	/// </summary>
	System.IO.Stream Open(string targetFile, FileUtils.FileMode mode);

	/// <summary>
	/// force is passed through to the implementation along with the path.
	/// </summary>
	void DeleteFile(string targetFile, bool force);

	string ReadFile(string targetFile);

    void SetLastWriteTimeUtc(string fullFilePath, System.DateTime dateTime);

    void SetNoBackupFlag(string filePath);

    void RemoveReadOnly(string targetFile);

	string[] GetDirectories(string path);

	bool DirectoryExists(string path);

	void CreateDirectory(string path);

	/// <summary>
	/// recursive chooses whether content below the path is removed too.
	/// </summary>
	void DeletePath(string targetPath, bool recursive);

	string GetProjectRoot();

	/// <summary>
	/// The path properties use lowercase names, unlike the methods above.
	/// </summary>
	string dataPath { get; }

	string temporaryCachePath { get; }
    
	string persistentDataPath { get; }
    
	string pathSeparator { get; }
}
