using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wrapper to handle loading a unit asynchronously. 
/// 
/// In Mass Combat, we need to load all units at the start of a match. However, a special property of units in Isles is
///  that they can be spread out across multiple files (e.g. their base, faction, animations and actions can be in different files). 
///  As such, for this class, we can only consider a unit as having loaded when *all* its' pieces have finished loading.
/// </summary>
public class UnitResource : ILoggable
{
    public const float GIANT_UNIT_SCALE_FACTOR = 2f;
    /// <summary>
    /// How this prefab was configured
    /// </summary>
    UnitDefinitionDO _unitDef;

    GameObject _unitGO;
    GameObject _parentGO;
    public GameObject UnitGO
    {
        get
        {
            // Logs but still returns null, so callers must check IsLoaded first.
            if (_unitGO == null) {
                this.LogError("Attempted to access Unit [" + _unitDef.DefaultName + "] GameObject before it has finished loading");
            }
            return _unitGO;
        }
    }

    System.Action<UnitResource> _unitBuiltCallback;
    ResourceHandle _resourceHandle;

    Waiter _baseLoadWaiter = new Waiter();
    bool _disposeRequested;
    bool _unitLoaded;
    Material[] _originalMaterials;


    public UnitResource(UnitDefinitionDO unitDef, GameObject parentGO, Action<UnitResource> unitBuiltCallback = null)
    {
        _unitDef = unitDef;
        _parentGO = parentGO;
        _unitBuiltCallback = unitBuiltCallback;

        // The load finishes asynchronously, and UnitPrefabLoaded or ErrorLoadingUnit runs later.
        ResourceCache.Instance.GetResource(unitDef.UnitPrefab,
            UnitPrefabLoaded, null,
            ErrorLoadingUnit, null, false);
    }

    public bool IsLoaded() {
        return _unitGO != null;
    }


    public UnitActionsController UnitActionController {
        get {
            UnitActionsController uac = this.UnitGO.GetComponent<UnitActionsController>();
            return uac;
        }
    }

    public void UseAlternateMaterial(Material alternateMaterial) {
        // The original materials are copied so Dispose can restore them. Calling this twice
        // overwrites the saved set with the alternates.
        SkinnedMeshRenderer skinnedMesh = _unitGO.GetComponentInChildren<SkinnedMeshRenderer>();
        if (skinnedMesh != null) {
            _originalMaterials = new Material[skinnedMesh.materials.Length];
            Array.Copy(skinnedMesh.materials, _originalMaterials, _originalMaterials.Length);
            Material[] alternateMaterials = new Material[_originalMaterials.Length];
            for (int ii = 0; ii < _originalMaterials.Length; ii++) {
                alternateMaterials[ii] = alternateMaterial;
            }
            skinnedMesh.materials = alternateMaterials;

        }
        else {
            this.LogError("Unable to locate SkinnedMeshRenderer on " + _unitGO.name);
        }
    }



    void ErrorLoadingUnit(ResourceError resError, List<object> extraPayload) {
        this.LogError("Unable to load prefab for Unit [" + _unitDef.DefaultName + "]");        
    }

    void UnitPrefabLoaded(ResourceHandle resHandle, List<object> extraPayload)
    {
        _resourceHandle = resHandle;
        _unitGO = (GameObject)_resourceHandle.Get();

        //Due to the robustness of promise, it is likely that the unit might get nulled out before it can reach this point
        if (_unitGO == null) {
            this.LogError("Unable to load prefab for Unit [" + _unitDef.DefaultName + "]");        
            return;
        }

        _unitGO.transform.parent = _parentGO.transform;
        _unitGO.transform.position = _parentGO.transform.position;
        _unitGO.transform.rotation = _parentGO.transform.rotation;

        
        UnitActionsController uac = _unitGO.GetComponent<UnitActionsController>();
        if (_unitDef.Giant) {
            // Giants are doubled in size and raised by the doubled base offset so they sit
            // correctly on their base.
            _unitGO.transform.localScale = Vector3.one * GIANT_UNIT_SCALE_FACTOR;
            _unitGO.transform.localPosition = new Vector3(0, uac.BaseToCharacterOffset * GIANT_UNIT_SCALE_FACTOR, 0);
        }
        
        //before we can apply actions and animations, we need to load the base + faction bits. 
        _baseLoadWaiter.Wait(BaseLoadedCallback)
            .Wait(FactionLoadedCallback)
            .OnFinished(UnitLoaded);
        
        uac.unitCharacterBase.SetUnitBasePrefabName(_unitDef.BasePrefab, BaseLoadedCallback);
        uac.unitCharacterBase.SetFactionPrefabName(_unitDef.FactionPrefab, FactionLoadedCallback);
        
    }

    void BaseLoadedCallback() {
        _baseLoadWaiter.Called(BaseLoadedCallback);
    }

    void FactionLoadedCallback() {
        _baseLoadWaiter.Called(FactionLoadedCallback);        
    }

    void UnitLoaded()
    {
        _unitLoaded = true;

        // A Dispose requested during loading is carried out here, once the handle exists to be
        // released.
        if (_disposeRequested) {
            Dispose();
        } else {
            // reorient to properly display
            UnitActionController.unitCharacterBase.OrientBaseForward();
            _unitGO.SetActive(true);
            if (_unitBuiltCallback != null) {
                _unitBuiltCallback(this);
            }
        }
    }

    /// <summary>
    /// Called before or after loaded. Cleanup as necessary
    /// </summary>
    public void Dispose() {
        // Before loading finishes, this only marks the unit for disposal; UnitLoaded then calls
        // Dispose again to release it.
        if(_unitLoaded) {
            if (_originalMaterials != null) {
                SkinnedMeshRenderer skinnedMesh = _unitGO.GetComponentInChildren<SkinnedMeshRenderer>();
                skinnedMesh.materials = _originalMaterials;
                _originalMaterials = null;
            }
            _resourceHandle.Release();
        }
        _disposeRequested = true;
    }

}
