using System;
using UnityEngine;

/// <summary>
/// Keeps a refilling player value (stamina, energy) in step with the server's clock. The server
/// only tells when the value will be full; the value grows by one every RegenRate seconds until
/// then, so the value now is the maximum less the points still to come.
/// </summary>
public abstract class RefillUpdater : MonoBehaviour
{
	[Inject]
	protected Domain _domain;
	[Inject]
	private TimeInfo _timeInfo;

	/// <summary>
	/// Server time, in Unix seconds, when the value is full; unknown until the server tells it.
	/// </summary>
	private long? _fullTime;

	protected abstract int Max { get; }

	/// <summary>
	/// Seconds for one point to come back.
	/// </summary>
	protected abstract int RegenRate { get; }

	protected abstract int Value { get; set; }

	/// <summary>
	/// Takes the server's time and the time the value will be full, and sets the value from them.
	/// A current time of 0 means the reply carried none, so the client's server-adjusted time is
	/// used.
	/// </summary>
	public void ServerUpdatedValue(long currentServerTime, long fullTime)
	{
		_fullTime = fullTime;
		Refresh(currentServerTime != 0 ? currentServerTime : _timeInfo.GetCurrentTimestamp());
	}

	public float SecondsUntilFull()
	{
		return Math.Max(0L, SecondsMissing(_timeInfo.GetCurrentTimestamp()));
	}

	/// <summary>
	/// Seconds until the next point comes back; 0 when the value is full. E.g. full in 700 s at
	/// 300 s a point: 100 s.
	/// </summary>
	public float SecondsUntilNextRefill()
	{
		long missing = SecondsMissing(_timeInfo.GetCurrentTimestamp());
		if (missing <= 0 || RegenRate <= 0)
		{
			return 0f;
		}
		long partial = missing % RegenRate;
		return partial == 0 ? RegenRate : partial;
	}

	private void Update()
	{
		Refresh(_timeInfo.GetCurrentTimestamp());
	}

	/// <summary>
	/// Sets the value only when it differs, so listeners hear of real changes only.
	/// </summary>
	private void Refresh(long now)
	{
		if (!_fullTime.HasValue || _domain.Player == null)
		{
			return;
		}
		int value = ValueAt(now);
		if (Value != value)
		{
			Value = value;
		}
	}

	/// <summary>
	/// E.g. max 10, 300 s a point, full in 700 s: three points to come, so 7.
	/// </summary>
	private int ValueAt(long now)
	{
		long missing = SecondsMissing(now);
		if (missing <= 0)
		{
			return Max;
		}
		if (RegenRate <= 0)
		{
			return 0;
		}
		long pointsToCome = (missing + RegenRate - 1) / RegenRate;
		return (int)Math.Max(0L, Max - pointsToCome);
	}

	private long SecondsMissing(long now)
	{
		return _fullTime.HasValue ? _fullTime.Value - now : 0L;
	}
}
