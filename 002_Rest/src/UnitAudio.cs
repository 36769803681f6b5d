/*
 * Plays a unit's sound effects through the shared AudioPoolSystem. Each public Play method picks
 * one clip name at random from its category's array. It passes that name, a true flag and the
 * category's volume to PlayUnitSoundEffect. Callers decide when each category fires, and none of
 * the Play methods reads or changes any other state of this component.
 */
using UnityEngine;

public class UnitAudio : MonoBehaviour {
	public string[] AbilityStartAudioClip;
	public float VolumeAbilityStartAudioClip = 1f;
	public string[] AbilityHitTargetAudioClip;
	public float VolumeAbilityHitTargetAudioClip = 1f;
	public float AbilityHitTargetAudioClipTimeLimit = 0.1f;
	public string[] AbilityStartVocalAudioClip;
	public float VolumeAbilityStartVocalAudioClip = 1f;
	public string AbilityHitCriticalAudioClip;
	public float VolumeAbilityHitCriticalAudioClip = 1f;
	public string[] UnitDeathAudioClip;
	public float VolumeUnitDeathAudioClip = 1f;
	public string UIActionAudioClip;
	public float VolumeUIActionAudioClip = 1f;
	public string[] MoveToCenterAudioClips;
	public float VolumeMoveToCenterAudioClips = 1f;
	public string[] MoveBackAudioClips;
	public float VolumeMoveBackAudioClips = 1f;
	public string[] LandInCenterAudioClips;
	public float VolumeLandInCenterAudioClips = 1f;
	public string[] AnimationStartAudioClips;
	public float VolumeAnimationStartAudioClips = 1f;

	/// <summary>
	/// Hidden from the Inspector but public, so it can still be set from code.
	/// </summary>
	[HideInInspector]
	public bool criticalAbility = false;

	// Use this for initialization
	private void Start () {
	}
	
	// Update is called once per frame
	private void Update () {
	
	}
	
	public void PlayUISound()
	{
		// The UI clip is a single name with no emptiness check, so it is passed through even when
		// unset.
		AudioPoolSystem.Instance.PlayUnitSoundEffect(UIActionAudioClip, true, VolumeUIActionAudioClip);
	}
	
	public void PlayDeathSound()
	{
		// An empty array plays nothing. The integer Random.Range excludes its upper bound, so with
		// 3 clips the index is 0, 1 or 2.
		if(UnitDeathAudioClip.Length > 0)
		{
			string clip = UnitDeathAudioClip[UnityEngine.Random.Range(0, UnitDeathAudioClip.Length)];
			AudioPoolSystem.Instance.PlayUnitSoundEffect(clip, true, VolumeUnitDeathAudioClip);
		}
	}
	
	/// <summary>
	/// Can play two clips in one call: a random vocal and, independently, a random animation-start
	/// clip. Either is skipped when its array is empty.
	/// </summary>
	public void PlayAbilityVocalSounds()
	{
		// Play vocal
		if(AbilityStartVocalAudioClip.Length > 0)
		{
			string clip = AbilityStartVocalAudioClip[UnityEngine.Random.Range(0, AbilityStartVocalAudioClip.Length)];
			// Unlike the other categories, vocal and animation-start clips pass two extra false
			// arguments to PlayUnitSoundEffect.
			AudioPoolSystem.Instance.PlayUnitSoundEffect(clip, true, VolumeAbilityStartVocalAudioClip, false, false);
		}
		// Play Ability start animation sound
		if(AnimationStartAudioClips.Length > 0)
		{
			string clip = AnimationStartAudioClips[UnityEngine.Random.Range(0, AnimationStartAudioClips.Length)];
			AudioPoolSystem.Instance.PlayUnitSoundEffect(clip, true, VolumeAnimationStartAudioClips, false, false);
		}
	}
	
	public void PlayAbilityStartSounds()
	{
		if(AbilityStartAudioClip.Length > 0)
		{
			string clip = AbilityStartAudioClip[UnityEngine.Random.Range(0, AbilityStartAudioClip.Length)];
			AudioPoolSystem.Instance.PlayUnitSoundEffect(clip, true, VolumeAbilityStartAudioClip);
		}
	}
	
	public void PlayImpactSound()
	{
		if(AbilityHitTargetAudioClip.Length > 0)
		{
			string clip = AbilityHitTargetAudioClip[UnityEngine.Random.Range(0, AbilityHitTargetAudioClip.Length)];
			AudioPoolSystem.Instance.PlayUnitSoundEffect(clip, true, VolumeAbilityHitTargetAudioClip);
		}
	}
	
	public void PlayMoveToCenterSound()
	{
		if(MoveToCenterAudioClips.Length > 0)
		{
			string clip = MoveToCenterAudioClips[UnityEngine.Random.Range(0, MoveToCenterAudioClips.Length)];
			AudioPoolSystem.Instance.PlayUnitSoundEffect(clip, true, VolumeMoveToCenterAudioClips);
		}
	}

	public void PlayMoveBackSound()
	{
		if(MoveBackAudioClips.Length > 0)
		{
			string clip = MoveBackAudioClips[UnityEngine.Random.Range(0, MoveBackAudioClips.Length)];
			AudioPoolSystem.Instance.PlayUnitSoundEffect(clip, true, VolumeMoveBackAudioClips);
		}
	}

	public void PlayLandCenterSound()
	{
		if(LandInCenterAudioClips.Length > 0)
		{
			string clip = LandInCenterAudioClips[UnityEngine.Random.Range(0, LandInCenterAudioClips.Length)];
			AudioPoolSystem.Instance.PlayUnitSoundEffect(clip, true, VolumeLandInCenterAudioClips);
		}
	}
}
