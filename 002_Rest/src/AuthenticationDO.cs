using System.Collections.Generic;
using Protos;

/// <summary>
/// The credentials of the signed-in account, filled from the server's auth replies. A new object
/// stands for a guest with no credentials yet.
/// </summary>
public class AuthenticationDO : DomainObject
{
	public string AuthId { get; set; }
	public string AuthToken { get; set; }

	/// <summary>
	/// Set when the server asks whether this device's player should be bound to the signed-in
	/// social account.
	/// </summary>
	public bool BindChallenge { get; set; }

	/// <summary>
	/// The answer given to the bind challenge; none before it.
	/// </summary>
	public BindOption UserBindOption { get; set; } = BindOption.BIND_NONE;

	/// <summary>
	/// Cleared by the social sign-ins; a guest sign-in leaves it set.
	/// </summary>
	public bool IsGuest { get; set; } = true;

	/// <summary>
	/// The players already tied to the signed-in social account.
	/// </summary>
	public List<PlayerResponse> ConflictingPlayers { get; set; } = new List<PlayerResponse>();

	public bool IsLoggedIn()
	{
		return !string.IsNullOrEmpty(AuthToken);
	}
}
