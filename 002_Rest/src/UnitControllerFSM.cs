using UnityEngine;

/// <summary>
/// A unit's state machine: one state at a time, entered and left through Transition and updated
/// once a frame. A machine whose CurrentState is null is stopped.
/// </summary>
public class UnitControllerFSM : MonoBehaviour, ILoggable
{
	/// <summary>
	/// What every UCState is to the machine: entered, updated each frame while current, and left.
	/// </summary>
	public abstract class State
	{
		/// <summary>
		/// The machine the state runs in, set when the state is entered.
		/// </summary>
		internal UnitControllerFSM Machine;

		public virtual void Enter() { }
		public virtual void Update() { }
		public virtual void Exit() { }
	}

	/// <summary>
	/// The running state. Setting it directly (to null, to stop) skips the states' Enter and Exit.
	/// </summary>
	protected State CurrentState;

	/// <summary>
	/// Leaves the current state and enters the new one, which is current from its Enter on.
	/// </summary>
	public void Transition(State newState)
	{
		if (CurrentState != null)
		{
			CurrentState.Exit();
		}

		newState.Machine = this;
		CurrentState = newState;
		newState.Enter();
	}

	public virtual void Update()
	{
		if (CurrentState != null)
		{
			CurrentState.Update();
		}
	}
}
