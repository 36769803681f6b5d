// Stand-in for the Nimble native SDK bridge's Synergy id manager: keeps the player's Synergy id.
using System;

public class NimbleBridge_SynergyIdManager
{
	private static readonly NimbleBridge_SynergyIdManager _component = new NimbleBridge_SynergyIdManager();

	private string _synergyId;

	public static NimbleBridge_SynergyIdManager GetComponent()
	{
		return _component;
	}

	/// <summary>
	/// Takes the id the game's server gave the player; the authenticator is who vouched for it.
	/// </summary>
	public void Login(string synergyId, string authenticatorId)
	{
		_synergyId = synergyId;
	}

	/// <summary>
	/// The id given at Login, else one generated for this device the first time it is asked.
	/// </summary>
	public string GetSynergyId()
	{
		if (_synergyId == null)
		{
			_synergyId = Guid.NewGuid().ToString("N");
		}
		return _synergyId;
	}
}
