using UnityEngine;

/// <summary>
/// What the client knows about the device it runs on and the server's clock.
/// </summary>
public class DeviceInfoDO : DomainObject
{
	private readonly TimeInfo _timeInfo;

	public DeviceInfoDO(TimeInfo timeInfo)
	{
		_timeInfo = timeInfo;
	}

	/// <summary>
	/// Now on the server's clock, in Unix seconds.
	/// </summary>
	public long ServerAdjustedCurrentTime
	{
		get { return _timeInfo.GetCurrentTimestamp(); }
	}

	/// <summary>
	/// The screen's dots per inch; 0 when the device does not tell.
	/// </summary>
	public float Dpi
	{
		get { return Screen.dpi; }
	}

	/// <summary>
	/// The texture format the server picked for this device's assets.
	/// </summary>
	public TexFormat TexFormat { get; set; }

	public Platform SystemPlatform { get; set; }
}
