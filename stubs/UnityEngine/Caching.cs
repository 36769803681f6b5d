// Engine stand-in: the download cache of asset bundles: one file per URL and version, under the temporary cache folder.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Caching
	{
		public static bool IsVersionCached(string url, int version) { return File.Exists(FileFor(url, version)); }

		public static bool MarkAsUsed(string url, int version)
		{
			string file = FileFor(url, version);
			if (!File.Exists(file)) return false;
			File.SetLastWriteTimeUtc(file, DateTime.UtcNow);
			return true;
		}

		/// <summary>Deletes every cached bundle.</summary>
		public static bool CleanCache()
		{
			if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
			return true;
		}

		static string Folder { get { return Path.Combine(Application.temporaryCachePath, "AssetBundles"); } }

		/// <summary>The file that holds that version of the URL's download.</summary>
		internal static string FileFor(string url, int version)
		{
			byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(url));
			return Path.Combine(Folder, Convert.ToHexString(hash) + "_" + version);
		}

		internal static void Store(string file, byte[] body)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllBytes(file, body);
		}
	}
}
