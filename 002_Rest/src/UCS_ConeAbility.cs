/*
 * Runs a unit's cone ability frame by frame. Update first walks the unit to the stage through
 * UnitMover. It then waits until the animator is in Movement or ProjectileAbility, raises the
 * ProjectileAbility flag once, and plays the cone effects when the clip passes the launch percent.
 * The four bools keep each step from repeating on later frames. The effects call VFXComplete when
 * they finish.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// A cone ability: the unit runs to the stage and, once there, sweeps its cone over its targets.
/// </summary>
public class UCS_ConeAbility : UCState<UnitActionsController>
{
	private bool atStage = false;
	private bool abilityAnimationStarted = false;
	private bool abilityStateSet = false;
	private bool effectsPlayed = false;

	private int movementHash;
	private int projectileHash;

	public override void Enter()
	{
		movementHash = Animator.StringToHash("Base Layer.Movement");
		projectileHash = Animator.StringToHash("Base Layer.ProjectileAbility");

		FSM.UnitAnimator.SetFloat("Speed", FSM.moveSpeed);
		FSM.sfxController.PlayMoveToCenterSound();
	}

	IEnumerator TurnOffAnimation()
	{
		// Waits one frame, so the flag drops the frame after the effects start rather than at
		// once.
		yield return 0;

		FSM.UnitAnimator.SetBool("ProjectileAbility", false);
	}

	public override void Update()
	{
		if (!atStage)
		{
			if (!UnitMover.GetInstance().MoveToLocation(gameObject, FSM.StageGO.transform.position, FSM.moveSpeed, FSM.StartingPosition))
			{
				return;
			}
			atStage = true;
			FSM.UnitAnimator.SetFloat("Speed", 0);
			FSM.sfxController.PlayLandCenterSound();
		}

		var unitAnimatorInfo = FSM.UnitAnimator.GetCurrentAnimatorStateInfo(0);

		bool isInMovement = unitAnimatorInfo.nameHash == movementHash;
		bool isInProjectile = unitAnimatorInfo.nameHash == projectileHash;

		if (!isInMovement && !isInProjectile)
			return;

		// Raised once; the return leaves the animator a frame to enter the projectile state.
		if (!isInProjectile && !abilityAnimationStarted)
		{
			FSM.sfxController.PlayAbilityVocalSounds();
			FSM.UnitAnimator.SetBool("ProjectileAbility", true);
			abilityAnimationStarted = true;
			return;
		}

		// Latched, so the launch check still passes after the animator has moved back to Movement.
		if (isInProjectile)
			abilityStateSet = true;

		// The cone starts once the clip passes ProjectileLaunch percent.
		if (!effectsPlayed && abilityStateSet && unitAnimatorInfo.normalizedTime * 100f >= FSM.UnitAnimator.GetFloat(Animator.StringToHash("ProjectileLaunch")))
		{
			FSM.StartCoroutine(TurnOffAnimation());

			FSM.vfxController.PlayEffects(UnitVFXController.GetTargetsFixedHeight(FSM.Targets), VFXComplete);
			FSM.sfxController.PlayAbilityStartSounds();

			effectsPlayed = true;
		}
	}

	/// <summary>
	/// Stats and messages follow the end of the cone.
	/// </summary>
	void VFXComplete()
	{
		FSM.UpdateStats();
		FSM.DisplayBattleMessages();
	}
}
