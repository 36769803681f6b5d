/*
 * Plays an area ability at the targets' average ground point without moving the unit. Update polls
 * the base animator layer, whose ability state is matched here under the name Base
 * Layer.Projectile. The first Movement frame raises the ProjectileAbility bool, and after that
 * state has been seen the effect starts when the clip passes the ProjectileLaunch percentage.
 * Stats are updated at launch and again in VFXComplete, which also shows battle messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UCS_TargetedAOEAbility : UCState<UnitActionsController> 
{
    private bool projectilesSpawned = false;
    private bool projectileAnimationStarted = false;
    private bool projectStateSet = false;
    
    private int movementHash;
    private int projectileHash;

    private float timeout = 2f;
    
    public override void Enter()
    {
        movementHash = Animator.StringToHash("Base Layer.Movement");
        projectileHash = Animator.StringToHash("Base Layer.Projectile");

        // The timeout is raised to at least MinimunDelayAfterAbility: a delay of 3 makes it 3,
        // while a delay of 1.5 leaves it at 2.
        if (timeout < FSM.MinimunDelayAfterAbility)
        {
            timeout = FSM.MinimunDelayAfterAbility;
        }

    }

    IEnumerator TurnOffAnimation()
    {    
        yield return 0;

        FSM.UnitAnimator.SetBool("ProjectileAbility", false);
    }

    public override void Exit() 
    {
        // Perform any actions that are needed when this state ends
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
        
        if(unitAnimatorInfo.nameHash == projectileHash)
            projectStateSet = true;

		if(!projectilesSpawned && projectStateSet && unitAnimatorInfo.normalizedTime * 100f >= FSM.UnitAnimator.GetFloat(Animator.StringToHash("ProjectileLaunch"))) 
		{
            FSM.UpdateStats ();
            FSM.StartCoroutine(TurnOffAnimation());
           
            // new Vector3() keeps y at 0. Targets at x 0 and 4, z 2 and 2 give (2, 0, 2), and an
            // empty list makes each division 0/0, giving NaN.
            Vector3 avgPosition = new Vector3();
            foreach(GameObject target in FSM.Targets)
            {
                avgPosition.x += target.transform.position.x;
                avgPosition.z += target.transform.position.z;
            }
            
            avgPosition.x /= FSM.Targets.Count;
            avgPosition.z /= FSM.Targets.Count;
        
            FSM.vfxController.PlayEffects(new List<Vector3> {avgPosition}, VFXComplete);

            projectilesSpawned = true;
		}
    }
    
    void VFXComplete()
    {
        FSM.UpdateStats();
        FSM.DisplayBattleMessages();
    }
}
