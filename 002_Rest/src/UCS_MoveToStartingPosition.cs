/*
 * Walks the unit back to the pose recorded by InitializeFSM, then idles. Each frame steps toward
 * StartingPosition; on arrival the pose is snapped exactly, and Idle follows once
 * MinimunDelayAfterAbility has passed since Enter. Exit reports the finished action through
 * UnitActionCompleted.
 */
using UnityEngine;

public class UCS_MoveToStartingPosition : UCState<UnitActionsController> 
{
    private float elaspedAbilityTime;

    public override void Enter()
    {
        elaspedAbilityTime = 0;

        FSM.UnitAnimator.SetFloat("Speed", 0);
        FSM.sfxController.PlayMoveBackSound();

    }

    public override void Exit() 
    {
        // Perform any actions that are needed when this state ends
        
        FSM.UnitActionCompleted();
    }
    
    public override void Update() 
    {
        elaspedAbilityTime += Time.deltaTime;

        if(UnitMover.GetInstance().MoveToLocation(gameObject, FSM.StartingPosition, FSM.moveSpeed, FSM.StartingPosition))
        {
            FSM.UnitAnimator.SetFloat("Speed", 0);
            
            gameObject.transform.rotation = FSM.StartingOrientation;
            gameObject.transform.position = FSM.StartingPosition;
            
            // Arrival and the delay must both hold: with a 1.5 s delay and arrival at 0.8 s, the
            // unit stays snapped in place until 1.5 s.
            if(elaspedAbilityTime >= FSM.MinimunDelayAfterAbility)
            {
                // Transition to the next state
                FSM.Transition(new UCS_Idle());
            }
                
        }
        FSM.unitCharacterBase.OrientBaseToZAxis();
    }
}
