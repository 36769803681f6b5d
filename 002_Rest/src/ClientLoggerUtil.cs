using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Builds the client's log reports and sends them to the game server (LogClientMessageService).
/// </summary>
public class ClientLoggerUtil : ILoggable
{
	[Inject]
	private Domain _domain;
	[Inject]
	private Config _config;
	[Inject]
	private LogClientMessageService _logClientMessageService;

	/// <summary>
	/// A report of who sent it from what (player, platform, version, device) with extraParameters
	/// added: JSON, or key=value lines when the config turns JSON off.
	/// </summary>
	public string GenerateMetadata(Dictionary<string, string> extraParameters = null)
	{
		Dictionary<string, string> metadata = new Dictionary<string, string>
		{
			{ "PlayerId", _domain.Player.Id },
			{ "Platform", Application.platform.ToString() },
			{ "AppVersion", Application.version },
			{ "DeviceModel", SystemInfo.deviceModel },
			{ "OperatingSystem", SystemInfo.operatingSystem }
		};
		if (extraParameters != null)
		{
			foreach (KeyValuePair<string, string> parameter in extraParameters)
			{
				metadata[parameter.Key] = parameter.Value;
			}
		}
		if (_config.GetClientLogFormatJsonEnabled())
		{
			return JsonFx.Json.JsonWriter.Serialize(metadata);
		}
		StringBuilder lines = new StringBuilder();
		foreach (KeyValuePair<string, string> entry in metadata)
		{
			lines.Append(entry.Key).Append('=').Append(entry.Value).Append('\n');
		}
		return lines.ToString();
	}

	public void SendLogToServer(string log)
	{
		Protos.ClientLogRequest request = new Protos.ClientLogRequest();
		request.Log.Add(new Protos.ClientLog { Level = LogType.Log.ToString(), Message = log });
		_logClientMessageService.Call(new ServiceActions
		{
			Completed = () => { },
			Succeeded = () => { },
			Failed = error => this.LogWarning("Sending the log failed: " + error)
		}, request);
	}
}
