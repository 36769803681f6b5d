using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Downloads a batch of bundles, a few at a time (config), and reports their combined progress. A
/// bundle whose download fails is tried again until failures of its kind (the result the failure
/// rules gave it) pass the config's maximum for that kind; then the batch fails with that result
/// and the downloads still running are cancelled. A download whose progress stalls for longer than
/// the config's hang limit is cancelled as hung. Each download gets the simulated failure set by
/// EnableFailureSimulator.
/// </summary>
public class AssetDownload : ILoggable, IAssetDownload
{
	[Inject]
	private Config _config;
	[Inject]
	private CoroutineCreator _coroutineCreator;
	[Inject]
	private TimeInfo _timeInfo;

	private readonly List<IAssetDownloadTarget> _targets = new List<IAssetDownloadTarget>();
	private readonly Queue<IAssetDownloadTarget> _queue = new Queue<IAssetDownloadTarget>();
	/// <summary>
	/// The downloads running, with the time each started.
	/// </summary>
	private readonly Dictionary<IAssetDownloadTarget, long> _active = new Dictionary<IAssetDownloadTarget, long>();
	private readonly Dictionary<AssetDownloadResult, int> _failureCounts = new Dictionary<AssetDownloadResult, int>();

	private float _simulatedFailureRate;
	private AssetDownloadResult _simulatedFailureResult = AssetDownloadResult.FAILURE_GENERAL;
	private bool _paused;
	private bool _cancel;
	private int _doneCount;
	private int _doneBytes;
	private string _errorMessage;
	private AssetDownloadResult _result = AssetDownloadResult.UNKNOWN;

	public void Add(IAssetDownloadTarget target)
	{
		_targets.Add(target);
	}

	public void Download(AssetLoaderInitProgressCallback progressCallback, AssetDownloadCallback completeCallback)
	{
		_coroutineCreator.StartCoroutine(Run(progressCallback, completeCallback));
	}

	private IEnumerator Run(AssetLoaderInitProgressCallback progressCallback, AssetDownloadCallback completeCallback)
	{
		_queue.Clear();
		_targets.ForEach(_queue.Enqueue);
		_active.Clear();
		_failureCounts.Clear();
		_cancel = false;
		_doneCount = 0;
		_doneBytes = 0;
		_errorMessage = null;
		_result = AssetDownloadResult.UNKNOWN;
		AssetLoaderInitProgress progress = new AssetLoaderInitProgress { RecordCount = _targets.Count, Goal = GetDownloadSize() };
		int frame = 0;

		while (_result == AssetDownloadResult.UNKNOWN && (_queue.Count > 0 || _active.Count > 0))
		{
			if (_cancel)
			{
				_result = AssetDownloadResult.CANCELED;
				_errorMessage = "Download canceled";
				break;
			}
			while (!_paused && _queue.Count > 0 && _active.Count < _config.GetClientAssetBundleMaxParallelRequests())
			{
				IAssetDownloadTarget target = _queue.Dequeue();
				_active[target] = _timeInfo.GetCurrentTimestamp();
				target.Download(TargetDone, _simulatedFailureRate, _simulatedFailureResult);
			}
			if (_config.GetClientAssetDownloadMonitorEnabled() && ++frame % _config.GetClientAssetDownloadMonitorFrameInterval() == 0)
			{
				CancelHungDownloads();
			}
			if (progressCallback != null)
			{
				progressCallback(UpdateProgress(progress));
			}
			yield return null;
		}

		// What still runs after a failure or a cancel is stopped; its late report is ignored.
		List<IAssetDownloadTarget> left = new List<IAssetDownloadTarget>(_active.Keys);
		_active.Clear();
		left.ForEach(target => target.Cancel());

		if (_result == AssetDownloadResult.UNKNOWN)
		{
			_result = AssetDownloadResult.SUCCESS;
		}
		else
		{
			this.LogError("Asset download failed (" + _result + "): " + _errorMessage);
		}
		completeCallback(this, GetSuccess());
	}

	private void TargetDone(IAssetDownloadTarget target, bool success)
	{
		if (!_active.Remove(target))
		{
			return;
		}
		if (success)
		{
			_doneCount++;
			_doneBytes += target.GetSize();
			return;
		}
		AssetDownloadResult result = target.GetResult();
		int failures;
		_failureCounts.TryGetValue(result, out failures);
		_failureCounts[result] = ++failures;
		int maxFailures = GetMaxFailureCount(result);
		if (failures > maxFailures)
		{
			_result = result;
			_errorMessage = target.GetName() + ": " + target.GetErrorMessage();
			return;
		}
		this.LogWarning("Retrying " + target.GetName() + " after " + result + " (failure " + failures + " of " + maxFailures + " allowed): " + target.GetErrorMessage());
		_queue.Enqueue(target);
	}

	private int GetMaxFailureCount(AssetDownloadResult result)
	{
		switch (result)
		{
			case AssetDownloadResult.FAILURE_NETWORK:
				return _config.GetClientAssetDownloadFailureNetworkMaxCount();
			case AssetDownloadResult.FAILURE_INCOMPATIBLE_ASSETS:
				return _config.GetClientAssetDownloadFailureIncompatibleAssetsMaxCount();
			case AssetDownloadResult.FAILURE_HANG:
				return _config.GetClientAssetDownloadFailureHangMaxCount();
			default:
				return _config.GetClientAssetDownloadFailureGeneralMaxCount();
		}
	}

	/// <summary>
	/// A download counts as stalled from its start or its last progress, whichever is later.
	/// </summary>
	private void CancelHungDownloads()
	{
		long now = _timeInfo.GetCurrentTimestamp();
		foreach (KeyValuePair<IAssetDownloadTarget, long> active in new List<KeyValuePair<IAssetDownloadTarget, long>>(_active))
		{
			if (now - Math.Max(active.Value, active.Key.GetLastProgressTimestamp()) > _config.GetClientAssetDownloadMonitorHangMaxSeconds())
			{
				this.LogWarning("Download of " + active.Key.GetName() + " stalled, cancelling it");
				active.Key.Cancel(AssetDownloadResult.FAILURE_HANG);
			}
		}
	}

	private AssetLoaderInitProgress UpdateProgress(AssetLoaderInitProgress progress)
	{
		progress.Progress = _doneBytes;
		progress.CurrentRecordIndex = _doneCount;
		foreach (IAssetDownloadTarget target in _active.Keys)
		{
			progress.Progress += (int)(target.GetSize() * target.GetProgress());
			progress.CurrentRecordName = target.GetName();
			progress.CurrentRecordSize = target.GetSize();
		}
		return progress;
	}

	public void Pause()
	{
		_paused = true;
	}

	public void Resume()
	{
		_paused = false;
	}

	public void Cancel()
	{
		_cancel = true;
	}

	public int GetDownloadCount()
	{
		return _targets.Count;
	}

	public int GetDownloadSize()
	{
		int size = 0;
		_targets.ForEach(target => size += target.GetSize());
		return size;
	}

	public bool GetSuccess()
	{
		return _result == AssetDownloadResult.SUCCESS;
	}

	public void EnableFailureSimulator(float simulatedFailureRate, AssetDownloadResult simulatedFailureResult)
	{
		_simulatedFailureRate = simulatedFailureRate;
		_simulatedFailureResult = simulatedFailureResult;
	}

	public string GetErrorMessage()
	{
		return _errorMessage;
	}

	public AssetDownloadResult GetResult()
	{
		return _result;
	}
}
