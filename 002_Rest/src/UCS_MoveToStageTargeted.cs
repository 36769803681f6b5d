using UnityEngine;

/// <summary>
/// Starts a targeted ability: a Targeted unit uses it from where it stands, a StageTargeted unit
/// first runs to the stage.
/// </summary>
public class UCS_MoveToStageTargeted : UCState<UnitActionsController>
{
	public override void Enter()
	{
		if (FSM.abilityType == UnitActionsController.AbilityType.StageTargeted)
		{
			FSM.UnitAnimator.SetFloat("Speed", FSM.moveSpeed);
			FSM.sfxController.PlayMoveToCenterSound();
		}
	}

	public override void Update()
	{
		if (FSM.abilityType != UnitActionsController.AbilityType.StageTargeted)
		{
			FSM.Transition(new UCS_TargetedAbility());
		}
		else if (UnitMover.GetInstance().MoveToLocation(gameObject, FSM.StageGO.transform.position, FSM.moveSpeed, FSM.StartingPosition))
		{
			FSM.UnitAnimator.SetFloat("Speed", 0);
			FSM.sfxController.PlayLandCenterSound();
			FSM.Transition(new UCS_StageTargetedAbility());
		}
	}
}
