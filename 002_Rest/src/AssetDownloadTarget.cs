/*
 * Downloads one asset bundle named by a manifest record through Unity's WWW cache, keyed by bundle
 * URL and version, and exposes progress, error text and a result code. Download resets the state
 * and starts a coroutine that polls the request once per frame until it is done or canceled. It
 * then classifies any error through the static failure rules and calls the callback. The result
 * leaves UNKNOWN only once, so Cancel, a matching rule or the general failure wins over the final
 * SUCCESS. Optional simulated failures inject error text or a frozen progress value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetDownloadTarget : ILoggable, IAssetDownloadTarget {
	[Inject]
	private CoroutineCreator _coroutineCreator;
	[Inject]
	private TimeInfo _timeInfo;

	/// <summary>
	/// HandleDownloadError checks these in list order and the first match decides the result. An
	/// error that matches neither gets FAILURE_GENERAL.
	/// </summary>
	private static readonly List<AssetDownloadFailureRule> FAILURE_RULES = new List<AssetDownloadFailureRule> {
		new AssetDownloadFailureRule(AssetDownloadResult.FAILURE_NETWORK, "failed to connect", "Could not resolve host", "Unable to resolve host", "Connection timed out"),
		new AssetDownloadFailureRule(AssetDownloadResult.FAILURE_INCOMPATIBLE_ASSETS, "scripts that are not compatible")
	};
	
	private static readonly string DOWNLOAD_CANCELED_ERROR_MESSAGE = "Download canceled";
	
	private static readonly string SIMULATED_FAILURE_MESSAGE_GENERAL = "General failure";
	private static readonly string SIMULATED_FAILURE_MESSAGE_NETWORK = "java.net.ConnectException: failed to connect to cdn.example/203.0.113.10 (port 80): connect failed: EHOSTUNREACH (No route to host)";
	private static readonly string SIMULATED_FAILURE_MESSAGE_INCOMPATIBLE_ASSETS = "The asset bundle '{0}' could not be loaded because it references scripts that are not compatible with the currently loaded ones. Rebuild the AssetBundle to fix this error.";
	
	/// <summary>
	/// Progress reported during a simulated hang. Because it never changes, the progress timestamp
	/// stops moving.
	/// </summary>
	private static readonly float SIMULATED_HANG_PROGRESS = 0.567f;
	
    private string _name;
    private int _version;
    private int _size;
    private bool _shared;
	private string _bundleUrl;
	private WWW _downloadRequest;
	private float _progress;
	/// <summary>
	/// Updated only on frames where progress changed, so its age shows how long a download has been
	/// stalled.
	/// </summary>
	private long _lastProgressTimestamp;
	
	private bool _isDone;
	private bool _cancel;
	private bool _simulateHang;
	private string _errorMessage;
	private AssetDownloadResult _result;
	
	public AssetDownloadTarget() {
		
	}
	
	public AssetDownloadTarget(string assetRoot, AssetManifestRecord manifestRecord, CoroutineCreator coroutineCreator = null, TimeInfo timeInfo = null){
        this.Populate(assetRoot, manifestRecord, coroutineCreator, timeInfo);
	}

	/// <summary>
	/// The services are replaced only when non-null, so values already set by injection are kept
	/// when they are omitted.
	/// </summary>
	public void Populate(string assetRoot, AssetManifestRecord manifestRecord, CoroutineCreator coroutineCreator = null, TimeInfo timeInfo = null) {
        this._name = manifestRecord.Name;
        this._version = manifestRecord.Version;
        this._size = manifestRecord.Size;
        this._shared = manifestRecord.Shared;
		this._bundleUrl = manifestRecord.GetBundleURL(assetRoot);
		
        if (coroutineCreator != null) {
            this._coroutineCreator = coroutineCreator;
        }
        if (timeInfo != null) {
            this._timeInfo = timeInfo;
        }
    }
	
	/// <summary>
	/// Clears only per-download state; the name, version, size and URL from Populate stay, so the
	/// same target can be downloaded again.
	/// </summary>
	private void Reset() {
		this._downloadRequest = null;
		this._progress = 0f;
		this._lastProgressTimestamp = 0L;
		this._isDone = false;
		this._cancel = false;
		this._simulateHang = false;
		this._errorMessage = null;
		this._result = AssetDownloadResult.UNKNOWN;
	}

	public void Download(AssetDownloadTargetCallback completeCallback, float simulatedFailureRate = 0f, AssetDownloadResult simulatedFailureResult = AssetDownloadResult.FAILURE_GENERAL) {
		this.Reset();
		this._coroutineCreator.StartCoroutine(this.AsyncDownload(completeCallback, simulatedFailureRate, simulatedFailureResult));
	}
	
	private IEnumerator AsyncDownload(AssetDownloadTargetCallback completeCallback, float simulatedFailureRate = 0f, AssetDownloadResult simulatedFailureResult = AssetDownloadResult.FAILURE_GENERAL) {
		int version = this._version;
		this._downloadRequest = WWW.LoadFromCacheOrDownload(this._bundleUrl, version);
		try {
			do {
				this.UpdateProgress();
				// The chance is rolled here and again inside SimulateFailure, so each frame
				// triggers with the rate squared; a rate of 0.5 gives 0.25.
				if (this.SimulateFailureRateHit(simulatedFailureRate)) {
					this.SimulateFailure(simulatedFailureRate, simulatedFailureResult);
				}
				// A cancel leaves the loop before isDone. Cancel's error text then reaches
				// HandleDownloadError, which returns at once, and the result Cancel chose stays.
				if (this._cancel) {
					break;
				}
				yield return new WaitForEndOfFrame();
			}
			while (!this._isDone);
			if (!string.IsNullOrEmpty(this._errorMessage)) {
				this.HandleDownloadError();
			}
			// Takes effect only if no cancel or error has set a result yet.
			this.SafeSetResult(AssetDownloadResult.SUCCESS);
		}finally{
			// The request may already have been released by Cancel; Dispose's null check makes
			// this a no-op then.
			this.Dispose();
		}
		completeCallback(this, this._result == AssetDownloadResult.SUCCESS);
	}

	public void Cancel() {
		this.Cancel(AssetDownloadResult.CANCELED);
	}

	/// <summary>
	/// Releases the request right away. The coroutine sees the flag on its next frame and still
	/// calls the callback, which gets false unless the result given is SUCCESS.
	/// </summary>
	public void Cancel(AssetDownloadResult result) {
		this.Log("Cancel() " + this._name, null);
		this._cancel = true;
		this._errorMessage = AssetDownloadTarget.DOWNLOAD_CANCELED_ERROR_MESSAGE;
		this._result = result;
		this.Dispose();
	}
	
	/// <summary>
	/// The timestamp moves only when progress changes. Error text is copied only while none is
	/// stored, so a cancel or simulated message is never replaced by the request's own error.
	/// </summary>
	private void UpdateProgress(){
		if (this._downloadRequest == null) {
			return;
		}
		// Pins progress, keeps isDone false and clears the error, so the polling loop runs until
		// Cancel.
		if (this._simulateHang){
			this._progress = AssetDownloadTarget.SIMULATED_HANG_PROGRESS;
			this._isDone = false;
			this._errorMessage = null;
			return;
		}
		float newProgress = this._downloadRequest.progress;
		if (this._progress != newProgress){
			this._lastProgressTimestamp = this._timeInfo.GetCurrentTimestamp();
		}
		this._progress = newProgress;
		this._isDone = this._downloadRequest.isDone;
		if (this._errorMessage == null){
			this._errorMessage = this._downloadRequest.error;
		}
	}
	
	/// <summary>
	/// Skipped on cancel or when a result already exists, so only a real or simulated error is
	/// classified.
	/// </summary>
	private void HandleDownloadError(){
		if (this._cancel) {
			return;
		}
		if (this._result != AssetDownloadResult.UNKNOWN) {
			return;
		}
		this.LogWarning(string.Concat(new object[]
		{
			"WWW error loading bundle: ",
			this._bundleUrl,
			" (version ",
			this._version,
			"): ",
			this._errorMessage
		}), null);
		using (List<AssetDownloadFailureRule>.Enumerator enumerator = AssetDownloadTarget.FAILURE_RULES.GetEnumerator()) {
			while (enumerator.MoveNext()) {
				AssetDownloadFailureRule rule = enumerator.Current;
				if (rule.Test(this)) {
					this._result = rule.GetReason();
					return;
				}
			}
		}
		// Reached when no rule matches, such as the simulated "General failure" text.
		this._result = AssetDownloadResult.FAILURE_GENERAL;
	}
	
	private void Dispose() {
		if (this._downloadRequest == null) {
			return;
		} 
		try {
			this._downloadRequest.Dispose();
		} catch (Exception ex) {
			this.LogError("Exception during WWW dispose: " + ex, null);
		}
		this._downloadRequest = null;
	}

	/// <summary>
	/// FAILURE_HANG sets only the hang flag. The other known cases set error text that survives
	/// UpdateProgress and yields a failure once the request finishes. Any other result value does
	/// nothing.
	/// </summary>
	private void SimulateFailure(float simulatedFailureRate, AssetDownloadResult simulatedFailureResult){
		if (simulatedFailureRate <= 0f){
			return;
		}
		if (!this.SimulateFailureRateHit(simulatedFailureRate)){
			return;
		}
		AssetDownloadResult assetDownloadResult = simulatedFailureResult;
		switch (assetDownloadResult){
		case AssetDownloadResult.FAILURE_GENERAL:
			this.LogWarning("Simulating random failure (general/unknown failure) on asset '" + this._name + "'", null);
			this._errorMessage = AssetDownloadTarget.SIMULATED_FAILURE_MESSAGE_GENERAL;
			break;
		case AssetDownloadResult.FAILURE_NETWORK:
			this.LogWarning("Simulating random failure (network) on asset '" + this._name + "'", null);
			// This text contains "failed to connect", so the network rule classifies it.
			this._errorMessage = AssetDownloadTarget.SIMULATED_FAILURE_MESSAGE_NETWORK;
			break;
		case AssetDownloadResult.FAILURE_INCOMPATIBLE_ASSETS:
			this.LogWarning("Simulating random failure (incompatible scripts) on asset '" + this._name + "'", null);
			// Filled with the bundle URL. The text contains the incompatible-assets rule's
			// substring, so it classifies as FAILURE_INCOMPATIBLE_ASSETS.
			this._errorMessage = string.Format(AssetDownloadTarget.SIMULATED_FAILURE_MESSAGE_INCOMPATIBLE_ASSETS, this._bundleUrl);
			break;
		case AssetDownloadResult.FAILURE_HANG:
			this.LogWarning("Simulating random failure (inexplicable hang) on asset '" + this._name + "'", null);
			this._simulateHang = true;
			break;
		}
	}
	
	private bool SimulateFailureRateHit(float simulatedFailureRate){
		// Random.Range for floats includes both ends, so a rate of 1 always hits and a rate of 0
		// or less never does.
		return simulatedFailureRate > 0f && UnityEngine.Random.Range(0f, 1f) <= simulatedFailureRate;
	}

	private void SafeSetResult(AssetDownloadResult result){
		if (this._result == AssetDownloadResult.UNKNOWN) {
			this._result = result;
		}
	}
	
	public string GetName(){
		return this._name;
	}
	
	public int GetVersion(){
		return this._version;
	}
	
	public int GetSize(){
        return this._size;
    }

    public bool IsShared(){
        return this._shared;
    }
	
	public string GetErrorMessage(){
		return this._errorMessage;
	}
	
	public float GetProgress(){
		return this._progress;
	}
	
	public long GetLastProgressTimestamp(){
		return this._lastProgressTimestamp;
	}
	
	public bool IsDone(){
		return this._isDone;
	}
	
	/// <summary>
	/// Uses the same URL and version key that LoadFromCacheOrDownload uses in AsyncDownload.
	/// </summary>
	public bool IsCached() {
		return Caching.IsVersionCached(this._bundleUrl, this._version);
	}
	
	public void MarkAsUsed() {
		Caching.MarkAsUsed(this._bundleUrl, this._version);
	}
	
	public AssetDownloadResult GetResult(){
		return this._result;
	}
}
