using System;
using System.Collections;
using UnityEngine;
using iGUI;

/// <summary>
/// One currency slot of the nexus reward celebration: the currency it shows, its icon and amount,
/// its entrance, a fade in after a delay, and where the currency flies to the top bar from.
/// </summary>
public class NexusCurrencyRewardElements : MonoBehaviour
{
	private const string AMOUNT_FORMAT = "+{0:N0}";

	public CurrencyEnum CurrencyType;
	public iGUIContainer MainContainer;
	public iGUIImage CurrencyIcon;
	public iGUILabel CurrencyAmount;
	/// <summary>
	/// Where the currency flies from to the top bar.
	/// </summary>
	public iGUIElement CurrencySpawnPoint;

	public void Configure(int amount)
	{
		CurrencyAmount.label.text = string.Format(AMOUNT_FORMAT, amount);
	}

	/// <summary>
	/// Fades the slot in over duration seconds after delay seconds, then calls completed.
	/// </summary>
	public void AnimateOnScreen(float delay, float duration, Action completed)
	{
		MainContainer.setOpacity(0f);
		MainContainer.fadeTo(1f, delay, duration);
		StartCoroutine(CallAfter(delay + duration, completed));
	}

	private static IEnumerator CallAfter(float seconds, Action completed)
	{
		yield return new WaitForSeconds(seconds);
		if (completed != null)
		{
			completed();
		}
	}
}
