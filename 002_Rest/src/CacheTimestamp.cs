
/// <summary>
/// When a cached piece of server data was last filled, measured on the server-adjusted clock, and
/// whether it is stale under its caching switch and lifetime.
/// </summary>
public class CacheTimestamp
{
	private bool _cachingEnabled;
	private long _cacheTimeSeconds;
	private long _timestamp;

	/// <summary>
	/// Sets the caching switch and the lifetime in seconds from the config.
	/// </summary>
	public void Setup(bool cachingEnabled, long cacheTimeSeconds)
	{
		_cachingEnabled = cachingEnabled;
		_cacheTimeSeconds = cacheTimeSeconds;
	}

	public void Cache()
	{
		_timestamp = Injector.Instance.Get<Domain>().DeviceInfo.ServerAdjustedCurrentTime;
	}

	/// <summary>
	/// A zero stamp counts as never cached.
	/// </summary>
	public void InvalidateCache()
	{
		_timestamp = 0;
	}

	/// <summary>
	/// Stale when caching is off, when never cached, or once the lifetime has passed.
	/// </summary>
	public bool IsCacheStale()
	{
		return !_cachingEnabled
			|| _timestamp <= 0
			|| _timestamp + _cacheTimeSeconds < Injector.Instance.Get<Domain>().DeviceInfo.ServerAdjustedCurrentTime;
	}
}
