// Temporary data structure to hold key/value related data between iOS as native
// types. This is mirrored on the iOS side with the same structure layout.
using System;

/// <summary>
/// Reordering, retyping or adding fields breaks the match with the native layout.
/// </summary>
internal struct NimbleBridge_Data
{
	public int length;
	public IntPtr bytes;
}
