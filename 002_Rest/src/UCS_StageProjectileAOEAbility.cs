/*
 * Fires one area effect at the targets' mean ground position while the unit keeps moving toward
 * the battle stage. Update polls the base animator layer: from Movement it raises the
 * ProjectileAbility bool once, and after the ProjectileAbility state has been seen it launches
 * when the clip passes the launch point. VFXComplete then plays the impact sound, updates stats
 * and shows battle messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UCS_StageProjectileAOEAbility : UCState<UnitActionsController> 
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
        
        // ProjectileLaunch holds the launch point as a percentage of the clip, and it is read once
        // here.
        projectileLaunchAnimationTime = FSM.UnitAnimator.GetFloat(Animator.StringToHash("ProjectileLaunch"));
        
        elapsedAbilityTimer = 0f;
    }
    
    IEnumerator TurnOffAnimation()
    {    
        yield return 0;

        FSM.UnitAnimator.SetBool("ProjectileAbility", false);
    }

    public override void Exit() 
    {
        projectiles.Clear();
        // Restores the global time scale to normal speed on leaving.
        Time.timeScale = 1f;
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
        
        // Runs once, on the first Movement frame, and returns so launching waits for the animator
        // to switch.
        if(!isInProjectile && !projectileAnimationStarted)
        {
            FSM.sfxController.PlayAbilityVocalSounds();
            FSM.UnitAnimator.SetBool("ProjectileAbility", true);
            projectileAnimationStarted = true;
            return;
        }
        
        if(unitAnimatorInfo.nameHash == projectileHash)
            projectStateSet = true;
        
        // With ProjectileLaunch at 40 the effect starts at normalizedTime 0.4 or later, and
        // projectilesSpawned allows only one launch.
        if(!projectilesSpawned && projectStateSet && unitAnimatorInfo.normalizedTime * 100f >= projectileLaunchAnimationTime)
        {
            FSM.StartCoroutine(TurnOffAnimation());
            
            float avgX = 0f;
            float avgZ = 0f;
            // Targets at x 2 and 4, z 0 and 6 give (3, 0, 3). An empty list makes both divisions
            // 0/0, so the coordinates are NaN.
            foreach(GameObject target in FSM.Targets)
            {
                avgX += target.transform.position.x;
                avgZ += target.transform.position.z;
            }
            
            avgX /= FSM.Targets.Count;
            avgZ /= FSM.Targets.Count;
            
            Vector3 aoePosition = new Vector3(avgX, 0f, avgZ);
        
            FSM.vfxController.PlayEffects(new List<Vector3> {aoePosition}, VFXComplete);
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
