using Rest;

/// <summary>
/// The river module is created lazily on the first event, so a stop call before any event does
/// nothing.
/// </summary>
public class WebPlayerTelemetryManager : ILoggable
{
	private const bool _isRiverTelemetryUsed = true;

	private RiverModule _riverModule;

	public WebPlayerTelemetryManager ()
	{
		//We need to gracefully ignore calls that go o a River instance that does not exist, because of the possibility of multiple valid entry points to games and bundles
		//and we could attempt to create multiple branch instance that would destroy the session
	}

	public void SendLogEvent (int eventType,
	                          SynergyTrackingEventKey param1Type = SynergyTrackingEventKey.NULL_KEY, string param1Value = "",
	                          SynergyTrackingEventKey param2Type = SynergyTrackingEventKey.NULL_KEY, string param2Value = "", 
	                          SynergyTrackingEventKey param3Type = SynergyTrackingEventKey.NULL_KEY, string param3Value = "") {
		string key1 = null;
		string value1 = null;
		string key2 = null;
		string value2 = null;
		string key3 = null;
		string value3 = null;
		
		// A parameter is sent only when its key type is not NULL_KEY; null values become empty
		// strings.
		if (param1Type != SynergyTrackingEventKey.NULL_KEY) {
			key1 = "" + (int)param1Type;
			value1 = SafeString (param1Value);
		}
		if (param2Type != SynergyTrackingEventKey.NULL_KEY) {
			key2 = "" + (int)param2Type;
			value2 = SafeString (param2Value);
		}
		if (param3Type != SynergyTrackingEventKey.NULL_KEY) {
			key3 = "" + (int)param3Type;
			value3 = SafeString (param3Value);
		}

		LogEvent logEvent = new LogEvent (eventType, key1, value1, key2, value2, key3, value3);

		// The first event starts initialization and is cached right away; it is posted once
		// initialization finishes.
		if (_riverModule == null) {
			_riverModule = new RiverModule ();
			_riverModule.Initialize ();
		}
		_riverModule.AddEventToCache (logEvent);
	}

	private string SafeString (string s)
	{
		return (s ?? string.Empty);
	}

	public void StopTelemetrySession (bool exitApplication)
	{
		if (_riverModule != null) {
			_riverModule.StopSession (exitApplication);
		}
	}
}
