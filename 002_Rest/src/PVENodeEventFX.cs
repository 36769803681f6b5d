using UnityEngine;

/// <summary>
/// The effect a map node shows while an event runs on it; it hides itself once the event ends.
/// </summary>
public class PVENodeEventFX : MonoBehaviour
{
	/// <summary>
	/// When the event ends, in server seconds since 1970; 0 for no end.
	/// </summary>
	public long EndTime;

	void Update()
	{
		if (EndTime > 0 && Injector.Instance.Get<TimeInfo>().GetCurrentTimestamp() >= EndTime)
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Readies a pooled node's effect for its next use.
	/// </summary>
	public void Reset()
	{
		EndTime = 0;
	}
}
