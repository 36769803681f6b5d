using UnityEngine;

/// <summary>
/// Starts an area ability: a TargetedAOE unit uses it from where it stands, a StageTargetedAOE
/// unit first runs to the stage.
/// </summary>
public class UCS_MoveToStageTargetedAOE : UCState<UnitActionsController>
{
	public override void Enter()
	{
		if (FSM.abilityType == UnitActionsController.AbilityType.StageTargetedAOE)
		{
			FSM.UnitAnimator.SetFloat("Speed", FSM.moveSpeed);
			FSM.sfxController.PlayMoveToCenterSound();
		}
	}

	public override void Update()
	{
		if (FSM.abilityType != UnitActionsController.AbilityType.StageTargetedAOE)
		{
			FSM.Transition(new UCS_TargetedAOEAbility());
		}
		else if (UnitMover.GetInstance().MoveToLocation(gameObject, FSM.StageGO.transform.position, FSM.moveSpeed, FSM.StartingPosition))
		{
			FSM.UnitAnimator.SetFloat("Speed", 0);
			FSM.sfxController.PlayLandCenterSound();
			FSM.Transition(new UCS_StageTargetedAOEAbility());
		}
	}
}
