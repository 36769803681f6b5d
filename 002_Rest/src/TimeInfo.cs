using System;

/// <summary>
/// The current time as the server keeps it: the device's clock put right by the server time of
/// the latest reply that carried one. Timestamps count from 1970-01-01 UTC.
/// </summary>
public class TimeInfo
{
	/// <summary>
	/// Server time less device time, in milliseconds; 0 until the server has told its time.
	/// </summary>
	private long _serverOffsetMS;

	/// <summary>
	/// Seconds.
	/// </summary>
	public long GetCurrentTimestamp()
	{
		return GetCurrentTimestampMS() / 1000;
	}

	public long GetCurrentTimestampMS()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + _serverOffsetMS;
	}

	/// <summary>
	/// Takes the server's current time, in seconds.
	/// </summary>
	public void UpdateServerTimestamp(long serverTimestamp)
	{
		_serverOffsetMS = serverTimestamp * 1000 - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}
}
