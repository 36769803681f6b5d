using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Routes taps on a unit to a callback and drives its melee and projectile animations through
/// Animator bools. It also lets the player spin the unit with a horizontal swipe that eases back.
/// </summary>
[RequireComponent (typeof (Animator))]
public class UnitInteractionHandler : MonoBehaviour {
	public Action<GameObject> UnitPressed {
		get {
			return unitPressedCallback;
		}
		set {
			unitPressedCallback = value;
		}
	}
	
	private Action<GameObject> unitPressedCallback;
	private Animator _unitAnimator;

	private enum AnimationType {
		NONE,
		MELEE,
		PROJECTILE
	}
	
	/// <summary>
	/// The request sets the bool only when that state is not already playing. A later tick clears
	/// it once the state is seen playing, so each request plays once instead of looping.
	/// </summary>
	private AnimationType _clearAnimationFlagNextTick = AnimationType.NONE;
	private AnimationType _animationRequestFlag = AnimationType.NONE;
	private int meleeAbilityHash;
	private int projectileAbilityHash;
	private Material _unitMat;
	
	private bool _animationToggle = false;

	public bool SwipeRotationEnabled {
		get {
			return _swipeRotationEnabled;
		}
		
		// Turning swipe on or off always resets the unit's local rotation to identity first.
		set {
			this.gameObject.transform.localRotation = Quaternion.identity;
			_swipeRotationEnabled = value;
		}
	}
	
	private bool _swipeRotationEnabled = false;
	private bool _isSwiping = false;
	private Vector3 _lastInputPosition = Vector3.zero;
	private Vector3 _startInputPosition = Vector3.zero;
	
	public void HandlePress() {
		// Pass off to user provided callback
		if(unitPressedCallback != null)
		{
			unitPressedCallback(gameObject);
		}
	}
	
	private void Start () {
		// Cache animator reference
		_unitAnimator = GetComponent<Animator>();

		// These hashes must match the full state paths in the controller's base layer.
		// AnimationIsPlaying compares them against layer 0 only.
		meleeAbilityHash = Animator.StringToHash("Base Layer.MeleeAbility");		
		projectileAbilityHash = Animator.StringToHash("Base Layer.ProjectileAbility");
	}

	private void TriggerAnimation(AnimationType animationType, bool on) {
		switch(animationType) {
		case AnimationType.MELEE:
			_unitAnimator.SetBool("MeleeAbility", on);			
			break;
		// Anything but MELEE, including NONE, falls through to the projectile parameter.
		case AnimationType.PROJECTILE:
		default:
			_unitAnimator.SetBool("ProjectileAbility", on);
			break;			
		}
	}
	
	private bool AnimationIsOn(AnimationType animationType)	{
		switch(animationType) {
		case AnimationType.MELEE:
			return _unitAnimator.GetBool("MeleeAbility");			
		case AnimationType.PROJECTILE:
		default:
			return _unitAnimator.GetBool("ProjectileAbility");			
		}	
	}
	
	private bool AnimationIsPlaying(AnimationType animationType) {
		switch(animationType) {
		case AnimationType.MELEE:
			AnimatorStateInfo stateInfo = _unitAnimator.GetCurrentAnimatorStateInfo(0);
			return stateInfo.nameHash == this.meleeAbilityHash;			
		case AnimationType.PROJECTILE:
		default:
			return _unitAnimator.GetCurrentAnimatorStateInfo(0).nameHash == this.projectileAbilityHash;			
		}
	}
	
	private void Update () {
		// Track animation request state and/or clear animation when it finishes
		if(_animationRequestFlag != AnimationType.NONE && !AnimationIsPlaying(_animationRequestFlag)) {
			// Kick off animation and set flag to clear it next tick
			if(!AnimationIsOn(_animationRequestFlag)) {
				// Play ui sound
				GetComponent<UnitAudio>().PlayUISound();
				// If the bool is already on, no sound plays and nothing is retriggered, but the
				// request still moves on to the clear stage.
				this.TriggerAnimation(_animationRequestFlag, true);
			}
			_clearAnimationFlagNextTick = _animationRequestFlag;
			_animationRequestFlag = AnimationType.NONE;
		} else if(_clearAnimationFlagNextTick != AnimationType.NONE && AnimationIsPlaying(_clearAnimationFlagNextTick)) {
			// Clear it
			this.TriggerAnimation(_clearAnimationFlagNextTick, false);
			_clearAnimationFlagNextTick = AnimationType.NONE;
		}
		
		// Handle rotation
		if(_swipeRotationEnabled)
		{
			// There does not seem to be a good iOS + Android way to poll for current touch input
			// so we'll use both as well as the editor
			bool inputDetected = false;
			
			// Touch if available
			if(Input.touchCount > 0)
			{
	            // Only the first touch is used, and touch takes priority over the mouse.
	            Touch touch = Input.GetTouch(0);
				_lastInputPosition = touch.position;
				inputDetected = true;
			}
			else if(Input.GetMouseButton(0))
			{
				_lastInputPosition = Input.mousePosition;
				inputDetected = true;
			}
			
			// Rotation follows horizontal distance from the swipe start. Half the screen width
			// turns 180 degrees and full width turns 360. Dragging right gives a negative angle.
			if(inputDetected && _isSwiping)
			{
				// Handle swipe input
				// Normalize input position to full screen width
				float normalized = (Mathf.Abs(_startInputPosition.x - _lastInputPosition.x) / Screen.width);
				
				// "Invert" rotation if input is on right-hand side of start position
				if(_lastInputPosition.x > _startInputPosition.x)
				{
					normalized *= -1;
				}
				
				// Apply rotation
				this.gameObject.transform.localRotation = Quaternion.Euler(0, (360*normalized), 0);
			} 
			else if(inputDetected)
			{
				// Start new swipe
				// Cancel any tweens that might be running
				iTweeniGUI.Stop(gameObject);
				
				// Make sure to clear out any movement
				_startInputPosition = _lastInputPosition;
				// The first frame only records the start point, after stopping any ease-back tween
				// so the two don't fight. Rotation begins on the next frame.
				_isSwiping = true;
			}
			else if(_isSwiping)
			{
				// End of swipe
				
				// Reset state
				_isSwiping = false;

				// Apply easing
				Hashtable ht = new Hashtable ();
				// Eases back to the rest rotation over 1.5 seconds.
				ht.Add ("rotation", Vector3.zero);
				ht.Add ("islocal", true);
				ht.Add ("time", 1.5f);
				iTweeniGUI.RotateTo(gameObject, ht);
			}
		}
		else if (_isSwiping)
		{
			// We were swiping but have been disabled
			// Reset state
			_isSwiping = false;			
			// Clear out input state
			_lastInputPosition = Vector3.zero;
		}
	}
	
	// For the moment we do exclusive animations...
	public void SetMeleePressCallback() {
		// Replaces any previous press callback, so only one press behaviour is active at a time.
		UnitPressed = PlayMeleeAnimation;
	}

	public void PlayMeleeAnimation(GameObject unit = null) {
		// Request playback
		this._animationRequestFlag = AnimationType.MELEE;	
	}
	
	public void PlayProjectileAnimation(GameObject unit = null) {
		// Request playback
		this._animationRequestFlag = AnimationType.PROJECTILE;	
	}

	public void SetTogglePressCallback() {
		UnitPressed = PlayToggleAnimation;
	}

	/// <summary>
	/// The toggle starts false, so the first tap plays projectile, then melee, and so on.
	/// </summary>
	private void PlayToggleAnimation(GameObject unit = null) {
		// Taps while an animation is set or playing are dropped rather than queued.
		if(AnimationIsOn(AnimationType.MELEE) || AnimationIsOn(AnimationType.PROJECTILE) ||
		AnimationIsPlaying(AnimationType.MELEE) || AnimationIsPlaying(AnimationType.PROJECTILE)) {
			// If we are already in the middle of an animation then ignore a new toggle
			return;
		}
		
		// Request playback
		this._animationRequestFlag = (_animationToggle) ? AnimationType.MELEE : AnimationType.PROJECTILE;
		// Flip toggle state for next time
		_animationToggle = !_animationToggle;
	}
}
