/*
 * Drives one battle unit through its ability sequence as a state machine. InitializeFSM records
 * the starting pose, finds the animator and the BattleStage object, and enters Idle. PlayAbility
 * then stores the caller's callbacks, action index and target list, and picks the first ability
 * state from abilityType. States call back into UpdateStats, DisplayBattleMessages, UnitAtStage
 * and UnitActionCompleted, which pass actionIndex to the matching callbacks; StopImmediate and
 * Clean clear this state again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[RequireComponent(typeof(UnitAudio))]
[RequireComponent(typeof(UnitInteractionHandler))]
[RequireComponent(typeof(UnitPointBurstController))]
[RequireComponent(typeof(UnitVFXController))]
[RequireComponent(typeof(UnitCharacterBase))]
[RequireComponent(typeof(UnitStats))]
public class UnitActionsController : UnitControllerFSM 
{
    public enum AbilityType 
	{
        Targeted,               // Directly on target
        StageProjectile,        // On stage to move itself then fire projectile
        StageTargeted,          // Directly on target from the Stage
        TargetedAOE,            // Effect area somewhere between friendlies and enemies
        StageTargetedAOE,       // Effect area somewhere between friendlies and enemies from the Stage
        StageProjectileAOE,     // Effect area somewhere near the target
        ConeAOE,                // Effect area somwhere , height meant only for on stage for now
        StageTargetedGround,     // Projectile that targets the ground on Stage
        Strafe,                 // Named by UnitVFXController among the stage types; no state plays it
    };
	
    public enum UnitStatus
    {
        Stunned,
        Highlighted,
    };
    
    public enum UnitAnimations
    {
        Melee = 0,
        Projectile,
        Death,
    };

    private const string MECANIM_MELEE_ABILITY = "MeleeAbility";
    private const string MECANIM_PROJECTILE_ABILITY = "ProjectileAbility";
    
    private UnitStatus unitStatus;
    
    public AbilityType abilityType;
    
    public float moveSpeed = 1.0f;
	
    private int actionIndex = - 1;       // Used to identify the action that call the callback send on the PlayAbility function so 
                                        // the callback knows what socpe to use when performing actions.
    
	private List<GameObject> targets;

	/// <summary>
	/// Seconds the unit must wait after entering the return-to-start state before it may go Idle;
	/// this also sets the lowest value for TargetedAOE's timeout.
	/// </summary>
	public float MinimunDelayAfterAbility;
	
    private Vector3 startingPosition;
    private Quaternion startingOrientation;
	
	[HideInInspector]
	public GameObject StageGO;

    private System.Action<int> battleActionCompleted;
    private System.Action<int> updateTargetStats;
	private System.Action<int> displayBattleMessages;
	private System.Action _unitAtStage;
	
    private Animator animator;
    
    private Dictionary<AbilityType, int> animatorStateHashes = new Dictionary<AbilityType, int>();
    
    [HideInInspector]
    public bool inCombat = false;
    /// <summary>
    /// Shake amount and duration in seconds for ShakeIfGiant's camera shake: a z-axis shake of 1
    /// lasting 0.5.
    /// </summary>
    public static readonly Vector3 LARGE_UNIT_SHAKE_THRESHOLD = new Vector3(0f, 0f, 1f); 
    public const float LARGE_UNIT_SHAKE_DURATION = 0.5f;

    /// <summary>
    /// Extra renderers that ToggleUnitMesh switches together with the skinned mesh.
    /// </summary>
    [SerializeField]
    private Renderer[] otherUnitRenderers;

    private Renderer unitRenderer;

    [HideInInspector]
    public bool criticalAbility = false;
    
    /// <summary>
    /// Each component accessor looks the component up on every access, and RequireComponent on the
    /// class keeps these components present.
    /// </summary>
    [HideInInspector]
    public UnitVFXController vfxController
    {
        get {
            return GetComponent<UnitVFXController>();
        }
    }
    
    [HideInInspector]
    public UnitCharacterBase unitCharacterBase
    {
        get {
            return GetComponent<UnitCharacterBase>();
        }
    }
    
    [HideInInspector]
    public UnitAudio sfxController
    {
        get {
            return GetComponent<UnitAudio>();
        }
    }
    
    [HideInInspector]
    public UnitInteractionHandler interactionHandler
    {
        get {
            return GetComponent<UnitInteractionHandler>();
        }
    }
    
    [HideInInspector]
	public List<GameObject> Targets
    {
        get {
            return targets;
        }
    }
    
    public Vector3 StartingPosition
    {
        get {
            return startingPosition;
        }
    }
    
    public Quaternion StartingOrientation
    {
        get {
            return startingOrientation;
        }
    }
    
    public System.Action<int> BattleActionCompleted
    {
        get {
            return battleActionCompleted;
        }
    }
    
    public System.Action<int> UpdateTargetStats
    {
        get {
            return updateTargetStats;
        }
    }
    
    public Animator UnitAnimator
    {
        get {
            return animator;
        }
    }
    
    public Dictionary<AbilityType, int> AnimatorStateHashes
    {
        get {
            return animatorStateHashes;
        }
    }
    
    public GameObject UnitMesh
    {
        get {
            return unitRenderer.gameObject;
        }
    }

    void Awake()
    {
        // Takes the first SkinnedMeshRenderer in the hierarchy, which UnitMesh and ToggleUnitMesh
        // rely on.
        unitRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
    }
    
    void Start()
    {
        // This runs before the collider setup, so the starting pose is whatever transform the unit
        // has at Start.
        InitializeFSM();

        if (gameObject.GetComponent<Collider>() == null)
        {
            // Fallback collider when none exists: the centre is raised 0.4, the radius is 1.5
            // times its default, and the height is 2.5.
            CapsuleCollider collider = gameObject.AddComponent<CapsuleCollider>();

            collider.center = new Vector3(0f, 0.4f, 0f);
            collider.radius *= 1.5f;
            collider.height = 2.5f;
        }

        if(gameObject.GetComponent<Rigidbody>() == null)
        {
            gameObject.AddComponent<Rigidbody>();
        }

        // The body is kinematic in every case, so physics forces and gravity never move the unit;
        // its transform is driven by code.
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
    }

    public override void Update()
    {
        base.Update();
	}
    
    public void InitializeFSM()
    {
        startingPosition = gameObject.transform.position;
        startingOrientation = gameObject.transform.rotation;
        
        animator = GetComponentInChildren<Animator>();
		// GameObject.Find returns null when no active BattleStage exists, and the stage states
		// read its position every frame.
		StageGO = GameObject.Find("BattleStage");

		// Only a two-layer controller gets its second layer forced to full weight.
		if(animator.layerCount == 2)
			animator.SetLayerWeight(1, 1f);

        Transition(new UCS_Idle());
    }
    
    /// <summary>
    /// OnStage is optional. The other callbacks are stored as given and invoked with aIndex by the
    /// helper methods below.
    /// </summary>
    public void PlayAbility(System.Action<int> actionComplete, System.Action<int> updateStats, System.Action<int> displayMessages, int aIndex, List<GameObject> targetList, bool criticalHit, System.Action OnStage = null)
    {
        displayBattleMessages = displayMessages;
		_unitAtStage = OnStage;

        actionIndex = aIndex;
        battleActionCompleted = actionComplete;
        updateTargetStats = updateStats;
        // The list is kept by reference, so Clean's targets.Clear() empties the caller's list too.
        targets = targetList; 

        // Targeted and StageTargeted share one entry state, and so do TargetedAOE and
        // StageTargetedAOE. Strafe falls to the default branch and only logs.
        switch(abilityType)
        {
            case AbilityType.Targeted:
                Transition(new UCS_MoveToStageTargeted());
                return;
            case AbilityType.TargetedAOE:
                Transition(new UCS_MoveToStageTargetedAOE());
                return;
            case AbilityType.StageProjectile:
                Transition(new UCS_MoveToStageProjectile());
                return;
            case AbilityType.StageProjectileAOE:
                Transition(new UCS_MoveToStageProjectileAOE());
                return;
            case AbilityType.StageTargeted:
                Transition(new UCS_MoveToStageTargeted());
                return;
            case AbilityType.StageTargetedAOE:
                Transition(new UCS_MoveToStageTargetedAOE());
                return;
            case AbilityType.ConeAOE:
                Transition(new UCS_ConeAbility());
                return;
            case AbilityType.StageTargetedGround:
                Transition(new UCS_MoveToStageTargetedGround());
                return;
            default:
                this.LogError("Trying to use unsupported ability type: " + abilityType);
                return;
        }
    }
    
    public void PlayUnitAnimation()
    {
        if (UnitAnimator != null)
        {
            // MeleeAbility is raised only from outside that state, and nothing here resets it;
            // StopImmediate clears it.
            if(UnitAnimator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base Layer.MeleeAbility"))
            {
                UnitAnimator.SetBool(MECANIM_MELEE_ABILITY, true);
            }
        }
    }
    
    public void MoveUnitToStartingPositionEndTurn()
    {
        Transition(new UCS_MoveToStartingPosition());
    }

    public void SetStatusState(UnitStatus newStatus, bool state)
    {
        switch(newStatus)
        {
            case UnitStatus.Stunned:
                break;
            case UnitStatus.Highlighted:
                break;
            default:
                break;
        }
    }

    public void UpdateStats ()
    {
        // This does nothing once CurrentState is null, as after StopImmediate or Clean, or before
        // PlayAbility has set the callback.
        if(CurrentState != null && updateTargetStats != null)
            updateTargetStats(actionIndex);
    }
    
    public void UnitActionCompleted()
    {
        if(battleActionCompleted != null)
            battleActionCompleted(actionIndex);
    }

    /// <summary>
    /// Returns the unit to an inert state: it stops animation and effects, and clears the
    /// callbacks, the targets and the start pose.
    /// </summary>
    public void Clean()
    {
        inCombat = false;
	    StopImmediate();
	    
	    if(targets != null)
           targets.Clear();
	    
	    // The starting pose is wiped, so a later UCS_MoveToStartingPosition would walk to the
	    // world origin unless InitializeFSM records the pose again.
	    startingPosition = Vector3.zero;
	    startingOrientation = Quaternion.identity;

	    // -1 marks that no action is current.
	    actionIndex = -1;
	    battleActionCompleted = null;
	    updateTargetStats = null;
	    displayBattleMessages = null;
	    _unitAtStage = null;

        criticalAbility = false;

        vfxController.Cleanup();
    }

	public void DisplayBattleMessages()
	{
		// This guards only on CurrentState, so PlayAbility must have supplied displayMessages
		// before any state calls it.
		if(CurrentState != null)
			displayBattleMessages(actionIndex);
	}
	
	public void UnitAtStage()
	{
		if(_unitAtStage != null)
			_unitAtStage();
	}

    public void ToggleUnitMesh(bool show)
    {
        unitRenderer.enabled = show;

        foreach(Renderer renderer in otherUnitRenderers)
        {
            renderer.enabled = show;
        }
    }

    public float BaseToCharacterOffset
    {
        get {
            // Returns 0 and logs when the mesh, UnitCharacterBase or its base marker is missing.
            if(UnitMesh == null || unitCharacterBase == null || unitCharacterBase.UnitBaseLocationMarker == null)
            {
                this.Log("Can't calcluate base-to-character offset for unit " + gameObject.name + " becasue either the mesh, UCB script, or base location marker is unavailable.");
                return 0;
            }

            // This is the height of the mesh above the base marker: a mesh at y 1.2 and a marker
            // at 0.2 give 1.0.
            return UnitMesh.transform.position.y - unitCharacterBase.UnitBaseLocationMarker.transform.position.y;
        }
    }

    public void StopImmediate()
    {
       UnitAnimator.SetBool(MECANIM_MELEE_ABILITY, false);
       UnitAnimator.SetBool(MECANIM_PROJECTILE_ABILITY, false);
       vfxController.Cleanup();

       // Clearing CurrentState makes UpdateStats and DisplayBattleMessages do nothing until a
       // state is set again.
       CurrentState = null;
    }

    public void ShakeIfGiant()
    {
        if(gameObject.GetComponent<UnitStats>().IsGiant)
        {
            // Shakes the main camera for LARGE_UNIT_SHAKE_DURATION seconds through iTweeniGUI.
            iTweeniGUI.ShakePosition(Camera.main.gameObject, LARGE_UNIT_SHAKE_THRESHOLD, LARGE_UNIT_SHAKE_DURATION);
        }
    }
}
