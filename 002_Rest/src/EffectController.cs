using UnityEngine;

/// <summary>
/// Turns one effect of a piece of map art on or off.
/// </summary>
public class EffectController : MonoBehaviour
{
	public void ToggleEffect(bool on)
	{
		gameObject.SetActive(on);
	}
}
