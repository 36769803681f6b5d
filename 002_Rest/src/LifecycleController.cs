using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The program's life: a reset of every part, a reboot from the first scene, and the exit. It
/// hears of every object the injector makes and keeps those that are ILifecycleAware.
/// </summary>
public class LifecycleController : ILoggable
{
	[Inject]
	private IInstantiator _instantiator;
	[Inject]
	private CoroutineCreator _coroutineCreator;

	private readonly List<ILifecycleAware> _lifecycleAware = new List<ILifecycleAware>();
	private readonly List<Action> _onReset = new List<Action>();
	private readonly List<Action> _onExit = new List<Action>();

	/// <summary>
	/// True while BroadcastReset runs.
	/// </summary>
	public bool ResetInProgress { get; private set; }

	/// <summary>
	/// The server time at which this client started, from the metadata reply.
	/// </summary>
	public long ClientStartupTimestamp { get; private set; }

	[PostConstruct]
	private void PostConstruct()
	{
		_instantiator.Subscribe(HandleInstantiate);
	}

	public void SetClientStartupTimestamp(long timestamp)
	{
		ClientStartupTimestamp = timestamp;
	}

	public void SubscribeOnReset(Action handler)
	{
		_onReset.Add(handler);
	}

	public void UnsubscribeOnReset(Action handler)
	{
		_onReset.Remove(handler);
	}

	public void SubscribeOnExit(Action handler)
	{
		_onExit.Add(handler);
	}

	public void UnsubscribeOnExit(Action handler)
	{
		_onExit.Remove(handler);
	}

	/// <summary>
	/// Tells the OnReset subscribers, then resets every ILifecycleAware object made so far, in the
	/// order they were made. The injector lets go of them all, this controller too: from then on it
	/// makes new ones.
	/// </summary>
	public void BroadcastReset()
	{
		this.Log("BroadcastReset()");
		ResetInProgress = true;
		_instantiator.SetResetInProgress(true);
		foreach (Action handler in _onReset.ToArray())
		{
			handler();
		}
		foreach (ILifecycleAware lifecycleAware in _lifecycleAware.ToArray())
		{
			Object engineObject = lifecycleAware as Object;
			// An engine object destroyed since it was made has nothing left to reset.
			if (ReferenceEquals(engineObject, null) || engineObject != null)
			{
				lifecycleAware.Reset();
			}
		}
		_lifecycleAware.Clear();
		_instantiator.Unsubscribe(HandleInstantiate);
		_instantiator.SetResetInProgress(false);
		ResetInProgress = false;
	}

	/// <summary>
	/// Resets every part and loads the first scene again, whose start makes a new injector and
	/// enters the first state.
	/// </summary>
	public void Reboot()
	{
		this.Log("Reboot()");
		BroadcastReset();
		Application.LoadLevel(0);
	}

	/// <summary>
	/// As Reboot: nothing outside the program's own parts is restarted here, so the two are one.
	/// </summary>
	public void SoftReboot()
	{
		Reboot();
	}

	/// <summary>
	/// Reboots in the next frame, once the code that asked has finished.
	/// </summary>
	public void SafeRestart()
	{
		_coroutineCreator.DelayActionOneFrame(Reboot);
	}

	/// <summary>
	/// Tells the OnExit subscribers, then quits.
	/// </summary>
	public void Exit()
	{
		this.Log("Exit()");
		foreach (Action handler in _onExit.ToArray())
		{
			handler();
		}
		Application.Quit();
	}

	/// <summary>
	/// Quits at once, telling no one.
	/// </summary>
	public void KillApp()
	{
		Application.Quit();
	}

	private void HandleInstantiate(object sender, OnInstantiateArgs args)
	{
		ILifecycleAware lifecycleAware = args.Instance as ILifecycleAware;
		if (lifecycleAware != null)
		{
			_lifecycleAware.Add(lifecycleAware);
		}
	}
}
