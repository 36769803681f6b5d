using System;

// Temporary data structure to hold map related data between iOS as native types
// This is mirrored on the iOS side with the same structure layout.
internal struct NimbleBridge_Map
{
    /// <summary>
    /// The single length applies to both keys and values, so each must point to that many entries.
    /// </summary>
    public int length;
    public IntPtr keys;
    public IntPtr values;
}
