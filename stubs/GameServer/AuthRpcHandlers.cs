// Stand-in for the game's server: the sign-in calls (AuthRpc).
using Protos;

/// <summary>
/// Every sign-in mints a fresh id and token for the one player; the social ones take the
/// provider's token as given.
/// </summary>
public class AuthRpcHandlers
{
	private readonly GameState _state;

	public AuthRpcHandlers(GameState state)
	{
		_state = state;
	}

	public AuthGuestResponse DoAuthGuest(AuthGuestRequest request)
	{
		if (!string.IsNullOrEmpty(request.PlayerName))
		{
			_state.Player.Name = request.PlayerName;
		}
		_state.SignIn();
		return new AuthGuestResponse { AuthId = _state.AuthId, AuthToken = _state.AuthToken };
	}

	public AuthGoogleResponse DoAuthGoogle(AuthGoogleRequest request)
	{
		_state.SignIn();
		return new AuthGoogleResponse { AuthId = _state.AuthId, AuthToken = _state.AuthToken };
	}

	public AuthGameCenterResponse DoAuthGameCenter(AuthGameCenterRequest request)
	{
		_state.SignIn();
		return new AuthGameCenterResponse { AuthId = _state.AuthId, AuthToken = _state.AuthToken };
	}

	public AuthFacebookResponse DoAuthFacebook(AuthFacebookRequest request)
	{
		_state.SignIn();
		bool first = !_state.FacebookLinked;
		_state.FacebookLinked = true;
		return new AuthFacebookResponse { AuthId = _state.AuthId, AuthToken = _state.AuthToken, IsFirstFacebookLogin = first };
	}

	public AuthLogoutResponse DoLogout(AuthLogoutRequest request)
	{
		_state.SignOut();
		return new AuthLogoutResponse();
	}

	public LinkFacebookResponse LinkFacebook(LinkFacebookRequest request)
	{
		_state.FacebookLinked = true;
		return new LinkFacebookResponse { AuthId = _state.AuthId, AuthToken = _state.AuthToken };
	}

	public ClaimFacebookLinkIncentiveResponse ClaimFacebookLinkIncentive(ClaimFacebookLinkIncentiveRequest request)
	{
		return new ClaimFacebookLinkIncentiveResponse { Award = _state.Grant(_state.Data.IncentiveAward) };
	}
}
