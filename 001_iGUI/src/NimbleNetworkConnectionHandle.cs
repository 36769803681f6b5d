/*
 * Callback delegate receiving a NimbleBridge_SynergyNetworkConnectionHandle and returning nothing.
 */
using UnityEngine;

public delegate void SynergyNetworkConnectionCallback(NimbleBridge_SynergyNetworkConnectionHandle handle);
