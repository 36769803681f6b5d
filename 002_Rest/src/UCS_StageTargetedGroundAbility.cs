/*
 * Plays a ground-targeted ability from the battle stage, with one effect position taken straight
 * from each target's transform. Each Update moves the unit toward the stage and polls the base
 * animator layer. The first Movement frame raises the ProjectileAbility bool, and once the
 * ProjectileAbility state has been seen the effects start when the clip passes the
 * ProjectileLaunch percentage. VFXComplete updates stats and shows battle messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UCS_StageTargetedGroundAbility : UCState<UnitActionsController> 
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
        // Restores the global time scale to 1 on leaving.
        Time.timeScale = 1f;
    }
    
    public override void Update() 
    {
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
        
        if(unitAnimatorInfo.nameHash == projectileHash)
            projectStateSet = true;
        
        // With ProjectileLaunch at 60 the effects start at normalizedTime 0.6, and
        // projectilesSpawned makes it a single launch.
        if(!projectilesSpawned && projectStateSet && unitAnimatorInfo.normalizedTime * 100f >= FSM.UnitAnimator.GetFloat(Animator.StringToHash("ProjectileLaunch")))
        {
            // A coroutine on the controller clears the bool one frame after launch.
            FSM.StartCoroutine(TurnOffAnimation());
        
            // Positions are copied unchanged, including height, in Targets order. An empty Targets
            // list hands PlayEffects an empty list.
            List<Vector3> targetPositions = new List<Vector3>();
            foreach(GameObject target in FSM.Targets)
            {
                targetPositions.Add(target.transform.position);
            }
        
            FSM.vfxController.PlayEffects(targetPositions, VFXComplete);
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
