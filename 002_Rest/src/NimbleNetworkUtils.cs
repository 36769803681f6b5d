using System;
using UnityEngine;

/// <summary>
/// The device's network as the engine reports it. OnNetworkTypeChanged is raised when a call finds
/// the network other than at the call before.
/// </summary>
public class NimbleNetworkUtils : INetworkUtils
{
	private NetworkReachability _lastReachability = Application.internetReachability;

	public event Action<NetworkReachability> OnNetworkTypeChanged;

	public NetworkReachability GetNetworkReachability()
	{
		NetworkReachability reachability = Application.internetReachability;
		if (reachability != _lastReachability)
		{
			_lastReachability = reachability;
			if (OnNetworkTypeChanged != null)
			{
				OnNetworkTypeChanged(reachability);
			}
		}
		return reachability;
	}

	public bool IsNetworkAvailable()
	{
		return GetNetworkReachability() != NetworkReachability.NotReachable;
	}

	public bool IsCarrierDataNetworkActive()
	{
		return GetNetworkReachability() == NetworkReachability.ReachableViaCarrierDataNetwork;
	}

	public bool IsLocalAreaNetworkActive()
	{
		return GetNetworkReachability() == NetworkReachability.ReachableViaLocalAreaNetwork;
	}
}
