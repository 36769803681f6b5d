using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Helpers on scripts.
/// </summary>
public static class MonoBehaviourExtensions
{
	/// <summary>
	/// Calls the action after the given seconds of game time, while the script runs.
	/// </summary>
	public static void Invoke(this MonoBehaviour behaviour, Action action, float seconds)
	{
		behaviour.StartCoroutine(InvokeAfter(action, seconds));
	}

	private static IEnumerator InvokeAfter(Action action, float seconds)
	{
		yield return new WaitForSeconds(seconds);
		action();
	}
}
