using Protos;

/// <summary>
/// Stands in for the device's Game Center (iOS): the device's local player, whose id is made from
/// the device's, signs in at once; the plugin keeps the achievements and scores. The player is
/// then signed in on the game server with that Game Center id.
/// </summary>
public class GameCenterPlugin : GameServicePlugin
{
	public override AuthenticationService.AuthType ServiceAuthType
	{
		get { return AuthenticationService.AuthType.Apple; }
	}

	public override string UserID
	{
		get { return HasBeenAuthenticated ? "G:" + DeviceUtil.GetDeviceId() : null; }
	}

	public override void DoServerAuthenticationRPC(System.Action successCallback = null, System.Action<string> failureCallback = null)
	{
		Services.DoAuthGameCenter(new ServiceActions(successCallback, failureCallback), new AuthGameCenterRequest
		{
			GameCenterId = UserID,
			DevicePlatform = DevicePlatform,
			Language = LanguageUtil.GetLanguageCode(),
			BindOption = _domain.Authentication.UserBindOption,
			BundleId = _client.GetBundleId(),
			GuestId = DeviceUtil.GetDeviceId(),
			Region = _client.GetRegion().ToString(),
			SynergyId = _synergyProxy.GetSynergyID()
		});
	}
}
