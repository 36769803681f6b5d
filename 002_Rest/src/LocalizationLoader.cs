using System;
using Protos;

/// <summary>
/// Loads the localization: the server's bundles of the version the metadata named are written to
/// the device (GetLocalizationBundleService), and the LocalizationManager takes their texts.
/// </summary>
public class LocalizationLoader : ILoggable
{
	[Inject]
	private LocalizationManager _localizationManager;

	public void Load(Action loadedCallback, Action<string> failedCallback)
	{
		this.Log("Loading localization");
		Services.GetLocalizationBundle(new ServiceActions(() => _localizationManager.Initialize(instance => loadedCallback()), failedCallback), new LocalizationBundleRequest());
	}
}
