// Stand-in for the game's server: the sign-in calls (AuthRpc).
using Protos;

/// <summary>
/// Every sign-in mints a fresh id and token for the one player; the social ones take the
/// provider's token as given. A link binds the Facebook account to the player.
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

	/// <summary>
	/// The Facebook account signs in to its player. When the game data binds it to another player
	/// than this one, a sign-in that has not chosen (BIND_OPTION_NULL) gets the bind challenge with
	/// both players, this one first; BIND keeps this player and binds the account to it, DONTBIND
	/// takes the account's player in its place.
	/// </summary>
	public AuthFacebookResponse DoAuthFacebook(AuthFacebookRequest request)
	{
		_state.SignIn();
		AuthFacebookResponse response = new AuthFacebookResponse { AuthId = _state.AuthId, AuthToken = _state.AuthToken, IsFirstFacebookLogin = !_state.FacebookLinked };
		PlayerResponse bound = _state.Data.FacebookPlayer;
		if (bound != null)
		{
			if (request.BindOption == BindOption.BINDOPTIONNULL)
			{
				response.BindChallenge = true;
				response.ConflictingPlayer.Add(_state.Player);
				response.ConflictingPlayer.Add(bound);
				return response;
			}
			if (request.BindOption == BindOption.DONTBIND)
			{
				_state.TakePlayer(bound);
			}
			_state.Data.FacebookPlayer = null;
			_state.FacebookLinked = true;
		}
		return response;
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

	/// <summary>
	/// The link pays the data file's award once.
	/// </summary>
	public ClaimFacebookLinkIncentiveResponse ClaimFacebookLinkIncentive(ClaimFacebookLinkIncentiveRequest request)
	{
		bool pays = _state.FacebookLinked && !_state.FacebookLinkIncentivePaid;
		_state.FacebookLinkIncentivePaid |= pays;
		return new ClaimFacebookLinkIncentiveResponse { Award = pays ? _state.Grant(_state.Data.IncentiveAward) : new InventoryDelta() };
	}
}
