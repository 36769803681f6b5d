/*
 * Plays a targeted ability where the unit stands, with effect positions from
 * GetTargetsFixedHeight. Update polls the base animator layer: the first Movement frame plays
 * vocals and raises the ProjectileAbility bool. Once the ProjectileAbility state has been seen,
 * the effects start when normalizedTime × 100 reaches the ProjectileLaunch float. VFXComplete
 * updates stats, then shows battle messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UCS_TargetedAbility : UCState<UnitActionsController> 
{
    private const float DELAY_AFTER_VFX = 0.25f;
    
    private bool projectilesSpawned = false;
    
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
        
        // This flag is latched, so later Movement frames can also pass the launch check.
        if(unitAnimatorInfo.nameHash == projectileHash)
            projectStateSet = true;
        
        // ProjectileLaunch 50 fires at normalizedTime 0.5, and projectilesSpawned limits this to
        // one launch.
        if(!projectilesSpawned && projectStateSet && unitAnimatorInfo.normalizedTime * 100f >= FSM.UnitAnimator.GetFloat(Animator.StringToHash("ProjectileLaunch")))
        {
            // The bool is cleared one frame later by a coroutine on the controller.
            FSM.StartCoroutine(TurnOffAnimation());
        
            FSM.vfxController.PlayEffects(UnitVFXController.GetTargetsFixedHeight(FSM.Targets), VFXComplete);
            FSM.sfxController.PlayAbilityStartSounds();
        
            projectilesSpawned = true;
        }
    }
    
    void VFXComplete()
    {
        FSM.UpdateStats();
        FSM.DisplayBattleMessages();
    }
}
