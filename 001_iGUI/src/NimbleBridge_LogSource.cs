using UnityEngine;


/// <summary>
/// Common interface for anything that can contribute to NimbleBridge logs.
/// </summary>
public interface NimbleBridge_LogSource
{
	/// <summary>
	/// Returns the title used to label this source's log output.
	/// </summary>
	string GetLogSourceTitle();
}
