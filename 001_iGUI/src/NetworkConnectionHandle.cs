/*
 * Callback delegate receiving a NimbleBridge_NetworkConnectionHandle and returning nothing.
 */
using UnityEngine;

public delegate void NetworkConnectionCallback(NimbleBridge_NetworkConnectionHandle handle);
