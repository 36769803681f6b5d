/*
 * Plays a projectile ability from the battle stage. Entering reports arrival through UnitAtStage,
 * and each Update keeps moving the unit toward the stage while it polls the base animator layer.
 * It raises the ProjectileAbility bool once from Movement, and after the ProjectileAbility state
 * has been seen it launches when the clip passes the ProjectileLaunch percentage. VFXComplete then
 * plays the impact sound, updates stats and shows battle messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UCS_StageProjectileAbility : UCState<UnitActionsController> 
{
    private bool projectilesSpawned = false;
    private List<GameObject> projectiles = new List<GameObject>();
    private float elapsedAbilityTimer;
    
    private bool isInMovement = false;
    private bool isInProjectile = false;
    
    private int projectileHash;
    private int movementHash;
    
    private bool projectileAnimationStarted = false;
    private bool projectStateSet = false;
    private float projectileLaunchAnimationTime;

    public override void Enter()
    {
        movementHash = Animator.StringToHash("Base Layer.Movement");
        projectileHash = Animator.StringToHash("Base Layer.ProjectileAbility");
        
        projectileLaunchAnimationTime = FSM.UnitAnimator.GetFloat(Animator.StringToHash("ProjectileLaunch"));
        
        elapsedAbilityTimer = 0f;
        
        // Invokes the OnStage callback given to PlayAbility, if there is one, as soon as this
        // state starts.
        FSM.UnitAtStage();
    }
    
    IEnumerator TurnOffAnimation()
    {    
        yield return 0;

        FSM.UnitAnimator.SetBool("ProjectileAbility", false);
    }

    public override void Exit() 
    {
        projectiles.Clear();
    }
    
    public override void Update() 
    {
        UnitMover.GetInstance().MoveToLocation(gameObject, FSM.StageGO.transform.position, FSM.moveSpeed, FSM.StartingPosition);

        elapsedAbilityTimer += Time.deltaTime;  

        var unitAnimatorInfo = FSM.UnitAnimator.GetCurrentAnimatorStateInfo(0);
        
        isInMovement = unitAnimatorInfo.nameHash == movementHash;
        isInProjectile = unitAnimatorInfo.nameHash == projectileHash;
        
        if(!isInMovement && !isInProjectile)
            return;
        
        if(!isInProjectile && !projectileAnimationStarted)
        {
            FSM.sfxController.PlayAbilityVocalSounds();
            FSM.UnitAnimator.SetBool("ProjectileAbility", true);
            projectileAnimationStarted = true;
            return;
        }
        
        // This flag is latched, so after it is set the launch check also passes on Movement
        // frames, using that state's normalizedTime.
        if(unitAnimatorInfo.nameHash == projectileHash)
            projectStateSet = true;
        
        // For example, ProjectileLaunch 40 fires at normalizedTime 0.4 or later.
        if(!projectilesSpawned && projectStateSet && unitAnimatorInfo.normalizedTime * 100f >= projectileLaunchAnimationTime)
        {
            // A coroutine on the controller clears the bool one frame after launch.
            FSM.StartCoroutine(TurnOffAnimation());
        
            FSM.vfxController.PlayEffects(UnitVFXController.GetTargetsFixedHeight(FSM.Targets), VFXComplete);
            FSM.sfxController.PlayAbilityStartSounds();
            
            projectilesSpawned = true;
        }
    }
    
    void VFXComplete()
    {
        FSM.sfxController.PlayImpactSound();
        FSM.UpdateStats();
        FSM.DisplayBattleMessages();
    }
}
