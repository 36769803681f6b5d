using UnityEngine;

/// <summary>
/// A unit standing at its place between its actions.
/// </summary>
public class UCS_Idle : UCState<UnitActionsController>
{
	public override void Enter()
	{
		FSM.UnitAnimator.SetFloat("Speed", 0);
	}
}
