/*
 * Plays an area ability centred on the targets' average ground position while the unit keeps
 * moving toward the battle stage. Update polls the base animator layer: from Movement it raises
 * the ProjectileAbility bool once, and after the ProjectileAbility state has been seen it starts
 * one effect when the clip passes the ProjectileLaunch percentage, which is re-read every frame.
 * VFXComplete, the effect callback, updates stats and then shows battle messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UCS_StageTargetedAOEAbility : UCState<UnitActionsController> 
{
    private const float DELAY_AFTER_VFX = 0.5f;
    
    private bool projectilesSpawned = false;
    private List<GameObject> projectiles = new List<GameObject>();
    private float elapsedTime;
    
    private int movementHash;
    private int projectileHash;
    
    private bool projectileAnimationStarted = false;
    private bool projectStateSet = false;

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
        projectiles.Clear();
    }
    
    public override void Update() 
    {
        // elapsedTime only counts from the launch onward.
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
        
        // On the first Movement frame only, this plays vocals, raises the bool and returns so the
        // launch waits for the ability state.
        if(!isInProjectile && !projectileAnimationStarted)
        {
            FSM.sfxController.PlayAbilityVocalSounds();
            FSM.UnitAnimator.SetBool("ProjectileAbility", true);
            projectileAnimationStarted = true;
            return;
        }
        
        if(unitAnimatorInfo.nameHash == projectileHash)
            projectStateSet = true;
        
        if(!projectilesSpawned && projectStateSet && unitAnimatorInfo.normalizedTime * 100f >= FSM.UnitAnimator.GetFloat(Animator.StringToHash("ProjectileLaunch")))
        {
            FSM.StartCoroutine(TurnOffAnimation());
        
            // y stays 0, so targets at x 1 and 5, z 2 and 4 give (3, 0, 3). An empty list divides
            // 0 by 0, giving NaN.
            Vector3 avgPosition = new Vector3();
            foreach(GameObject target in FSM.Targets)
            {
                avgPosition.x += target.transform.position.x;
                avgPosition.z += target.transform.position.z;
            }
            
            avgPosition.x /= FSM.Targets.Count;
            avgPosition.z /= FSM.Targets.Count;
        
            FSM.vfxController.PlayEffects(new List<Vector3> {avgPosition}, VFXComplete);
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
