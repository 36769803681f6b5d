/*
 * Plays a unit's attack visuals. Effect objects come from an allocation function and go back
 * through a cleanup callback, and both must be set from outside before effects play. PlayEffects
 * stores the targets and a one-shot completion action, then acts by Type. A projectile is fired at
 * each target and spawns impact and sustained effects on arrival; a targeted effect is spawned at
 * each target; a cone effect follows the muzzle. Effects kept in _currentActiveEffects are handed
 * back by Update once all their tracked particle systems pass their duration. Awake builds
 * _vfxList, the effect names this unit needs, which callers can read through GetVFXList and
 * GetEffectsCount.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UnitVFXController : MonoBehaviour, ILoggable
{
	public enum VFXType
	{
		Projectile,
		Targeted,
		Cone
	}

	public VFXType Type;
	
	/// <summary>
	/// PlayEffects stores the caller's list itself rather than a copy. HandleImpact indexes it by
	/// projectile index, so its contents matter until every projectile has landed.
	/// </summary>
	private List<UnityEngine.Vector3> _targets = new List<UnityEngine.Vector3>();

	[HideInInspector]
	public UnityEngine.GameObject _critAuraVfx = null;

	public UnityEngine.GameObject _critEffect = null;

  public UnityEngine.GameObject _targetedVfx = null;

  /// <summary>
  /// Effect names passed to the allocation function by PlayFactionEffect, PlayColorAura and
  /// PlayBonusAura.
  /// </summary>
  public static string FACTION_AURA_PREFAB        = "vfx.fx_eff_faction_charge_pre";
  public static string RED_FACTION_AURA_PREFAB    = "vfx.fx_eff_redfaction_charge_pre";
  public static string BLUE_FACTION_AURA_PREFAB   = "vfx.fx_eff_bluefaction_charge_pre";
  public static string BLACK_FACTION_AURA_PREFAB  = "vfx.fx_eff_blackfaction_charge_pre";
  public static string GENERIC_AURA_PREFAB        = "vfx.fx_eff_initiative_charge_pre";
  public static string BANNER_AURA_PREFAB         = "vfx.fx_eventbonus_pre";
  public static string NEXUS_AURA_PREFAB         = "vfx.fx_nexusbonus_pre";

	public string Ability;
	public string Aura;
	public string MuzzleFlash;

  public GameObject Muzzle;
  /// <summary>
  /// Cached in Awake only when Muzzle is set. Muzzle flashes, PlayCone and Update read it directly,
  /// so those paths require a Muzzle.
  /// </summary>
  private Transform _muzzleTransform;
  /// <summary>
  /// The most recent muzzle flash, which Update moves onto the muzzle every frame.
  /// </summary>
  private Transform _flashTransform;

	public string Impact;
	public string Sustained;

	/// <summary>
	/// Effect names in the order Awake adds them: Ability copies, MuzzleFlash, Impact copies, then
	/// Sustained.
	/// </summary>
	private List<string> _vfxList = new List<string>();
	/// <summary>
	/// Filled by PlayTargeted with the first ParticleSystem of each targeted effect.
	/// CleanTargetedAfterPlay removes entries as they stop playing.
	/// </summary>
	private List<ParticleSystem> _targetedEffectList = new List<ParticleSystem>();

	/// <summary>
	/// ImpactRegistered reports completion when _impactCount equals _projectilesSpawned.
	/// </summary>
	private int _projectilesSpawned = 0;
	private int _impactCount        = 0;
	
	public float ConeAbilityDelay = 0;

  /// <summary>
  /// One-shot action. InvokePlayBackComplete calls it and then clears it, so any later completion
  /// signals do nothing until PlayEffects sets a new one.
  /// </summary>
  private Action _vFXPlayBackComplete;

	/// <summary>
	/// Maps each spawned object to the particle systems on its root that Update polls.
	/// Dictionary.Add throws if the allocator hands out an object that is still tracked.
	/// </summary>
	private Dictionary<GameObject, List<ParticleSystem>> _currentActiveEffects = new Dictionary<GameObject, List<ParticleSystem>>();
	/// <summary>
	/// A scratch list, so that Update never removes from the dictionary while enumerating it.
	/// </summary>
	private List<GameObject> _effectsToCleanup = new List<GameObject>();

  /// <summary>
  /// Called with an effect name. A null return is treated as an allocation failure by every caller.
  /// </summary>
  private Func<string, GameObject> _getGameObjectInstance;
  private Action<GameObject>       _cleanupGameObject;
  
  public float projectileSpeed = 8;
  
  private Action _loadCompleteCallback;
  /// <summary>
  /// Makes Update skip its pass while Cleanup is emptying the dictionary.
  /// </summary>
  private bool _cleaningUp = false;
  
	
	void Awake ()
	{
    if (Muzzle != null)
    {
      _muzzleTransform = Muzzle.transform;
    }

    // Projectile and Targeted units whose UnitActionsController has one of the four listed ability
    // types get 5 copies of Ability and of Impact; all other units get 1. For example,
    // StageProjectile with Ability, MuzzleFlash and Impact set gives 5 + 1 + 5 = 11 names.
    int numTargets = 1;
    if (Type == VFXType.Projectile || Type == VFXType.Targeted)
    {
      UnitActionsController controller = gameObject.GetComponent<UnitActionsController>();

      if (controller != null)
      {
        switch (controller.abilityType)
        {
          case UnitActionsController.AbilityType.StageTargeted:
          case UnitActionsController.AbilityType.Strafe:
          case UnitActionsController.AbilityType.StageProjectile:
          case UnitActionsController.AbilityType.StageTargetedGround:
            numTargets = 5;
            break;
        }
      }
    }

    if (!String.IsNullOrEmpty(Ability))
    {
      for (int i = 0; i < numTargets; ++i)
      {
        _vfxList.Add(Ability);
      }
    }

    if (!String.IsNullOrEmpty(MuzzleFlash))
    {
      _vfxList.Add(MuzzleFlash);
    }

    if (!String.IsNullOrEmpty(Impact))
	  {
	    for (int i = 0; i < numTargets; ++i)
	    {
	    	_vfxList.Add(Impact);
	    }
	  }

    if (!String.IsNullOrEmpty(Sustained))
    {
      _vfxList.Add(Sustained);
    }
  }
	
	void Update ()
	{	
	  if (_cleaningUp)
	  {
	    return;
	  }
		// Keeps the latest flash on the muzzle while the unit moves.
		if (_flashTransform != null)
		{
      _flashTransform.position = _muzzleTransform.position;
		}
	  // An object counts as done when every tracked system has time >= duration. An object with no
	  // systems stays allDone and is cleaned up on the first pass.
	  bool allDone;
	  foreach (KeyValuePair<GameObject, List<ParticleSystem>> pair in _currentActiveEffects)
	  {
	    allDone = true;
	    foreach(ParticleSystem ps in pair.Value)
	    {
	      if (ps.time < ps.duration)
        {
	        allDone = false;
	        break;
	      }
	    }
	    if (allDone)
	    {
	      _effectsToCleanup.Add(pair.Key);
	    }
	  }
	  
	  // Removal waits until enumeration ends, because changing a dictionary inside its own foreach
	  // throws.
	  foreach (GameObject go in _effectsToCleanup)
	  {
	    _cleanupGameObject(go);
	    _currentActiveEffects.Remove(go);
	  }
    _effectsToCleanup.Clear();
	}

	public void PlayEffects(List<Vector3> targetList, Action PlayComplete)
	{
    // Replaces any pending completion action without calling it.
    _vFXPlayBackComplete = PlayComplete;

    _targets = targetList;

		switch (this.Type)
		{
			case VFXType.Projectile:
				PlayProjectile();
				break;
      case VFXType.Targeted:
        PlayTargeted();
        break;
			case VFXType.Cone:
				PlayCone();
				break;
		}
	}
	
	public void Cleanup()
	{
	  // Hands every tracked object to the cleanup callback and forgets them all. Objects that were
	  // never tracked, such as flying projectiles and the cone, are left alone.
	  _cleaningUp = true;
	  
    foreach (KeyValuePair<GameObject, List<ParticleSystem>> pair in _currentActiveEffects)
    {
      _cleanupGameObject(pair.Key);
    }
    _effectsToCleanup.Clear();
    _currentActiveEffects.Clear();
    
    _cleaningUp = false;
	}
	
  public void PlayFactionEffect(UnitFaction faction)
  {
    string auraToPlay;
    // Any faction not listed falls back to the generic faction aura.
    switch(faction)
    {
      case UnitFaction.BLUE:
        auraToPlay = BLUE_FACTION_AURA_PREFAB;
        break;
      case UnitFaction.BLACK:
        auraToPlay = BLACK_FACTION_AURA_PREFAB;
        break;
      case UnitFaction.RED:
        auraToPlay = RED_FACTION_AURA_PREFAB;
        break;
      default:
        auraToPlay = FACTION_AURA_PREFAB;
        break;
    }

    GameObject ge = GetActiveGameObject(auraToPlay, gameObject.transform.position);

    if (ge == null)
    {
      AllocateVFXFailed();
      return;
    }

    // Parenting the aura to the unit makes it follow the unit.
    ge.transform.parent = gameObject.transform;

    List<ParticleSystem> psList = new List<ParticleSystem>();
    // GetComponents reads only the root object, so child systems do not delay cleanup.
    ParticleSystem[] systems = ge.GetComponents<ParticleSystem>();
    foreach (ParticleSystem ps in systems)
    {
      psList.Add(ps);
    }

    _currentActiveEffects.Add(ge, psList);

  }

	public void PlayColorAura(Color color)
	{
		GameObject ge = GetActiveGameObject(GENERIC_AURA_PREFAB, gameObject.transform.position);

		if (ge == null)
		{
			AllocateVFXFailed();
			return;
		}

		ge.transform.parent = gameObject.transform;
		
		// Tints systems on both the root and its children, but only the root systems are tracked
		// for cleanup.
		ParticleSystem[] particleSystems = ge.GetComponentsInChildren<ParticleSystem>();
		
    foreach (ParticleSystem ps in particleSystems)
    {
      ps.startColor = color;
    }

    List<ParticleSystem> psList = new List<ParticleSystem>();
    particleSystems = ge.GetComponents<ParticleSystem>();
    foreach (ParticleSystem ps in particleSystems)
    {
      psList.Add(ps);
    }

		_currentActiveEffects.Add(ge, psList);
	}

  public void PlayBonusAura(BattleMode battleMode)
  {
    // PVE_NEXUS battles get the nexus aura; every other mode gets the banner aura.
    GameObject ge = GetActiveGameObject((battleMode == BattleMode.PVE_NEXUS) ? NEXUS_AURA_PREFAB : BANNER_AURA_PREFAB, gameObject.transform.position);

    if (ge == null)
    {
      AllocateVFXFailed();
      return;
    }

    ge.transform.parent = gameObject.transform;
    
    _currentActiveEffects.Add(ge, new List<ParticleSystem>(ge.GetComponents<ParticleSystem>()));
  }

	public void PlayExternalEffect(GameObject go)
	{
    if (go == null)
    {
      return;
    }
    		
    // The object is moved to the unit but is neither parented nor activated. It joins the same
    // tracking as spawned effects, so it goes to the cleanup callback when done.
    go.transform.position = gameObject.transform.position;
    
    List<ParticleSystem> psList = new List<ParticleSystem>();
    ParticleSystem[] particleSystems = go.GetComponents<ParticleSystem>();
    foreach (ParticleSystem ps in particleSystems)
    {
      psList.Add(ps);
    }
    
    _currentActiveEffects.Add(go, psList);
	}
	
  /// <summary>
  /// Must be set before any Play method, because GetActiveGameObject calls it directly.
  /// </summary>
  public void SetObjectAllocationMethod(Func<string, GameObject> getEffectMethod)
  {
    _getGameObjectInstance = getEffectMethod;
  }
  
  /// <summary>
  /// Must be set before Update sees a finished effect, and before any impact or Cleanup.
  /// </summary>
  public void SetCleanupCallback(Action<GameObject> cleanupMethod)
  {
    _cleanupGameObject = cleanupMethod;
  }
  
	public int GetEffectsCount()
	{
		return _vfxList.Count;
	}
	
	/// <summary>
	/// Returns the live list rather than a copy.
	/// </summary>
	public List<string> GetVFXList()
	{
		return _vfxList;
	}

	private void PlayProjectile()
	{
		// If the flash allocation fails, completion is reported and no projectiles fire.
		if (!String.IsNullOrEmpty(MuzzleFlash))
		{
      GameObject go = GetActiveGameObject(MuzzleFlash, _muzzleTransform.position);
			if (go == null)
			{
				AllocateVFXFailed();
				return;
			}
      _flashTransform = go.transform;
      
      List<ParticleSystem> psList = new List<ParticleSystem>();
      ParticleSystem[] particleSystems = go.GetComponents<ParticleSystem>();
      foreach (ParticleSystem ps in particleSystems)
      {
        psList.Add(ps);
      }
      
      _currentActiveEffects.Add(go, psList);
		}

    if (! String.IsNullOrEmpty(Ability))
    {
      // Each projectile carries its index i, which HandleImpact uses to find its target. A failed
      // allocation reports completion and stops, so projectiles already fired still land but find
      // the completion action cleared.
      for (int i = 0; i < _targets.Count; ++i)
      {
        GameObject go = null;
        Vector3 target = _targets[i];
        if (Muzzle != null)
        {
          go = GetActiveGameObject(Ability, _muzzleTransform.position);
        }
        else
        {
          go = GetActiveGameObject(Ability, gameObject.transform.position);
        }

        if (go == null)
        {
          AllocateVFXFailed();
          return;
        }

        // A fresh controller is added for each flight, and it removes itself on impact.
        ProjectileController2 pc = go.AddComponent<ProjectileController2>();

        // Using += on a null delegate simply assigns HandleImpact.
        pc.ImpactCallback += HandleImpact;
        pc.Speed = projectileSpeed;
        pc.Target = target;
        pc.Fire(i);

        _projectilesSpawned++;
      }

      // With no targets no impact will ever arrive, so completion is reported here instead.
      if (_targets.Count == 0)
      {
        InvokePlayBackComplete();
      }
	  }
	  else
	  {
	    InvokePlayBackComplete();
	  }
	}

  private void PlayTargeted()
  {
    // Empties the list so it holds only this play's effects.
    _targetedEffectList.Clear();
    if (!String.IsNullOrEmpty(MuzzleFlash))
    {
      GameObject go = GetActiveGameObject(MuzzleFlash, _muzzleTransform.position);
      if (go == null)
      {
        AllocateVFXFailed();
        return;
      }
      _flashTransform = go.transform;
      _flashTransform.position = _muzzleTransform.position;
      
      List<ParticleSystem> psList = new List<ParticleSystem>();
      ParticleSystem[] particleSystems = go.GetComponents<ParticleSystem>();
      foreach (ParticleSystem ps in particleSystems)
      {
        psList.Add(ps);
      }
      
      _currentActiveEffects.Add(go, psList);
    }
    
    if (!String.IsNullOrEmpty(Ability))
    {
      foreach (Vector3 target in _targets)
      {
        GameObject go = GetActiveGameObject(Ability, target);

        if (go == null)
        {
          AllocateVFXFailed();
          return;
        }

        // Stores only the first ParticleSystem on the object, which may be null.
        _targetedEffectList.Add(go.GetComponent<ParticleSystem>());

        
        List<ParticleSystem> psList = new List<ParticleSystem>();
        ParticleSystem[] particleSystems = go.GetComponents<ParticleSystem>();
        foreach (ParticleSystem ps in particleSystems)
        {
          psList.Add(ps);
        }
        
        _currentActiveEffects.Add(go, psList);
      }
    }
    
    // Completion is reported right after spawning, without waiting for the effects to play.
    InvokePlayBackComplete();
  }

	private void PlayCone()
	{
		if (String.IsNullOrEmpty(Ability))
		{
			InvokePlayBackComplete();
			return;
		}

    // The cone spawns at the muzzle with the muzzle's rotation. It is not tracked in
    // _currentActiveEffects, so its coroutine handles both completion and cleanup.
    GameObject go = GetActiveGameObject(Ability, _muzzleTransform.position);

    if (go == null)
    {
      AllocateVFXFailed();
      return;
    }

    go.transform.rotation = _muzzleTransform.rotation;
    // The coroutine polls the root ParticleSystem, so the cone object needs one.
    StartCoroutine(VFXConeCompleteAfterPlay(go.GetComponent<ParticleSystem>(), go));
	}

	/// <summary>
	/// Called by each projectile on arrival. The projectile goes to the cleanup callback, the
	/// impact is counted, and then impact and sustained effects spawn at that projectile's target.
	/// </summary>
	private void HandleImpact(int projectileIndex = 0, GameObject projectileGO = null)
	{
    if (projectileGO != null)
    {
      _cleanupGameObject(projectileGO);
    }
	  ImpactRegistered();

	  // An index past the end of _targets skips the effect; the impact is still counted.
	  if (!String.IsNullOrEmpty(Impact) && projectileIndex < _targets.Count)
	  {
		  var impactGO = GetActiveGameObject(Impact, _targets[projectileIndex]);
		  
		  if(impactGO == null)
		  {
        this.LogWarning("UnitVFXController: impactGO is null");
	    }
		  else
		  {
		    impactGO.transform.position = _targets[projectileIndex];

		    // give impact effect same rotation as attacker and then rotate 90
		    // so its facing towards person who got hit. Some effect don't seem
		    // to respect quaternion.identity
		    impactGO.transform.rotation = gameObject.transform.rotation;
		    impactGO.transform.Rotate(0, 90, 0);

        List<ParticleSystem> psList = new List<ParticleSystem>();
        ParticleSystem[] particleSystems = impactGO.GetComponents<ParticleSystem>();
        foreach (ParticleSystem ps in particleSystems)
        {
          psList.Add(ps);
        }

        _currentActiveEffects.Add(impactGO, psList);
		  }
	  }
    
	  if (!String.IsNullOrEmpty(Sustained) && projectileIndex < _targets.Count)
	  {
		  var sustainedGO = GetActiveGameObject(Sustained, _targets[projectileIndex]);

		  if (sustainedGO == null)
		  {
        this.LogWarning("UnitVFXController: sustainedGO is null");
        return;
		  }

      List<ParticleSystem> psList = new List<ParticleSystem>();
      ParticleSystem[] particleSystems = sustainedGO.GetComponents<ParticleSystem>();
      foreach (ParticleSystem ps in particleSystems)
      {
        psList.Add(ps);
      }

      _currentActiveEffects.Add(sustainedGO, psList);
	  }
	}

  /// <summary>
  /// For example, with 3 projectiles spawned, the third impact makes the counts equal and reports
  /// completion. Both counts keep growing across plays, so later plays compare running totals.
  /// </summary>
  private void ImpactRegistered(ParticleSystem impactEffect = null)
  {
    _impactCount++;

    if (_impactCount == _projectilesSpawned)
    {
      InvokePlayBackComplete();
    }
  }

  /// <summary>
  /// Waits one frame at a time until the system stops. It then returns the system's object and
  /// reports completion once no targeted effects remain.
  /// </summary>
  private IEnumerator CleanTargetedAfterPlay(ParticleSystem ps)
  {
    while (ps.isPlaying)
    {
      yield return null;
    }

    _targetedEffectList.Remove(ps);
    _cleanupGameObject(ps.gameObject);

    if (_targetedEffectList.Count == 0)
    {
      InvokePlayBackComplete();
    }
  }

	/// <summary>
	/// Keeps the cone aligned with the muzzle while it plays. Completion is reported before the
	/// object goes to the cleanup callback.
	/// </summary>
	private IEnumerator VFXConeCompleteAfterPlay(ParticleSystem ps, GameObject coneGO)
	{
		while(ps.isPlaying)
		{
			coneGO.transform.position = _muzzleTransform.position;
			coneGO.transform.rotation = _muzzleTransform.rotation;
			yield return null;
		}
    InvokePlayBackComplete();
		
    _cleanupGameObject(ps.gameObject);
	}

  private GameObject GetActiveGameObject(string goName, Vector3 position)
  {
    // A null from the allocator is passed straight back. Otherwise the object is placed and
    // activated before the caller adjusts it.
    GameObject go = _getGameObjectInstance(goName);
    if (go == null)
    {
      return go;
    }
    
    go.transform.position = position;
    go.SetActive(true);
    return go;
  }

  private void AllocateVFXFailed()
  {
    this.LogWarning("Unable to allocate cached vfx object.");
    // Reporting completion even on failure means callers waiting on playback still get their
    // signal.
    InvokePlayBackComplete();
  }

  /// <summary>
  /// Clearing the action after calling it makes completion fire at most once for each action set by
  /// PlayEffects.
  /// </summary>
  private void InvokePlayBackComplete()
  {
    if (_vFXPlayBackComplete != null)
    {
      _vFXPlayBackComplete();
      _vFXPlayBackComplete = null;
    }
  }

	/// <summary>
	/// Returns one point for each target that has a SkinnedMeshRenderer, raised by the bounds'
	/// extents.y (half the height); giants are raised by half of that. For example, at y 0 with
	/// extents.y 1.2, a normal unit gives 1.2 and a giant gives 0.6. Targets without a renderer are
	/// dropped, so indexes can differ from the input, and any target with a renderer needs a
	/// UnitStats.
	/// </summary>
	public static List<Vector3> GetTargetsFixedHeight(List<GameObject> targets)
	{
		List<Vector3> fixedTargets = new List<Vector3>();

		foreach (GameObject go in targets)
		{
			Vector3 pos = go.transform.position;

      SkinnedMeshRenderer smr = go.GetComponentInChildren<SkinnedMeshRenderer>();
      if (smr == null)
      {
        continue;
      }
			float height = 0;
			
			// this is a total giant hack!
			if (go.GetComponent<UnitStats>().IsGiant == true)
			{
        Bounds bounds = smr.bounds;
        Vector3 bigH = bounds.extents;
				height = bigH.y / 2;
			}
			else
			{
				height = smr.bounds.extents.y;
			}

			pos = new Vector3(pos.x, pos.y + height, pos.z);
			
			fixedTargets.Add(pos);
		}

		return fixedTargets;
	}
}
