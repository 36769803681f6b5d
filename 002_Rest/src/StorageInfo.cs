using System.IO;
using UnityEngine;

/// <summary>
/// The free space on the device where the program keeps its files.
/// </summary>
public class StorageInfo
{
	[Inject]
	private Config _config;

	/// <summary>
	/// True when the disk of the persistent data folder has at least the configured minimum free.
	/// </summary>
	public bool IsMinimumStorageAvailable()
	{
		DriveInfo drive = new DriveInfo(Path.GetFullPath(Application.persistentDataPath));
		return drive.AvailableFreeSpace >= _config.GetClientMinimumRequiredAvailableStorageBytes();
	}
}
