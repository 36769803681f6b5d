using UnityEngine;

/// <summary>
/// Helpers on game objects.
/// </summary>
public static class GameObjectExtensions
{
	/// <summary>
	/// Activates or deactivates each direct child of the object; the object itself is left as it is.
	/// </summary>
	public static void SetChildrenActive(this GameObject gameObject, bool active)
	{
		foreach (Transform child in gameObject.transform)
		{
			child.gameObject.SetActive(active);
		}
	}
}
