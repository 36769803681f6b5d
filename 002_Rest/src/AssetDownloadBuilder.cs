/*
 * Walks an asset manifest in a coroutine and collects every bundle that is not already cached into
 * one download object from the injected provider. When the walk ends, that object goes to the
 * callback. Build starts the walk. Pause, Resume and Cancel only flip flags that the coroutine
 * checks before each record, and IsActive reports whether a walk is running. The callback's flag
 * is true only when successCounter reaches manifest.Count, so a null record, a record that throws,
 * or a cancel before the last record makes it false.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AssetDownloadBuilder : ILoggable, IAssetDownloadBuilder
{
	[Inject]
	private Config _config;
	[Inject]
	private CoroutineCreator _coroutineCreator;
	[Inject]
	private TimeInfo _timeInfo;
	[Inject]
	private IProvider<IAssetDownload> _assetDownloadProvider;
	
    /// <summary>
    /// Number of records checked against the cache between frame yields, read from config once
    /// injection has finished.
    /// </summary>
    private int _updateFrameInterval;
	private LinkedList<IAssetDownload> _downloads;
    private bool _paused;
    private bool _cancel;
	private bool _active;
    
    public AssetDownloadBuilder() {

    }
    
    [PostConstruct]
    private void PostConstruct(){
        _updateFrameInterval = _config.GetClientAssetProgressFrameInterval();
    }
    
	/// <summary>
	/// Clears an earlier cancel but leaves the pause flag alone, so a builder paused before Build
	/// stays paused until Resume.
	/// </summary>
	public void Build(string assetRoot, AssetManifest manifest, AssetDownloadCallback onComplete, bool useCache = true){
		this._active = true;
		this._cancel = false;
		this._coroutineCreator.StartCoroutine(this.BuildAssetDownload(assetRoot, manifest, onComplete, useCache));
	}
	
	private IEnumerator BuildAssetDownload(string assetRoot, AssetManifest manifest, AssetDownloadCallback onComplete, bool useCache = true){
	    this.Log(string.Concat(new object[]
	    {
	        "Building asset download from a manifest with  ",
	        manifest.Count,
	        " bundles"
	    }), null);
	    IAssetDownload assetDownload = this._assetDownloadProvider.Get(null, null);
	    int successCounter = 0;
	    int frameCounter = 0;
        
        foreach (AssetManifestRecord manifestRecord in manifest){
            // Checked before each record: a pause holds the walk one frame at a time, and a cancel
            // made during the pause breaks out just below.
            while (this._paused && !this._cancel){
                yield return null;
            }
            if (this._cancel){
                break;
            }
            if (manifestRecord == null) {
                this.LogWarning("Null manifest record encountered! Skipping.", null);
            }else{
                try {
                    IAssetDownloadTarget assetDownloadTarget = new AssetDownloadTarget(assetRoot, manifestRecord, this._coroutineCreator, this._timeInfo);
                    if (useCache && assetDownloadTarget.IsCached()) {
                        assetDownloadTarget.MarkAsUsed();
                    }else{
                        assetDownload.Add(assetDownloadTarget);
                    }
                    successCounter++;
                }catch (Exception e) {
                    this.LogError("Exception during asset validation: " + e, null);
                }
                // Frames are yielded only on the cached path, where each record queries the cache.
                // With an interval of 5, a yield follows every fifth record. Without cache, the
                // whole manifest is walked in one frame unless paused.
                if (useCache) {
                    frameCounter = frameCounter + 1;
                    if (frameCounter >= this._updateFrameInterval){
                        yield return null;
                        frameCounter = 0;
                    }
                }
            }
        }
        // Also reached after a cancel, so the callback still gets the targets collected so far.
        this._active = false;
        onComplete(assetDownload, successCounter == manifest.Count);
    }
    
    public void Pause() {
        this.Log("Pause()", null);
        this._paused = true;
    }
    
    public void Resume(){
        this.Log("Resume()", null);
        this._paused = false;
    }
    
    public void Cancel() {
        this.Log("Cancel()", null);
        this._cancel = true;
    }
    
	public bool IsActive(){
		return this._active;
	}
}
