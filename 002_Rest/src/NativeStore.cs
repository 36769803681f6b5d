/// <summary>
/// The device's app store, where a new client is had: Open shows the game's page there, for the
/// build's platform and region. Other platforms have no app store, and nothing opens.
/// </summary>
public static class NativeStore
{
	public static void Open()
	{
		Client client = Client.Instance;
		Config config = Injector.Instance.Get<Config>();
		bool northAmerica = client.GetRegion() == Region.NA;
		string url = null;
		if (client.GetPlatform() == Platform.iOS)
		{
			url = northAmerica ? config.GetRateThisAppIosNaUrl() : config.GetRateThisAppIosRowUrl();
		}
		else if (client.GetPlatform() == Platform.Android)
		{
			url = northAmerica ? config.GetRateThisAppGoogleNaUrl() : config.GetRateThisAppGoogleRowUrl();
		}
		if (url == null)
		{
			Log.Warning("NativeStore.Open: no app store for platform " + client.GetPlatform());
			return;
		}
		Injector.Instance.Get<IPlatformSupportPlugin>().OpenURL(url);
	}
}
