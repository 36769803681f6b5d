/// <summary>
/// Signs the player in on the game server (AuthenticationService). The platform's game service
/// signs in on its own when it does so (the editor's player is the device's guest), and so does a
/// player who signed in before a restart; else the login popup lets the player choose how. When
/// the server finds the account bound to another player, the login popup lets the player choose
/// which to keep. Then the main init state.
/// </summary>
public class LoginState : State
{
	/// <summary>
	/// Set once a sign-in has gone through, so the next start signs in again on its own.
	/// </summary>
	private const string PREVIOUSLY_AUTHENTICATED_PREF = "PLAYER_PREVIOUSLY_AUTHENTICATED_PREF";

	[Inject]
	private IGameServicePlugin _gameServicePlugin;
	[Inject]
	private IPlatformSupportPlugin _platformSupportPlugin;
	[Inject]
	private LocalPrefs _localPrefs;
	[Inject]
	private MessageManager _messageManager;
	[Inject]
	private LifecycleController _lifecycleController;

	public override bool IsPreLogin()
	{
		return true;
	}

	public override bool SC_Enter(SC_Callback onCompleteCallback = null)
	{
		UIC.GetView<LoadingScreenView>().SetMode(LoadingScreenView.Mode.Login);
		bool previouslyAuthenticated = _localPrefs.GetSharedInt(PREVIOUSLY_AUTHENTICATED_PREF) == (int)GameAuthenticationHandler.AuthState.AUTHED_SYNERGY;
		if (previouslyAuthenticated || _gameServicePlugin.ShouldAutoAuthenticate)
		{
			SignIn(_platformSupportPlugin.WasFacebookLoggedIn() ? AuthenticationService.AuthType.Facebook : _gameServicePlugin.ServiceAuthType);
		}
		else
		{
			UIC.ShowView<LoginPopupView>().OnSignInSelected = SignIn;
		}
		return base.SC_Enter(onCompleteCallback);
	}

	/// <summary>
	/// The platform's own sign-in goes through its game service first.
	/// </summary>
	private void SignIn(AuthenticationService.AuthType authType)
	{
		this.Log("Signing in: " + authType);
		ServiceActions actions = new ServiceActions(SignedIn, Failed);
		if (authType == _gameServicePlugin.ServiceAuthType)
		{
			_gameServicePlugin.DoGameServicesAuthentication(userChanged => Services.AuthenticateUser(actions, authType, string.Empty), () => Failed("The game service sign-in failed"));
		}
		else
		{
			Services.AuthenticateUser(actions, authType, string.Empty);
		}
	}

	private void SignedIn()
	{
		_localPrefs.SetSharedInt(PREVIOUSLY_AUTHENTICATED_PREF, (int)GameAuthenticationHandler.AuthState.AUTHED_SYNERGY, true);
		if (_domain.Authentication.BindChallenge)
		{
			UIC.ShowView<LoginPopupView>().OnBindOptionSelected = bindOption => Services.RespondToBindChallenge(new ServiceActions(EnterMainInit, Failed), bindOption);
		}
		else
		{
			EnterMainInit();
		}
	}

	private void EnterMainInit()
	{
		StateController.Instance.EnterState<MainInitState>();
	}

	private void Failed(string message)
	{
		this.LogWarning("Sign-in failed: " + message);
		_messageManager.ShowServiceFailedMessage(_lifecycleController.Reboot);
	}
}
