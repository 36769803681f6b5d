/*
 * Collects telemetry events in a capped LogEventCache and posts them in bundles to a tracking host
 * that is learned at run time. Initialize creates the cache and then chains two CoreModule calls.
 * The director response supplies the user host, the tracking host and hwId, and the user service
 * then supplies the device ID. A failed call or a missing value schedules the whole chain again
 * after a delay. Only after both calls succeed does the post loop start, in which Post and
 * PostCallback reschedule each other through the CoroutineCreator. Every event is stamped with the
 * current session ID and step, and StartSession and StopSession add the mandatory session and game
 * events around them.
 */
using SimpleJSON;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Rest
{
	public class RiverModule : ILoggable
	{
		/// <summary>
		/// This format gives 14 characters, which GenerateSynergySessionId pads with random digits
		/// to reach 24.
		/// </summary>
		private const string SESSION_DATE_TIME_FORMAT_STRING = "yyyyMMddHHmmss";
		/// <summary>
		/// Used for each event's timestamp and for the body's now_timestamp field.
		/// </summary>
		private const string SESSION_INFO_DATE_TIME_FORMAT_STRING = "yyyyMMdd_HHmmss";
		
		/// <summary>
		/// These delays are passed to DelayAction: one before retrying initialization, and two
		/// between posts.
		/// </summary>
		private const float TIME_DELAY_BEFORE_INITIALIZATION_RETRY = 60f;
		private const float TIME_DELAY_BETWEEN_EVENT_POSTS = 20f;
		private const float SHORT_TIME_DELAY_BETWEEN_EVENT_POSTS = 5f;

		/// <summary>
		/// This limit is handed to LogEventCache, which decides what happens when more events
		/// arrive.
		/// </summary>
		private const int MAXIMUM_NUMBER_OF_CACHED_EVENTS = 100;

		public static readonly string PATH_RIVER_POST_EVENTS = "/tracking/api/core/logEvent";

		/// <summary>
		/// This shared prefs key holds the last build number seen, which the game-start case
		/// compares against.
		/// </summary>
		private const string PLAYER_PREFS_APP_VERSION = "RiverTelemetryAppVersion";

		private JSONObject _direction = null;
		private string _userHost = null;
		private string _riverHost = null;
		/// <summary>
		/// A value of 0 counts as missing in GetDirectionBySellIDCallback and makes initialization
		/// fail.
		/// </summary>
		private int _hwId = 0;
		private string _deviceId = null;
		private string _uid = null;
		private CoreModule _coreModule = null;

		private string _telemetrySessionID = null;
		private DateTime _telemetrySessionStartTime = DateTime.MinValue;
		/// <summary>
		/// The step given to the next event. It starts at 1 and is reset to 1 whenever a session
		/// starts or stops.
		/// </summary>
		private int _telemetryStepInSession = 1;

		/// <summary>
		/// Limits the game-start event to once, until StopSession(true) clears this flag.
		/// </summary>
		private bool _isGameStarted = false;

		[Inject] private LocalPrefs _localPrefs;
		[Inject] private CoroutineCreator _coroutineCreator;
		[Inject] private Client _client;
		[Inject] private Domain _domain;

		/// <summary>
		/// Created in Initialize. AddEventToCache, Post and StopSession(true) all use it, so
		/// Initialize has to run first.
		/// </summary>
		private LogEventCache _logEventCache;

		System.Random _random = new System.Random();

		/// <summary>
		/// _coroutineCreator and _domain are not resolved here; they are fetched from the injector
		/// where they are used.
		/// </summary>
		public RiverModule ()
		{
			// check for Injector because we might be unit testing
			if (_localPrefs == null)
				_localPrefs = Injector.Instance.Get<LocalPrefs>();
			if (_client == null)
				_client = Injector.Instance.Get<Client>();
		}

		private string GenerateSynergySessionId ()
		{
			//format YYYYMMddHHmmss + number to have 24 characters
			string sessionID = DateTime.UtcNow.ToString (SESSION_DATE_TIME_FORMAT_STRING);
			// Example: the 14-character timestamp leaves 10, so ten random digits are appended.
			int digitsCounter = 24 - sessionID.Length;
			while ((digitsCounter-- > 0)) {
				sessionID += _random.Next(10).ToString();
			}
			return sessionID;
		}

		/// <summary>
		/// Caches events directly through AddEventToCacheInternal, so these events never start a
		/// session of their own.
		/// </summary>
		private void SendMandatoryEvent (SynergyTrackingEventType eventType)
		{
			switch (eventType) {
			case SynergyTrackingEventType.EVENT_GAME_END:
				AddEventToCacheInternal (new LogEvent ((int)SynergyTrackingEventType.EVENT_GAME_END));
				break;
			case SynergyTrackingEventType.EVENT_SESSION_END:
				this.Log (string.Format ("Session Ended: UtcNow({0}) - _telemetrySessionStartTime({1}) = TotalSeconds({2})", DateTime.UtcNow, _telemetrySessionStartTime, (DateTime.UtcNow - _telemetrySessionStartTime).TotalSeconds));
				// The session length in seconds is sent under EP_KEY_LENGTH just before the end
				// event, so the two take consecutive steps.
				AddEventToCacheInternal (new LogEvent ((int)SynergyTrackingEventType.EVENT_SESSION_LENGTH, 
				                                ((int)SynergyTrackingEventKey.EP_KEY_LENGTH).ToString (),
				                                        (DateTime.UtcNow - _telemetrySessionStartTime).TotalSeconds.ToString ()));
				AddEventToCacheInternal (new LogEvent ((int)SynergyTrackingEventType.EVENT_SESSION_END));
				break;
			case SynergyTrackingEventType.EVENT_GAME_START:
				{
					int appInternalVersionNumber = _client.GetBuildNumber ();
					string currentAppVersion = appInternalVersionNumber.ToString ();

					// There are three outcomes: no stored key gives EVENT_APP_INSTALLED, a
					// different stored build gives EVENT_APP_UPDATED, and the same build gives
					// EVENT_GAME_START. For example, stored "41" with build 42 reports an update.
					if (_localPrefs.HasSharedKey (PLAYER_PREFS_APP_VERSION)) {
						if (currentAppVersion != _localPrefs.GetSharedString (PLAYER_PREFS_APP_VERSION, string.Empty)) {
							eventType = SynergyTrackingEventType.EVENT_APP_UPDATED;
						} else {
							eventType = SynergyTrackingEventType.EVENT_GAME_START;
						}
					} else {
						eventType = SynergyTrackingEventType.EVENT_APP_INSTALLED;
					}
					// The build is stored after the comparison, so the next launch compares
					// against this build.
					_localPrefs.SetSharedString (PLAYER_PREFS_APP_VERSION, currentAppVersion);

					AddEventToCacheInternal (new LogEvent ((int)eventType));
				}
				break;
			case SynergyTrackingEventType.EVENT_SESSION_START:
				AddEventToCacheInternal (new LogEvent ((int)SynergyTrackingEventType.EVENT_SESSION_START));
				break;
			default:
				// Any event type other than the four above is only logged, and nothing is cached.
				this.LogWarning (" Unknown mandatory event ");
				break;
			}
		}
		
		public bool IsSessionStarted ()
		{
			return (_telemetrySessionID != null);
		}
		
		public void StartSession ()
		{
			// An open session is ended first with stopGame false, so its end events are cached
			// while the game flag and the cache stay as they are.
			if (IsSessionStarted ()) {
				StopSession (false);
			}
			_telemetrySessionID = GenerateSynergySessionId ();
			this.Log ("---- Start RIVER Telemetry session (sessionID=" + _telemetrySessionID + ")");
			_telemetrySessionStartTime = DateTime.UtcNow;
			_telemetryStepInSession = 1;
			// Because the step was reset to 1, the session start takes step 1, and on the first
			// session the game-start event takes step 2.
			SendMandatoryEvent (SynergyTrackingEventType.EVENT_SESSION_START);
			if (!_isGameStarted) {
				_isGameStarted = true;
				SendMandatoryEvent (SynergyTrackingEventType.EVENT_GAME_START);
			}
		}
		
		public void StopSession (bool stopGame = false)
		{
			if (IsSessionStarted ()) {
				this.Log ("---- Stop RIVER Telemetry session (sessionID=" + _telemetrySessionID + 
				                    ", numOfEvents=" + _telemetryStepInSession + ")");
				// A game end is sent only when it is requested and the game is running, and it
				// comes before the session end.
				if (stopGame && _isGameStarted) {
					_isGameStarted = false;
					SendMandatoryEvent (SynergyTrackingEventType.EVENT_GAME_END);
				}
				SendMandatoryEvent (SynergyTrackingEventType.EVENT_SESSION_END);

				_telemetrySessionID = null;
				_telemetrySessionStartTime = DateTime.MinValue;
				_telemetryStepInSession = 1;
			}
			// The cache is deinitialized whenever stopGame is true, even if no session was open.
			if (stopGame) {
				_logEventCache.Deinitialize ();
			}
		}
		
		public void Initialize ()
		{
			// Every call builds a new cache and a new CoreModule, and that includes each retry
			// that InitializationFailed schedules.
			_logEventCache = new LogEventCache ("RIVER", MAXIMUM_NUMBER_OF_CACHED_EVENTS);

			this.Log ("---- Start RIVER Telemetry initialization ");
			_coreModule = new CoreModule ();
			this.Log ("---- Get RIVER Direction By SellID");
			_coreModule.GetDirectionBySellID (new SynergyIntegratorCallback (GetDirectionBySellIDCallback));
		}
		
		private void InitializationFailed ()
		{
			// The retry runs all of Initialize again, starting from the director call.
			this.Log ("---- RIVER Initialization is failed");
			(_coroutineCreator ?? Injector.Instance.Get<CoroutineCreator> ()).DelayAction (Initialize, TIME_DELAY_BEFORE_INITIALIZATION_RETRY);
		}
		
		private void GetDirectionBySellIDCallback (bool success, JSONObject json)
		{
			if (success) {
				_direction = json;
				_userHost = LookupServerHost (_direction, "synergy.user");
				_riverHost = LookupServerHost (_direction, "synergy.tracking");
				_hwId = _direction.GetInt ("hwId");
				// The user host, the tracking host and hwId must all be present; if any one is
				// missing, the chain restarts after the delay.
				if ((_userHost == null) || (_riverHost == null) || (_hwId == 0)) {
					this.LogWarning ("Wrong response parameters: userHost=" + _userHost + " riverHost=" + _riverHost + " hwId=" + _hwId);
					InitializationFailed ();
				} else {
					this.Log ("---- Get RIVER Device ID");
					_coreModule.GetDeviceId (_userHost, _hwId, new SynergyIntegratorCallback (GetDeviceIdCallback));
				}
			} else {
				InitializationFailed ();
			}
		}
		
		private void GetDeviceIdCallback (bool success, JSONObject json)
		{
			if (success) {
				_deviceId = json.GetString ("deviceId");
				if (_deviceId == null) {
					this.LogWarning ("Wrong response parameter: deviceId=" + _deviceId);
					InitializationFailed ();
				} else {
					this.Log ("---- RIVER Telemetry is successfully initialized.");
					// Starting the post loop only here means that events added earlier wait in the
					// cache until the device ID is known.
					Post ();
				}
			} else {
				InitializationFailed ();
			}
		}

		/// <summary>
		/// Scans the "serverData" entries, each holding a "key" and a "value", and returns the
		/// value of the first entry whose key matches. It returns null if no entry matches, which
		/// the caller treats as a failure.
		/// </summary>
		private string LookupServerHost (JSONObject direction, string moduleKey)
		{
			JSONArray serverData = direction.GetJSONArray ("serverData");
			for (int i=0; i<serverData.Count; i++) {
				JSONObject serverConfiguration = new JSONObject (serverData [i]);
				if (serverConfiguration.GetString ("key").Equals (moduleKey)) {
					return serverConfiguration.GetString ("value");
				}
			}
			this.LogError ("Could not find key in Director response:" + moduleKey);
			return null;
		}

		private void PostEvents (JSONArray events, SynergyIntegratorCallback callback)
		{
			// An empty bundle is reported as a success without sending any request.
			if ((events == null) || (events.Count == 0)) {
				if (callback != null) {callback.Invoke (true, null);}
				return;
			}

			// The uid is read from the domain player on the first post where one is set, and it is
			// kept after that.
			if (string.IsNullOrEmpty (_uid)) { //this can happen for web because of lazy loading of games
				if (_domain == null) { _domain = Injector.Instance.Get<Domain>(); }
				if (!string.IsNullOrEmpty(_domain.Player.SynergyId)) {
					_uid = _domain.Player.SynergyId;
					this.Log("Telemetry: uid = "+_uid);
				}
			}

			this.Log ("Calling recordTransaction:");
			SynergyRequest request = new SynergyRequest ();

			// This request is sent with validateUID true. While the uid is still empty,
			// SynergyIntegrator calls back with failure and sends nothing, and PostCallback then
			// schedules another attempt.
			request.Method = "POST";

			request.Host = _riverHost;
			request.Path = PATH_RIVER_POST_EVENTS;

			request.SellId = _coreModule.Settings.SellID;
			request.Uid = _uid;

			Dictionary<string, string> parameters = new Dictionary<string, string> ();

			request.Parameters = parameters;

			JSONObject requestBody = new JSONObject ();

			string timeZone = "0Z";
			string buildId = _client.GetInternalVersion(); //get internal sdk build number;
			string firmwareVer = "1.0.0";
			// networkAccess is always sent as "N" here.
			string isNetworkConnected = "N";
			string now_timestamp = DateTime.UtcNow.ToString (SESSION_INFO_DATE_TIME_FORMAT_STRING);

			requestBody.Put ("timezone", timeZone);	
			requestBody.Put ("pflag", "0");
			// The uid goes into the body only when it is known, just as the header is added only
			// when it is known.
			if (!string.IsNullOrEmpty(_uid)) {
				requestBody.Put("uid", _uid.ToString());
			}
			requestBody.Put ("networkAccess", isNetworkConnected);
			requestBody.Put ("firmwareVer", firmwareVer);
			requestBody.Put ("sellId", _coreModule.Settings.SellID.ToString ());
			requestBody.Put ("buildId", buildId); //Internal SDK build number
			requestBody.Put ("sdkVer", Constants.SDK_VERSION); //Externally facing version
			requestBody.Put ("sdkCfg", "DL");
			requestBody.Put ("deviceId", _deviceId);
			requestBody.Put ("hwId", _hwId.ToString ());
			requestBody.Put ("now_timestamp", now_timestamp);
			requestBody.Put ("schemaVer", Constants.SCHEMA_VER);
			requestBody.Put ("platform", Constants.PLATFORM_WEB_FACEBOOK);
			requestBody.Put ("originUser", "N");

			// The event array is nested under "events" next to the shared device and build fields.
			requestBody.Put ("events", events);
			
			request.RequestBody = requestBody;
			
			SynergyIntegrator integrator = new SynergyIntegrator ();
			
			integrator.SendHttpRequest (request, callback, true);
		}
		
		private string GetTimestamp (string timeFormat)
		{
			string timestamp = DateTime.UtcNow.ToString (timeFormat);
			return timestamp;
		}
		
		/// <summary>
		/// The events keep the order in which the cache returned them.
		/// </summary>
		private JSONArray CreateEvents (List<LogEvent> logEvents)
		{
			JSONArray events = new JSONArray ();
			foreach (LogEvent logEvent in logEvents) {
				// Each event is added with an empty key so that it becomes a plain array element.
				events.Add (string.Empty, CreateEvent (logEvent));
			}
			return events;
		}
		
		private JSONNode CreateEvent (LogEvent logEvent)
		{
			JSONObject json = new JSONObject ();

			json.Put ("eventType", logEvent.type.ToString ());
			json.Put ("session", logEvent.sessionID);
			json.Put ("step", logEvent.stepInSession.ToString ());
			// This timestamp records when the bundle is built, not when the event was added.
			json.Put ("timestamp", GetTimestamp (SESSION_INFO_DATE_TIME_FORMAT_STRING));
			// A null key means that slot is unused, and a value is written only together with its
			// key.
			if (logEvent.key1 != null) {
				json.Put ("eventKeyType01", logEvent.key1);
				json.Put ("eventValue01", logEvent.value1); // this value may be empty string
			}
			if (logEvent.key2 != null) {
				json.Put ("eventKeyType02", logEvent.key2);
				json.Put ("eventValue02", logEvent.value2); // this value may be empty string
			}
			if (logEvent.key3 != null) {
				json.Put ("eventKeyType03", logEvent.key3);
				json.Put ("eventValue03", logEvent.value3); // this value may be empty string
			}
			return json.asJSONNode ();
		}
		
		/// <summary>
		/// If no session is open, one is started first, so the session start (and the game start on
		/// the first session) gets an earlier step than this event.
		/// </summary>
		public void AddEventToCache (LogEvent logEvent)
		{
			if (!IsSessionStarted ()) {
				StartSession ();
			}
			AddEventToCacheInternal (logEvent);
		}

		private void AddEventToCacheInternal (LogEvent logEvent)
		{
			logEvent.sessionID = _telemetrySessionID;
			// Post-increment: the event takes the current step and the counter moves on by one.
			logEvent.stepInSession = _telemetryStepInSession++;

			_logEventCache.AddEvent(logEvent);
		}

		/// <summary>
		/// If the cache has a bundle ready, it is posted and PostCallback schedules the next check;
		/// if not, Post checks again after the longer delay.
		/// </summary>
		private void Post ()
		{
				if (_logEventCache.IsReadyToSendBundleOfEvents ()) {
						this.Log ("Post events...");
						PostEvents (CreateEvents (_logEventCache.GetBundleOfEventsForSending ()), PostCallback);
				} else {
						if (_coroutineCreator == null) {_coroutineCreator = Injector.Instance.Get<CoroutineCreator> ();}
						_coroutineCreator.DelayAction (() => Post (), TIME_DELAY_BETWEEN_EVENT_POSTS);
				}
		}
		
		private void PostCallback (bool success, JSONObject json)
		{
				// A transport success still counts as a failure unless the JSON holds resultCode
				// 0.
				if (success) {
						// We expect a JSON Object with {"resultCode":int,"resultMessage":string} 
						// resultCode == 0 means success
						if ((json == null) || (!json.Contains ("resultCode")) || (json.GetInt ("resultCode") != 0)) {
								success = false;
						}
				}
				this.Log ("Post Callback: result=" + success);

				// The cache is told whether the bundle was delivered, and it handles the processed
				// events on that basis.
				_logEventCache.ClearProcessedEvents(success);

				// When another bundle is ready or the send failed, the next Post waits for the
				// longer delay; otherwise it waits 5. For example, a failed send is retried after
				// 20.
				bool needToSendNextBath = _logEventCache.IsReadyToSendBundleOfEvents() || (!success);

				if (_coroutineCreator == null) { _coroutineCreator = Injector.Instance.Get<CoroutineCreator> (); }
				_coroutineCreator.DelayAction(() => Post(), needToSendNextBath ? TIME_DELAY_BETWEEN_EVENT_POSTS : SHORT_TIME_DELAY_BETWEEN_EVENT_POSTS);
		}
	}
}
