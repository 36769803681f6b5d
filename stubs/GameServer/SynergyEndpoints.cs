// Stand-in for the Synergy servers the client reaches over HTTP (the web player's own requests and
// the device SDK's): the director, which names the hosts of the user and tracking modules; the user
// server, which gives each device its device id; and the tracking server, which takes the events
// posted. The director names the hosts below; the host map points them, like the director's own,
// at this program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

/// <summary>
/// Answers GET ".../getDirectionBySellId" (for a positive sellId, the one of the EA-SELL-ID header:
/// the hwId it gives the app on that device string, and the user and tracking hosts), GET
/// ".../getDeviceID" (for an hwId the director gave and a serial number: the device id of that
/// device, the same each time) and POST ".../logEvent" (a JSON body with the player's uid, the one
/// of the EAM-USER-ID header when sent, a device id the user server gave when sent, and its events:
/// each is kept, with the uid and device id, in Events). A request it cannot take gets 400, a post
/// it cannot take resultCode 1.
/// </summary>
public static class SynergyEndpoints
{
	private const string DIRECTOR_PATH = "/director/api/core/getDirectionBySellId";
	private const string DEVICE_ID_PATH = "/user/api/android/getDeviceID";
	private const string LOG_EVENT_PATH = "/tracking/api/core/logEvent";

	public const string USER_HOST = "https://user.telemetry.example";
	public const string TRACKING_HOST = "https://tracking.telemetry.example";

	/// <summary>
	/// "sellId/deviceString" of each hwId given, the first being hwId 1.
	/// </summary>
	private static readonly List<string> _apps = new List<string>();

	/// <summary>
	/// The device id of each "hwId/serialNo".
	/// </summary>
	private static readonly Dictionary<string, string> _deviceIds = new Dictionary<string, string>();

	private static readonly List<Dictionary<string, string>> _events = new List<Dictionary<string, string>>();

	/// <summary>
	/// The tracking events taken so far, each with the "uid" and "deviceId" of its post.
	/// </summary>
	public static List<Dictionary<string, string>> Events
	{
		get
		{
			lock (_events)
			{
				return new List<Dictionary<string, string>>(_events);
			}
		}
	}

	/// <summary>
	/// False when the request is not for a Synergy server; else it is answered.
	/// </summary>
	public static bool Answer(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		string path = request.Url.AbsolutePath;
		Dictionary<string, object> answer;
		lock (_events)
		{
			if (path == DIRECTOR_PATH && request.HttpMethod == "GET")
			{
				answer = Direction(request);
			}
			else if (path == DEVICE_ID_PATH && request.HttpMethod == "GET")
			{
				answer = DeviceId(request);
			}
			else if (path == LOG_EVENT_PATH && request.HttpMethod == "POST")
			{
				answer = LogEvent(request);
			}
			else
			{
				return false;
			}
		}
		byte[] body = answer == null ? new byte[0] : Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
		using (HttpListenerResponse response = context.Response)
		{
			response.StatusCode = answer == null ? 400 : 200;
			response.ContentType = "application/json";
			response.ContentLength64 = body.Length;
			response.KeepAlive = false;
			response.OutputStream.Write(body, 0, body.Length);
		}
		System.Console.WriteLine(request.HttpMethod + " " + path + " -> " + (answer == null ? "400" : Encoding.UTF8.GetString(body)));
		return true;
	}

	private static Dictionary<string, object> Direction(HttpListenerRequest request)
	{
		int sellId;
		string deviceString = request.QueryString["deviceString"];
		if (!int.TryParse(request.QueryString["sellId"], out sellId) || sellId <= 0 || request.Headers["EA-SELL-ID"] != sellId.ToString() || string.IsNullOrEmpty(deviceString))
		{
			return null;
		}
		string app = sellId + "/" + deviceString;
		if (!_apps.Contains(app))
		{
			_apps.Add(app);
		}
		return new Dictionary<string, object>
		{
			{ "resultCode", 0 },
			{ "hwId", _apps.IndexOf(app) + 1 },
			{ "serverData", new[]
				{
					new Dictionary<string, string> { { "key", "synergy.user" }, { "value", USER_HOST } },
					new Dictionary<string, string> { { "key", "synergy.tracking" }, { "value", TRACKING_HOST } }
				}
			}
		};
	}

	private static Dictionary<string, object> DeviceId(HttpListenerRequest request)
	{
		int hwId;
		string serialNo = request.QueryString["serialNo"];
		if (!int.TryParse(request.QueryString["hwId"], out hwId) || hwId < 1 || hwId > _apps.Count || string.IsNullOrEmpty(serialNo))
		{
			return null;
		}
		string device = hwId + "/" + serialNo;
		string deviceId;
		if (!_deviceIds.TryGetValue(device, out deviceId))
		{
			deviceId = Guid.NewGuid().ToString("N");
			_deviceIds[device] = deviceId;
		}
		return new Dictionary<string, object> { { "resultCode", 0 }, { "deviceId", deviceId } };
	}

	private static Dictionary<string, object> LogEvent(HttpListenerRequest request)
	{
		string refusal = null;
		List<Dictionary<string, string>> events = new List<Dictionary<string, string>>();
		try
		{
			using (JsonDocument document = JsonDocument.Parse(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd()))
			{
				JsonElement post = document.RootElement;
				JsonElement value;
				string uid = post.TryGetProperty("uid", out value) ? value.GetString() : null;
				string deviceId = post.TryGetProperty("deviceId", out value) ? value.GetString() : null;
				string userHeader = request.Headers["EAM-USER-ID"];
				if (string.IsNullOrEmpty(uid) || (userHeader != null && userHeader != uid))
				{
					refusal = "unknown user";
				}
				else if (deviceId != null && !_deviceIds.ContainsValue(deviceId))
				{
					refusal = "unknown device";
				}
				else if (!post.TryGetProperty("events", out value) || value.ValueKind != JsonValueKind.Array || value.GetArrayLength() == 0)
				{
					refusal = "no events";
				}
				else
				{
					foreach (JsonElement trackingEvent in value.EnumerateArray())
					{
						Dictionary<string, string> kept = new Dictionary<string, string> { { "uid", uid }, { "deviceId", deviceId } };
						foreach (JsonProperty field in trackingEvent.EnumerateObject())
						{
							kept[field.Name] = field.Value.ToString();
						}
						events.Add(kept);
					}
				}
			}
		}
		catch (Exception e)
		{
			refusal = e.Message;
		}
		if (refusal != null)
		{
			return new Dictionary<string, object> { { "resultCode", 1 }, { "resultMessage", refusal } };
		}
		_events.AddRange(events);
		return new Dictionary<string, object> { { "resultCode", 0 }, { "resultMessage", "OK" } };
	}
}
