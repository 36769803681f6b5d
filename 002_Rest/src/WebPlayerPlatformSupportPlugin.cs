using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The web player's platform hooks; where they are not the desktop's: the page sends its commands
/// and Facebook's deep links (DeepLinkingSupport), the boot reports the machine the page runs on,
/// files live in the web player's file system (WebPlayerFileUtils), a page cannot be killed, and
/// there is no app store to rate the app in.
/// </summary>
public class WebPlayerPlatformSupportPlugin : DefaultPlatformSupportPlugin, IPlatformSupportPlugin
{
	[Inject]
	private PrototypeSynergyService _synergyProxy;

	private readonly WebPlayerFileUtils _fileUtils = new WebPlayerFileUtils();

	public new void InitDeepLinking()
	{
		DeepLinkingSupport.Init();
	}

	public new void AdditionalInitOnBootup()
	{
		_synergyProxy.SendGameTelemetryEvent((int)WebPlayerTelemetryCustomEvents.EVT_WEBPLAYER_SCREEN_RESOLUTION, SynergyTrackingEventKey.Value, Screen.width + "x" + Screen.height);
		_synergyProxy.SendGameTelemetryEvent((int)WebPlayerTelemetryCustomEvents.EVT_WEBPLAYER_FULLSCREEN, SynergyTrackingEventKey.Value, Screen.fullScreen ? "1" : "0");
		_synergyProxy.SendGameTelemetryEvent((int)WebPlayerTelemetryCustomEvents.EVT_WEBPLAYER_CPU, SynergyTrackingEventKey.Value, SystemInfo.processorType);
		_synergyProxy.SendGameTelemetryEvent((int)WebPlayerTelemetryCustomEvents.EVT_WEBPLAYER_MEMORY_SIZE, SynergyTrackingEventKey.Value, SystemInfo.systemMemorySize.ToString());
		_synergyProxy.SendGameTelemetryEvent((int)WebPlayerTelemetryCustomEvents.EVT_WEBPLAYER_OS, SynergyTrackingEventKey.Value, SystemInfo.operatingSystem);
	}

	public new void HardExit()
	{
		Application.Quit();
	}

	public new void WriteAllText(string filePath, string fileContents)
	{
		using (Stream stream = _fileUtils.Open(filePath, FileUtils.FileMode.Create))
		{
			byte[] bytes = Encoding.UTF8.GetBytes(fileContents);
			stream.Write(bytes, 0, bytes.Length);
		}
	}

	public new string ReadAllText(string targetFile)
	{
		return _fileUtils.ReadFile(targetFile);
	}

	public new string[] GetDirectoryFiles(string directory)
	{
		return _fileUtils.GetFiles(directory);
	}

	public new bool IsRateAppDialogEnabled()
	{
		return false;
	}
}
