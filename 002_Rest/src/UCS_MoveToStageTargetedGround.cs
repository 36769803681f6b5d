using UnityEngine;

/// <summary>
/// Runs the unit to the stage; there it strikes the ground under its targets.
/// </summary>
public class UCS_MoveToStageTargetedGround : UCState<UnitActionsController>
{
	public override void Enter()
	{
		FSM.UnitAnimator.SetFloat("Speed", FSM.moveSpeed);
		FSM.sfxController.PlayMoveToCenterSound();
	}

	public override void Update()
	{
		if (UnitMover.GetInstance().MoveToLocation(gameObject, FSM.StageGO.transform.position, FSM.moveSpeed, FSM.StartingPosition))
		{
			FSM.UnitAnimator.SetFloat("Speed", 0);
			FSM.sfxController.PlayLandCenterSound();
			FSM.Transition(new UCS_StageTargetedGroundAbility());
		}
	}
}
