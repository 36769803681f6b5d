using System;

/// <summary>
/// Connection checks against the game's servers.
/// </summary>
public static class NetworkUtil
{
	/// <summary>
	/// Pings the game server and calls back with whether it answered. A failure is reported to the
	/// callback only, not through the service error handler.
	/// </summary>
	public static void ServersAreAvailable(Action<bool> callback)
	{
		Services.Ping(new ServiceActions(
			succeeded: () => callback(true),
			failed: error => callback(false)).ErrorHandlerEnabled(false),
			new Protos.PingRequest());
	}
}
