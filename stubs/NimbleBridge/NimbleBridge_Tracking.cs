// Stand-in for the Nimble native SDK bridge's tracking: the game logs an event (its type and
// parameters) and the SDK posts it, with the player's Synergy id, to the Synergy tracking server
// named in the device's SDK settings (TrackingServer), over the device's network (the engine
// stand-in's host map). Nothing waits for the answer.
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using UnityEngine;

public class NimbleBridge_Tracking
{
	private const string LogEventPath = "/tracking/api/core/logEvent";

	private static readonly NimbleBridge_Tracking _component = new NimbleBridge_Tracking();

	/// <summary>
	/// The Synergy tracking server of the SDK's settings.
	/// </summary>
	public static string TrackingServer { get; set; } = "https://tracking.telemetry.example";

	public static NimbleBridge_Tracking GetComponent()
	{
		return _component;
	}

	/// <summary>
	/// The parameters are posted as they are given, beside "eventType".
	/// </summary>
	public void LogEvent(string eventType, Dictionary<string, string> parameters)
	{
		Dictionary<string, string> trackingEvent = new Dictionary<string, string>(parameters);
		trackingEvent["eventType"] = eventType;
		string body = JsonSerializer.Serialize(new Dictionary<string, object>
		{
			{ "uid", NimbleBridge_SynergyIdManager.GetComponent().GetSynergyId() },
			{ "events", new[] { trackingEvent } }
		});
		new WWW(TrackingServer + LogEventPath, Encoding.UTF8.GetBytes(body), new Dictionary<string, string> { { "Content-Type", "application/json" } });
	}
}
