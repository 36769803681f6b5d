/*
 * Holds one tracking event with up to three key/value pairs plus session data. Converts it to and
 * from the flat JSON shape that LogEventCache persists.
 */
using System;

namespace Rest
{
	public class LogEvent
	{
		public int type;
		public string key1;
		public string value1;
		public string key2;
		public string value2;
		public string key3;
		public string value3;

		/// <summary>
		/// Set to the UTC construction time and not written by encodeToJSON, so an event restored
		/// from storage carries its load time.
		/// </summary>
		public DateTime date;
		/// <summary>
		/// The constructor sets neither session field, so callers fill them before encoding.
		/// </summary>
		public string sessionID;
		public int stepInSession;

		public LogEvent(int eventType, string eventKey1 = null, string eventValue1 = null, string eventKey2 = null, string eventValue2 = null, string eventKey3 = null, string eventValue3 = null)
		{
			type = eventType;
			key1 = eventKey1;
			value1 = eventValue1;
			key2 = eventKey2;
			value2 = eventValue2;
			key3 = eventKey3;
			value3 = eventValue3;
			date = DateTime.UtcNow;
		}

		public SimpleJSON.JSONNode encodeToJSON()
	{
			JSONObject json = new JSONObject ();
			// Type and step are stored as strings and read back through GetInt by decodeFromJSON.
			json.Put ("eventType", type.ToString());
			json.Put ("session", sessionID);
			json.Put ("step", stepInSession.ToString());

			// A pair is written only when its key is non-null. decodeFromJSON restores it only
			// when the key property is present.
			if (key1 != null)
			{
				json.Put("eventKeyType01", key1 );
				json.Put("eventValue01", value1);
			}
			if (key2 != null)
			{				
				json.Put("eventKeyType02", key2 );
				json.Put("eventValue02", value2);
			}

			if (key3 != null)
			{				
				json.Put("eventKeyType03", key3 );
				json.Put("eventValue03", value3);
			}

			return json.asJSONNode();
		}
	
		public LogEvent decodeFromJSON(JSONObject json)
		{
			type = json.GetInt("eventType");

			sessionID = json.GetString("session");
			stepInSession = json.GetInt("step");

			if (json.Contains("eventKeyType01"))
			{
				key1 = json.GetString("eventKeyType01");
				value1 = json.GetString("eventValue01");
			}
			if (json.Contains("eventKeyType02"))
			{
				key2 = json.GetString("eventKeyType02");
				value2 = json.GetString("eventValue02");
			}
			
			if (json.Contains("eventKeyType03"))
			{
				key3 = json.GetString("eventKeyType03");
				value3 = json.GetString("eventValue03");
			}

			return this;
		}
	}
}
