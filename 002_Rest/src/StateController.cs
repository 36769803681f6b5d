using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Enters the program's states. A popup state opens over the others; any other state takes the
/// place of the active states that are not popups, which are left first with the popups open.
/// </summary>
public class StateController : ILoggable, ILifecycleAware
{
	private static StateController _instance;

	private readonly List<State> _states = new List<State>();

	public static StateController Instance
	{
		get { return _instance ?? (_instance = Injector.Instance.Get<StateController>()); }
	}

	/// <summary>
	/// Makes a state of type T and enters it with transitionInfo; while it loads the busy overlay
	/// shows as overrideTransition says, after delay seconds, with the message sticky.
	/// </summary>
	public void EnterState<T>(Hashtable transitionInfo = null, BusyOverlay.BusyOverlayMode overrideTransition = BusyOverlay.BusyOverlayMode.disabled, float delay = 0f, string sticky = null) where T : State, new()
	{
		T state = new T();
		Injector.Instance.Inject(state);
		state.SC_SetTransition(transitionInfo, overrideTransition, delay, sticky);
		_states.RemoveAll(s => !s.IsActive);
		if (!IsPopupState(typeof(T)))
		{
			// The popups over the screen being left go with it.
			UIController.Instance.DestroyAllPopups();
			foreach (State active in _states.ToArray())
			{
				if (!IsPopupState(active.GetType()))
				{
					_states.Remove(active);
					active.SC_Exit();
				}
			}
		}
		this.Log("EnterState " + typeof(T).Name);
		_states.Add(state);
		state.SC_Enter();
	}

	public bool IsStateActive(Type stateType)
	{
		foreach (State state in _states)
		{
			if (state.GetType() == stateType && state.IsActive)
			{
				return true;
			}
		}
		return false;
	}

	private static bool IsPopupState(Type type)
	{
		for (Type t = type; t != null; t = t.BaseType)
		{
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(PopupState<>))
			{
				return true;
			}
		}
		return false;
	}

	public void Reset()
	{
		_states.Clear();
		_instance = null;
	}
}
