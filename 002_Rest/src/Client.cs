using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Protos;
using UnityEngine;

/// <summary>
/// The game server's client. It reads the client settings (the resource ClientSettings: one
/// "key=value" a line), which name the environment, the game server endpoint of each environment
/// and the build's platform, region, versions and store; the developer console can override the
/// environment and the endpoint. Each call is posted as a request envelope to
/// "endpoint/ServiceName/MethodName" and its response envelope is handed back to the task.
/// </summary>
public class Client : ILoggable
{
	private const string SETTINGS_RESOURCE = "ClientSettings";
	private const string ENDPOINT_KEY_PREFIX = "endpoint.";

	private static readonly Dictionary<string, string> REQUEST_HEADERS = new Dictionary<string, string>
	{
		{ "Content-Type", "application/x-protobuf" }
	};

	[Inject]
	private Domain _domain;
	[Inject]
	private LifecycleController _lifecycleController;
	[Inject]
	private CoroutineCreator _coroutineCreator;

	private Dictionary<string, string> _settings;
	private string _overrideEndpoint;
	private GameEnvironment _overrideEnvironment = GameEnvironment.WILDCARD;
	private int _lastCorrelationId;

	/// <summary>
	/// The injector's client, for callers that are not injected.
	/// </summary>
	public static Client Instance
	{
		get { return Injector.Instance.Get<Client>(); }
	}

	/// <summary>
	/// The override wins over the settings; WILDCARD (or below) clears it.
	/// </summary>
	public GameEnvironment GetEnvironment()
	{
		if (_overrideEnvironment > GameEnvironment.WILDCARD)
		{
			return _overrideEnvironment;
		}
		return ParseSetting("environment", GameEnvironment.UNKNOWN);
	}

	public void SetOverrideEnvironment(GameEnvironment environment)
	{
		_overrideEnvironment = environment;
	}

	/// <summary>
	/// Null or empty clears the override.
	/// </summary>
	public void SetOverrideEndpoint(string endpoint)
	{
		_overrideEndpoint = endpoint;
	}

	/// <summary>
	/// The override endpoint, else the endpoint the settings give for the current environment.
	/// </summary>
	public string GetEndpoint()
	{
		if (!string.IsNullOrEmpty(_overrideEndpoint))
		{
			return _overrideEndpoint;
		}
		return GetSetting(ENDPOINT_KEY_PREFIX + GetEnvironment());
	}

	/// <summary>
	/// Synergy knows three environments: PROD is "live", the STAGE environments are "stage" and
	/// every other one is "int".
	/// </summary>
	public string GetSynergyEnvironment()
	{
		switch (GetEnvironment())
		{
			case GameEnvironment.PROD:
				return "live";
			case GameEnvironment.STAGE:
			case GameEnvironment.STAGE2:
			case GameEnvironment.STAGE3:
			case GameEnvironment.STAGEPrev:
				return "stage";
			default:
				return "int";
		}
	}

	public string GetResourceServer()
	{
		return GetSetting("resource_server");
	}

	public string GetBootUrl()
	{
		return GetSetting("boot_url");
	}

	public string GetFacebookProdPrefix()
	{
		return GetSetting("facebook_prod_prefix");
	}

	public Platform GetPlatform()
	{
		return ParseSetting("platform", Platform.UNKNOWN);
	}

	public Region GetRegion()
	{
		return ParseSetting("region", Region.UNKNOWN);
	}

	public string GetBundleId()
	{
		return GetSetting("bundle_id");
	}

	public int GetBuildNumber()
	{
		return Convert.ToInt32(GetSetting("build_number"));
	}

	public string GetInternalVersion()
	{
		return GetSetting("internal_version");
	}

	public string GetExternalVersion()
	{
		return GetSetting("external_version");
	}

	public AssetMode GetAssetMode()
	{
		return ParseSetting("asset_mode", AssetMode.UNDEFINED);
	}

	public StorePlatform GetStorePlatform()
	{
		return ParseSetting("store_platform", default(StorePlatform));
	}

	public bool GetDevStoreEnabled()
	{
		return GetSetting("dev_store_enabled") == "true";
	}

	/// <summary>
	/// The description of this client that help and abuse reports carry.
	/// </summary>
	public Protos.ClientSpecs GetClientSpecs()
	{
		return new Protos.ClientSpecs();
	}

	/// <summary>
	/// Posts the task's request on a coroutine; the task hears of the reply on a later frame.
	/// </summary>
	public void Send(TaskBase task)
	{
		(_coroutineCreator ?? Injector.Instance.Get<CoroutineCreator>()).StartCoroutine(Post(task));
	}

	private IEnumerator Post(TaskBase task)
	{
		string url = GetEndpoint() + "/" + task.ServiceName + "/" + task.MethodName;
		WWW www = new WWW(url, BuildRequest(task), REQUEST_HEADERS);
		yield return www;

		if (www.bytes == null || www.bytes.Length == 0)
		{
			this.LogWarning(url + ": no reply: " + www.error);
			task.OnReply(null, www.error);
			yield break;
		}
		task.OnReply(ReadResponse(www), null);
	}

	/// <summary>
	/// The envelope carries the payload, a fresh correlation id, the player's auth id and token
	/// once signed in, and the tutorial state and startup timestamp when the call's switches say
	/// so.
	/// </summary>
	private byte[] BuildRequest(TaskBase task)
	{
		RequestEnvelope envelope = new RequestEnvelope
		{
			Payload = task.SerializedPayload,
			CorrelationId = ++_lastCorrelationId,
			AcceptEncoding = AcceptEncoding.GZIP_ACCEPT_ENCODING
		};
		Domain domain = _domain ?? Injector.Instance.Get<Domain>();
		if (!string.IsNullOrEmpty(domain.Authentication.AuthId))
		{
			envelope.AuthId = domain.Authentication.AuthId;
			envelope.AuthToken = domain.Authentication.AuthToken;
		}
		if (task.ServiceActions.UpdatesFtueState && domain.Player != null)
		{
			envelope.FtueState = domain.Player.FTUEState;
		}
		if (task.ServiceActions.SendsStartupTimestamp)
		{
			envelope.ClientStartupTimestamp = (_lifecycleController ?? Injector.Instance.Get<LifecycleController>()).ClientStartupTimestamp;
		}

		using (MemoryStream stream = new MemoryStream())
		{
			new GameSerializer().Serialize(stream, envelope);
			return stream.ToArray();
		}
	}

	/// <summary>
	/// A reply that comes back as an HTML page (a proxy or debug front end in the way) carries the
	/// envelope's fields as text.
	/// </summary>
	private ResponseEnvelope ReadResponse(WWW www)
	{
		if (www.bytes[0] == '<')
		{
			return ProtobufHtmlDeserializator.GetProtobuf(www.text);
		}
		using (MemoryStream stream = new MemoryStream(www.bytes))
		{
			return (ResponseEnvelope)new GameSerializer().Deserialize(stream, null, typeof(ResponseEnvelope));
		}
	}

	private T ParseSetting<T>(string key, T fallback) where T : struct
	{
		T value;
		return Enum.TryParse(GetSetting(key), out value) ? value : fallback;
	}

	private string GetSetting(string key)
	{
		if (_settings == null)
		{
			_settings = new Dictionary<string, string>();
			TextAsset asset = Resources.Load(SETTINGS_RESOURCE) as TextAsset;
			foreach (string line in asset.text.Split('\n'))
			{
				int separator = line.IndexOf('=');
				if (separator > 0 && !line.StartsWith("#"))
				{
					_settings[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
				}
			}
		}
		string value;
		_settings.TryGetValue(key, out value);
		return value;
	}
}
