/*
 * Plays a targeted ability from the battle stage, placing effects at the positions
 * GetTargetsFixedHeight derives from the targets. Each Update moves the unit toward the stage and
 * polls the base animator layer. It raises the ProjectileAbility bool once while in Movement, and
 * after the ProjectileAbility state has been seen it launches when normalizedTime × 100 reaches
 * the ProjectileLaunch float. VFXComplete updates stats, then shows battle messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UCS_StageTargetedAbility : UCState<UnitActionsController> 
{
    private const float DELAY_AFTER_VFX = 0.25f;
    
    private bool projectilesSpawned = false;
    private float elapsedTime;
    
    private bool projectileAnimationStarted = false;
    private bool projectStateSet = false;
    
    private int movementHash;
    private int projectileHash;

    public override void Enter()
    {
        movementHash = Animator.StringToHash("Base Layer.Movement");
        projectileHash = Animator.StringToHash("Base Layer.ProjectileAbility");
    }
    
    IEnumerator TurnOffAnimation()
    {    
        yield return 0;

        FSM.UnitAnimator.SetBool("ProjectileAbility", false);
    }

    public override void Exit() 
    {
        // Resets the global time scale to 1 on leaving.
        Time.timeScale = 1f;
    }
    
    public override void Update() 
    {
        // elapsedTime starts counting only after the launch.
        if(projectilesSpawned)
        {
            elapsedTime += Time.deltaTime;
        }

        UnitMover.GetInstance().MoveToLocation(gameObject, FSM.StageGO.transform.position, FSM.moveSpeed, FSM.StartingPosition);
        
        var unitAnimatorInfo = FSM.UnitAnimator.GetCurrentAnimatorStateInfo(0);
        
        bool isInMovement = unitAnimatorInfo.nameHash == movementHash;
        bool isInProjectile = unitAnimatorInfo.nameHash == projectileHash;
        
        if(!isInMovement && !isInProjectile)
            return;
        
        if(!isInProjectile && !projectileAnimationStarted)
        {
            FSM.sfxController.PlayAbilityVocalSounds();
            FSM.UnitAnimator.SetBool("ProjectileAbility", true);
            projectileAnimationStarted = true;
            return;
        }
        
        // This flag is latched, so later Movement frames can also satisfy the launch check with
        // their own normalizedTime.
        if(unitAnimatorInfo.nameHash == projectileHash)
            projectStateSet = true;
        
        // ProjectileLaunch 25 fires at normalizedTime 0.25, and projectilesSpawned stops a second
        // launch.
        if(!projectilesSpawned && projectStateSet && unitAnimatorInfo.normalizedTime * 100f >= FSM.UnitAnimator.GetFloat(Animator.StringToHash("ProjectileLaunch")))
        {
            FSM.StartCoroutine(TurnOffAnimation());
        
            FSM.vfxController.PlayEffects(UnitVFXController.GetTargetsFixedHeight(FSM.Targets), VFXComplete);
            FSM.sfxController.PlayAbilityStartSounds();
        
            projectilesSpawned = true;
        }
    }
    
    void VFXComplete()
    {
        FSM.UpdateStats ();
        FSM.DisplayBattleMessages ();
    }
}
