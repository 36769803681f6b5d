/*
 * Callback signatures and the loader contract for fetching assets by name, either as loaded
 * objects or as instantiated prefabs. Initialize prepares the loader for an asset path and
 * version, with optional completion and progress callbacks. GetObject and GetObjectAndInstantiate
 * then deliver results through completion, progress and error callbacks rather than return values.
 * Further methods unload single or all assets and query or invalidate the cache and its version.
 */
using System.Collections.Generic;

public delegate void ObjectLoadedCallback(UnityEngine.Object loadedObject, string assetName);
public delegate void PrefabCreatedCallback(UnityEngine.GameObject instantiatedObject, string prefabName);
/// <summary>
/// Batch variant: the objects come as a dictionary with string keys, alongside the list of
/// requested names.
/// </summary>
public delegate void ObjectBatchCreatedCallback(IDictionary<string, UnityEngine.Object> instantiatedObject, IList<string> assetNames);
public delegate void ObjectProgressCallback(float progress, string assetName);
public delegate void PrefabProgressCallback(float progress, string prefabName);
public delegate void ObjectBatchProgressCallback(float progress, IList<string> assetNames);
public delegate void ObjectErrorCallback(AssetErrorCode errorCode, string errorMessage, string assetName);
public delegate void PrefabErrorCallback(AssetErrorCode errorCode, string errorMessage, string prefabName);
/// <summary>
/// The batch error callback carries both the batch's name list and a single asset name.
/// </summary>
public delegate void ObjectBatchErrorCallback(AssetErrorCode errorCode, string errorMessage, IList<string> assetNames, string assetName);

public interface IAssetLoader : ILoggable, ILifecycleAware
{
    /// <summary>
    /// Only completedCallback is required; the progress and error callbacks default to null.
    /// </summary>
    void GetObject(string assetName,
                   ObjectLoadedCallback completedCallback,
                   ObjectProgressCallback progressCallback = null,
                   ObjectErrorCallback errorCallback = null);
    /// <summary>
    /// handleOriginalObjectCallback is an extra optional hook with the object-loaded signature,
    /// defaulting to null like the others.
    /// </summary>
    void GetObjectAndInstantiate(string assetName,
                                 PrefabCreatedCallback completedCallback,
                                 PrefabProgressCallback progressCallback = null,
                                 PrefabErrorCallback errorCallback = null,
                                 ObjectLoadedCallback handleOriginalObjectCallback = null);

    /// <summary>
    /// Both callbacks are optional and default to null.
    /// </summary>
    void Initialize(string assetPath, int assetVersion, AssetLoaderInitCompleteCallback completedCallback = null, AssetLoaderInitProgressCallback progressCallback = null);
    /// <summary>
    /// unloadAll defaults to true.
    /// </summary>
    void Unload(string assetName, bool unloadAll = true);
    void UnloadObject(string assetName, UnityEngine.Object asset);
    void UnloadInstantiated(string assetName, UnityEngine.Object asset);
    void UnloadAll();

    AssetLoaderInitProgress GetProgress();

    string GetAssetRoot();
    int GetAssetVersion();
    int GetCachedAssetVersion();
    bool IsCached();
    bool IsCacheValid();
    void InvalidateCache();
    void StartBackgroundDownload();
}
