using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The localization bundles the server offers, and where the client keeps them.
/// </summary>
public class LocalizationDO : DomainObject
{
	/// <summary>
	/// The bundle version the metadata reply names as the newest.
	/// </summary>
	public string LatestLocalizationBundleVersion { get; set; }

	/// <summary>
	/// The folder of a bundle version's files: "Localization/VERSION" under the persistent data
	/// path.
	/// </summary>
	private static string GetBundleDirectory(string version)
	{
		return Path.Combine(Application.persistentDataPath, "Localization", version ?? string.Empty);
	}

	/// <summary>
	/// Writes each bundle, in the order sent, as "INDEX.bytes" in the version's folder, replacing
	/// what the folder held.
	/// </summary>
	public void WriteLocalizationBundlesToDisk(List<byte[]> bundles, string version)
	{
		string directory = GetBundleDirectory(version);
		if (Directory.Exists(directory))
		{
			Directory.Delete(directory, true);
		}
		Directory.CreateDirectory(directory);
		for (int i = 0; i < bundles.Count; i++)
		{
			File.WriteAllBytes(Path.Combine(directory, i + ".bytes"), bundles[i]);
		}
	}
}
