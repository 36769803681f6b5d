using System;
using Protos;

/// <summary>
/// Loads the metadata: the server's time and the versions of the assets, the store, the units and
/// the localization, and the config (GetMetadataService puts them in the domain and the config).
/// </summary>
public class MetaDataLoader : ILoggable
{
	public void Load(Action loadedCallback, Action<string> failedCallback)
	{
		this.Log("Loading metadata");
		Services.GetMetadata(new ServiceActions(loadedCallback, failedCallback), new MetadataRequest { ClientSpecs = new ClientSpecs() });
	}
}
