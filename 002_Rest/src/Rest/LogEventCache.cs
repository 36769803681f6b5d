/*
 * Keeps a bounded queue of LogEvents for a sender and persists unsent ones under a
 * shared-preferences key built from the cache name. Events move from _cachedEvents into
 * _processedEvents as one in-flight bundle. The sender reports the outcome through
 * ClearProcessedEvents, and a failed bundle goes back ahead of newer events. The constructor loads
 * and deletes the stored copy, and Deinitialize requeues any in-flight bundle and saves. Stored
 * data carries a version number, and data with another version is dropped.
 */
using System.Collections.Generic;
using System;
using UnityEngine;


namespace Rest
{
public class LogEventCache : ILoggable
{
		private const int VERSION_OF_CACHE = 1;
		private const string VERSION_OF_CACHE_STORAGE_TAG = "VersionOfCache";
		private const string NUMBER_OF_EVENTS_TAG = "NumberOfCachedLogEvents";
		private const string ARRAY_OF_EVENTS_TAG = "ArrayOfCachedLogEvents";
		private const string STORAGE_POSTFIX_TAG = "_tempStorage";
		/// <summary>
		/// With a threshold of one, any non-empty cache is ready once no bundle is in flight.
		/// </summary>
		public static readonly int TRESHOLD_NUMBER_OF_EVENTS_FOR_SENDING = 1; 

		private List<LogEvent> _cachedEvents;

		/// <summary>
		/// Null means no bundle is in flight. GetBundleOfEventsForSending returns this same list
		/// until ClearProcessedEvents is called.
		/// </summary>
		private List<LogEvent> _processedEvents;

		private int _maximumNumberOfCachedEvents = 0;

		private string _cacheName;

        [Inject]
        private LocalPrefs _localPrefs;


        public LogEventCache(string cacheName, int maximumNumberOfCachedEvents = 1000)
		{
			_cacheName = cacheName;
			_cachedEvents = Load();
			_processedEvents = null;
			_maximumNumberOfCachedEvents = maximumNumberOfCachedEvents;
		}

		public  void Deinitialize()
		{
			ClearProcessedEvents(false);
			Save();
			_cachedEvents = null;
			_processedEvents = null;
		}
			
		public  void AddEvent (LogEvent logEvent)
		{

			// After Deinitialize the list is null, so new events are dropped. Once the cap is
			// reached, the whole cache is discarded and restarted with a single event of type
			// 70000.
			if (_cachedEvents != null)
			{
				if (_cachedEvents.Count < _maximumNumberOfCachedEvents)
				{
					_cachedEvents.Add (logEvent);
				}
				else
				{
					_cachedEvents = new List<LogEvent>();
					_cachedEvents.Add ( new LogEvent(70000));
				}
			}
		}
			
		
		public  bool IsReadyToSendBundleOfEvents()
		{
			return ( (_processedEvents == null)&&(_cachedEvents != null)&&(_cachedEvents.Count >= TRESHOLD_NUMBER_OF_EVENTS_FOR_SENDING));
		}

		public  List<LogEvent> GetBundleOfEventsForSending()
		{
			if (_processedEvents == null)
			{
				_processedEvents = _cachedEvents;
				_cachedEvents = new List<LogEvent>();
			}
			return _processedEvents;
		}

		public  void ClearProcessedEvents(bool success)
		{
			if (success)
			{
				_processedEvents = null;
			}
			else
			{
				if (_processedEvents != null)
				{
					// Example: in-flight [A, B] and newer [C] become cached [A, B, C], keeping the
					// original order.
					_processedEvents.AddRange (_cachedEvents);
					_cachedEvents = _processedEvents;
					_processedEvents = null;
				}
			}
		}
		
		private List<LogEvent> Load()
		{
			
			List<LogEvent> loadedEvents = new List<LogEvent>();

			try
			{
                // LocalPrefs is taken from the injector when the field is still null.
                if (_localPrefs == null)
                {
                    _localPrefs = Injector.Instance.Get<LocalPrefs>();
                }
				string readJSONCString = _localPrefs.GetSharedString(_cacheName +STORAGE_POSTFIX_TAG , String.Empty);
				if (!String.IsNullOrEmpty(readJSONCString))
				{						
					JSONObject json = new JSONObject (readJSONCString);
					int versionOfLogEventCachedStorage = json.GetInt(VERSION_OF_CACHE_STORAGE_TAG);
					if (versionOfLogEventCachedStorage == VERSION_OF_CACHE)
					{
						this.Log("Restore unsent logEvents: N="+json.GetInt(NUMBER_OF_EVENTS_TAG)+ " Content="+readJSONCString);
						SimpleJSON.JSONArray arrayOfEvents = json.GetJSONArray (ARRAY_OF_EVENTS_TAG);
						foreach( SimpleJSON.JSONNode singleLogEvent in arrayOfEvents)
						{
							LogEvent decodedEvents = new LogEvent(0);
							JSONObject singleJSONLogEvent = new JSONObject(singleLogEvent);
							decodedEvents.decodeFromJSON(singleJSONLogEvent);
							loadedEvents.Add(decodedEvents);
						}
					}
				}
			}
			catch (Exception e)
			{
                this.LogWarning("Problem to restore unsent logEvents: " + e);
				loadedEvents = new List<LogEvent>();
			}

			// The stored key is removed whatever the outcome, so events live only in memory until
			// Save writes them again.
			_localPrefs.DeleteSharedKey(_cacheName + STORAGE_POSTFIX_TAG , true);

			return loadedEvents;
		}
		
		private void Save()
		{
			// The key is cleared first, so an empty or null cache leaves nothing stored.
			_localPrefs.DeleteSharedKey(_cacheName + STORAGE_POSTFIX_TAG , true);
			if ( (_cachedEvents != null)&& (_cachedEvents.Count > 0) )
			{
				JSONObject json = new JSONObject ();
				json.Put (VERSION_OF_CACHE_STORAGE_TAG, VERSION_OF_CACHE);
				json.Put (NUMBER_OF_EVENTS_TAG, _cachedEvents.Count);
				SimpleJSON.JSONArray arrayOfEvents = new SimpleJSON.JSONArray();
				foreach (LogEvent singleEvent in _cachedEvents)
				{
						arrayOfEvents.Add (string.Empty,  singleEvent.encodeToJSON ());
				}
				json.Put (ARRAY_OF_EVENTS_TAG, arrayOfEvents);
				String JSONString = json.ToString();
				this.Log("Store unsent logEvents: N="+_cachedEvents.Count + " Content="+JSONString);
				_localPrefs.SetSharedString(_cacheName + STORAGE_POSTFIX_TAG, JSONString  , true);
				_localPrefs.Save();
			}
		}

}
}
