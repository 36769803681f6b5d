using System.Collections;

/// <summary>
/// A state of the program, entered through the StateController with its transition info and the
/// busy overlay to show while it loads. Only one state that is not a popup state is active at a
/// time; popup states open over it.
/// </summary>
public class State : ILoggable
{
	[Inject]
	protected Domain _domain;

	/// <summary>
	/// The table the state was entered with, or null.
	/// </summary>
	public Hashtable TransitionInfo { get; private set; }

	/// <summary>
	/// The look of the busy overlay while the state loads.
	/// </summary>
	protected BusyOverlay.BusyOverlayMode _busyOverlayMode;

	/// <summary>
	/// Seconds before the busy overlay shows.
	/// </summary>
	protected float _busyOverlayDelay;

	/// <summary>
	/// The message the busy overlay shows, or null for the default.
	/// </summary>
	protected string _busyOverlayMessage;

	/// <summary>
	/// True while the state is active; a view state ends when its view is destroyed.
	/// </summary>
	public virtual bool IsActive
	{
		get { return true; }
	}

	/// <summary>
	/// True for a state that can be entered before login.
	/// </summary>
	public virtual bool IsPreLogin()
	{
		return false;
	}

	/// <summary>
	/// Called by the StateController before SC_Enter.
	/// </summary>
	public void SC_SetTransition(Hashtable transitionInfo, BusyOverlay.BusyOverlayMode busyOverlayMode, float busyOverlayDelay, string busyOverlayMessage)
	{
		TransitionInfo = transitionInfo;
		_busyOverlayMode = busyOverlayMode;
		_busyOverlayDelay = busyOverlayDelay;
		_busyOverlayMessage = busyOverlayMessage;
	}

	/// <summary>
	/// Enters the state; onCompleteCallback is told once it is in.
	/// </summary>
	public virtual bool SC_Enter(SC_Callback onCompleteCallback = null)
	{
		if (onCompleteCallback != null)
		{
			onCompleteCallback(this);
		}
		return true;
	}

	/// <summary>
	/// Leaves the state when another takes its place.
	/// </summary>
	public virtual void SC_Exit()
	{
	}
}
