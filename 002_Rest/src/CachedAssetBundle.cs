using UnityEngine;

/// <summary>
/// Pairs a loaded Unity AssetBundle with its name, shared flag and in-flight load count.
/// </summary>
public class CachedAssetBundle
{
	public AssetBundle AssetBundle;
	public string Name;
	public bool Shared;
	public int NumAssetsCurrentlyLoading;
}
