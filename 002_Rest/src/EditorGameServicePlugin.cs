/// <summary>
/// The editor's game service: the editor has none, so the player is the device's guest account on
/// the game server.
/// </summary>
public class EditorGameServicePlugin : GameServicePlugin
{
	public override AuthenticationService.AuthType ServiceAuthType
	{
		get { return AuthenticationService.AuthType.Guest; }
	}

	public override string UserID
	{
		get { return DeviceUtil.GetDeviceId(); }
	}

	public override void DoServerAuthenticationRPC(System.Action successCallback = null, System.Action<string> failureCallback = null)
	{
		Services.AuthenticateUser(new ServiceActions(successCallback, failureCallback), AuthenticationService.AuthType.Guest, string.Empty);
	}
}
