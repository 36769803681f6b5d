using System;
using Protos;

/// <summary>
/// Stands in for the device's Google Play Games services (Android): the device's player, whose id
/// is made from the device's, signs in at once and gets a new one-time server auth code; the plugin
/// keeps the achievements and scores. The player is then signed in on the game server with that
/// code.
/// </summary>
public class GooglePlayGameServicesPlugin : GameServicePlugin
{
	private string _authCode;

	public override AuthenticationService.AuthType ServiceAuthType
	{
		get { return AuthenticationService.AuthType.Google; }
	}

	public override string UserID
	{
		get { return HasBeenAuthenticated ? "g" + DeviceUtil.GetDeviceId() : null; }
	}

	public override void DoGameServicesAuthentication(Action<bool> successCallback = null, Action failureCallback = null, bool shouldAuthFacebook = false)
	{
		_authCode = Guid.NewGuid().ToString("N");
		base.DoGameServicesAuthentication(successCallback, failureCallback, shouldAuthFacebook);
	}

	public override void DoServerAuthenticationRPC(Action successCallback = null, Action<string> failureCallback = null)
	{
		Services.DoAuthGoogle(new ServiceActions(successCallback, failureCallback), new AuthGoogleRequest
		{
			AuthCode = _authCode,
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
