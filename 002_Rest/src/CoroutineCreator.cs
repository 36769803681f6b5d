using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines and delayed actions for classes that are not engine scripts. A reset stops them
/// all and destroys this object with its scene object.
/// </summary>
public class CoroutineCreator : MonoBehaviour, ILifecycleAware
{
	public void DelayAction(Action action, float delaySeconds)
	{
		StartCoroutine(RunAfter(new WaitForSeconds(delaySeconds), action));
	}

	/// <summary>
	/// Runs action in the next frame.
	/// </summary>
	public void DelayActionOneFrame(Action action)
	{
		StartCoroutine(RunAfter(null, action));
	}

	/// <summary>
	/// Runs action at the end of this frame, once it is drawn.
	/// </summary>
	public void DelayActionEndOfFrame(Action action)
	{
		StartCoroutine(RunAfter(new WaitForEndOfFrame(), action));
	}

	public void Reset()
	{
		StopAllCoroutines();
		this.DestroyAll();
	}

	private IEnumerator RunAfter(object wait, Action action)
	{
		yield return wait;
		action();
	}
}
