/*
 * Declares queries on Unity's NetworkReachability, plus an event that carries a reachability
 * value.
 */
using System;
using UnityEngine;

public interface INetworkUtils
{
	event Action<NetworkReachability> OnNetworkTypeChanged;

	NetworkReachability GetNetworkReachability();

	bool IsNetworkAvailable();

	bool IsCarrierDataNetworkActive();

	bool IsLocalAreaNetworkActive();
}
