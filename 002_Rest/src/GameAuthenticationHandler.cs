/// <summary>
/// The player's sign-in as remembered across a restart (the local pref
/// PLAYER_PREVIOUSLY_AUTHENTICATED_PREF): a restart after a new user signed in marks the sign-in
/// done, so the game signs that user in again.
/// </summary>
public static class GameAuthenticationHandler
{
	public enum AuthState
	{
		NOT_AUTHED = 0,
		AUTHED_SYNERGY = 1,
	}
}
