// Stand-in for the game's asset server: the manifest and the bundles of the asset folder (assets/ beside the program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Protos;

/// <summary>
/// Answers the GET requests under /assets/ (the client's resource server). A request for
/// ".../VERSION/manifest.bytes" gets the RawAssetManifest of assets/manifest.txt at the asset
/// version that the folder before the file names (the metadata's AssetSubpath); a request for
/// ".../NAME.unity3d" gets a blank bundle when the manifest lists NAME, else 404.
/// manifest.txt lists one bundle a line: "NAME", or "NAME shared" for a bundle others depend on;
/// '#' starts a comment.
/// </summary>
public static class AssetFiles
{
	private const string PREFIX = "/assets/";
	private const string MANIFEST_FILE = "manifest.bytes";
	private const string BUNDLE_EXTENSION = ".unity3d";
	private static readonly string MANIFEST_LIST = Path.Combine(AppContext.BaseDirectory, "assets", "manifest.txt");

	/// <summary>
	/// False when the request is not for an asset file; else it is answered.
	/// </summary>
	public static bool Answer(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath;
		if (context.Request.HttpMethod != "GET" || !path.StartsWith(PREFIX))
		{
			return false;
		}
		string[] parts = path.Trim('/').Split('/');
		string file = parts[parts.Length - 1];
		int version;
		if (parts.Length < 2 || !int.TryParse(parts[parts.Length - 2], out version))
		{
			version = 1;
		}
		RawAssetManifest manifest = ReadManifest(version);
		byte[] body = null;
		if (file == MANIFEST_FILE)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new GameSerializer().Serialize(stream, manifest);
				body = stream.ToArray();
			}
		}
		else if (file.EndsWith(BUNDLE_EXTENSION) && manifest.Records.Exists(record => record.Name + BUNDLE_EXTENSION == file))
		{
			body = new byte[0];
		}
		using (HttpListenerResponse response = context.Response)
		{
			response.StatusCode = body == null ? 404 : 200;
			response.ContentType = "application/octet-stream";
			response.ContentLength64 = body == null ? 0 : body.Length;
			response.KeepAlive = false;
			if (body != null)
			{
				response.OutputStream.Write(body, 0, body.Length);
			}
		}
		System.Console.WriteLine("GET " + path + " -> " + (body == null ? "404" : body.Length + " bytes"));
		return true;
	}

	private static RawAssetManifest ReadManifest(int version)
	{
		RawAssetManifest manifest = new RawAssetManifest { Version = version };
		foreach (string line in File.ReadAllLines(MANIFEST_LIST))
		{
			string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
			{
				manifest.Records.Add(new RawAssetManifestRecord { Name = words[0], Version = version, Shared = Array.IndexOf(words, "shared") > 0 });
			}
		}
		return manifest;
	}
}
