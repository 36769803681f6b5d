/*
 * Signs a player in by guest, Facebook or server authentication, and remembers the type so later
 * calls can repeat it. AuthenticateUser stores the caller's callbacks and chooses a route from the
 * type. RespondToBindChallenge works only while the domain flags a pending bind challenge; it
 * records the chosen bind option and runs AuthenticateUser again with the remembered type.
 * LogOutUser signs out through the plugin and reports success straight away.
 */
using Protos;
using UnityEngine;

public class AuthenticationService : ILoggable
{
	[Inject]
	protected Domain _domain;
	[Inject]
	private Client _client;
	[Inject]
	private IGameServicePlugin _gameServicePlugin;
	[Inject]
	private PrototypeSynergyService _synergyProxy;
	
	private ServiceActions loginServiceActions;

	// Current persistent auth type
	private AuthType currentAuthType = AuthType.None;
	
	public enum AuthType
	{
		None,
		Guest,
		Google,
		Apple,
		Current,
		Facebook,
	}

	public void RespondToBindChallenge(ServiceActions serviceActions, BindOption bindOption)
	{
		bool validResponse = true;
		string errorMsg = string.Empty;

		// With no pending challenge the request is refused: Failed runs, then Completed, and no
		// authentication starts.
		if (!_domain.Authentication.BindChallenge)
		{
			errorMsg = "Can't bind user -- no bind challenge was requested.";
			validResponse = false;
		}

		if (!validResponse)
		{
			this.LogWarning(errorMsg);
			if (serviceActions != null && serviceActions.Failed != null)
			{
				serviceActions.Failed(errorMsg);
			}
			if (serviceActions != null && serviceActions.Completed != null)
			{
				serviceActions.Completed();
			}
			return;
		}


		// The flag is cleared before authenticating again, so a second response to the same
		// challenge is refused.
		_domain.Authentication.BindChallenge = false;
		_domain.Authentication.UserBindOption = bindOption;
				
		// The answer goes by the sign-in that raised the challenge (a Facebook sign-in by Facebook,
		// whatever the platform's game service). serviceActions must be non-null here, unlike on
		// the failure path.
		AuthenticateUser(serviceActions);
	}

	public void LogOutUser(ServiceActions serviceActions)
	{
		_gameServicePlugin.LogOut();
		
		if (serviceActions != null && serviceActions.Succeeded != null)
		{
			serviceActions.Succeeded();
		}
		if (serviceActions != null && serviceActions.Completed != null)
		{
			serviceActions.Completed();
		}
	}

	public void AuthenticateUser(ServiceActions serviceActions, AuthType authType = AuthType.Current, string userName = "")
	{
		
		// If we don't pass an AuthType, use the last one we used
		if (authType == AuthType.Current)
		{
			// Example: a first call with Guest stores Guest, and a later call with Current becomes
			// Guest. If there was no earlier call, the type becomes None, which falls through to
			// the server RPC branch.
			authType = currentAuthType;
		}

		currentAuthType = authType;
				
		loginServiceActions = serviceActions;
		
		if (authType == AuthType.Guest)
		{
			GuestAuthenticate(userName);
		}
		else if (authType == AuthType.Facebook)
		{
			IFacebookGameService fbService = _gameServicePlugin;
			fbService.DoFacebookAuthenticationRPC(loginServiceActions.Succeeded, loginServiceActions.Failed);
		}
		else 
		{
			_gameServicePlugin.DoServerAuthenticationRPC( loginServiceActions.Succeeded, loginServiceActions.Failed);
		}
	}
	
	
	private void GuestAuthenticate (string userName)
	{
		string deviceId = DeviceUtil.GetDeviceId();
		
		// Web player builds send "Facebook" as their platform; every other platform sends the name
		// of its Platform value.
		AuthGuestRequest request = new AuthGuestRequest{
			Uid = deviceId,
			DevicePlatform = (_client.GetPlatform() != Platform.WebPlayer) ? _client.GetPlatform().ToString() : "Facebook",
			BundleId = _client.GetBundleId(),
			Region = _client.GetRegion().ToString(),
			PlayerName = userName,
			Language = LanguageUtil.GetLanguageCode(),
			SynergyId = _synergyProxy.GetSynergyID()
		};
		
		Services.DoAuthGuest(new ServiceActions{ Succeeded = loginServiceActions.Succeeded, Failed = loginServiceActions.Failed, Completed = loginServiceActions.Completed }, request);
	}

}
