using UnityEngine;

/// <summary>
/// A state of a unit's machine of type T, reaching the machine as FSM and its GameObject as
/// gameObject.
/// </summary>
public abstract class UCState<T> : UnitControllerFSM.State where T : UnitControllerFSM
{
	protected T FSM
	{
		get { return (T)Machine; }
	}

	protected GameObject gameObject
	{
		get { return Machine.gameObject; }
	}
}
