/*
 * Declares a device-ID interface and two internal delegates for native callbacks taking two raw
 * pointers.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public interface NorvoRo
{
    string GetDeviceID();
}

internal delegate void BridgeNetworkConnectionCallback (System.IntPtr handlePtr, System.IntPtr callbackDataPtr);

internal delegate void BridgeSynergyNetworkConnectionCallback (System.IntPtr handlePtr, System.IntPtr callbackDataPtr);
