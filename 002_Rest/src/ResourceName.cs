/*
 * Builds a resource name from type, asset and bundle parts, or splits a dot-separated file name
 * into those parts. A two-part name reuses the asset as the bundle, and a name that fails parsing
 * is logged and left with empty parts but keeps its original text.
 */
using System;

public class ResourceName : ILoggable {

	public const string RESOURCES_LOAD_BUNDLE_NAME = "resources";
	public const string INVALID_RESOURCE_NAME = "(invalid name)";

	public readonly string TypeName;
	public readonly string AssetName;
	public readonly string BundleName;
	public readonly string FullName;

	public ResourceName(string typeName, string assetName, string bundleName, string fullName = null) {
		TypeName = typeName;
		AssetName = assetName;
		BundleName = bundleName;
		if (fullName == null) {
			// Example: "Texture", "Hero", "ui" gives the FullName "Texture.Hero.ui".
			FullName = typeName + "." + assetName + "." + bundleName;
		}
		else {
			FullName = fullName;
		}
	}

	public ResourceName(string fileNameNoExtension) {
		var name = ParseResourceName(fileNameNoExtension);
		if (name != null) {
			TypeName = name.TypeName;
			AssetName = name.AssetName;
			BundleName = name.BundleName;
			FullName = fileNameNoExtension;
		}
		else {
			this.LogError("Could not parse filename: " + fileNameNoExtension);
			TypeName = String.Empty;
			AssetName = String.Empty;
			BundleName = String.Empty;
			FullName = fileNameNoExtension;
		}
	}

	public static ResourceName ParseResourceName(string fileNameNoExtension) {
		if (!FollowsResourceNamingConvention(fileNameNoExtension)) {
			return null;
		}

		var tokens = fileNameNoExtension.Split(new char[] { '.' });
		if (tokens.Length >= 3) {
			return new ResourceName(tokens[0], tokens[1], tokens[2], null);
		}
		else if (tokens.Length >= 2) {
			// Two tokens, such as "Texture.Hero", give the bundle "Hero" and keep the FullName
			// "Texture.Hero" rather than building a three-part name.
			return new ResourceName(tokens[0], tokens[1], tokens[1], tokens[0] + "." + tokens[1]);
		}
		return new ResourceName(String.Empty, String.Empty, String.Empty, null);
	}

	public static bool FollowsResourceNamingConvention(string fileNameNoExtension) {
		if (fileNameNoExtension == null) {
			return false;
		}
		string[] tokens = fileNameNoExtension.Split(new char[] { '.' });
		// Only two or three tokens pass: a name with no dot splits into one token and fails, as
		// does any name with three or more dots.
		if (tokens.Length >= 4) {
			return false;
		}
		if (tokens.Length == 3) {
			return true;
		}
		if (tokens.Length == 2) {
			return true;
		}
		return false;
	}
}
