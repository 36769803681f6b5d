using UnityEngine;

/// <summary>
/// Pooled handle for a character model, which is prepared in Get() and reset, parked under the
/// cache and reactivated when it goes back to or leaves the pool.
/// </summary>
public class UnitResourceHandle : PrefabResourceHandle
{
    public UnitResourceHandle(string name, InternalResourceCache internalResourceCache)
        : base(name, internalResourceCache)
    {
    }

    public override Object Get()
    {
        if (resource == null)
        {
            return resource;
        }
        // Get() returns the same pooled object every time, so this preparation runs on each take
        // from the pool.
        UnitCharacterBase ucb = resource.GetComponentInChildren<UnitCharacterBase>();
        if (ucb != null)
        {
            // Notice the pairing of this with StageUnit.SetUnitBody(). The resources must be requested before the animation window.
            ucb.RequestResources();
        }
        
        UnitActionsController ac = resource.GetComponentInChildren<UnitActionsController>();
        if (ac != null && ac.UnitMesh != null)
        {
            // Ensure materialize effect exists
            DiffuseMaterializeEffect mat = ac.UnitMesh.GetComponent<DiffuseMaterializeEffect>();
            if (mat == null)
            {
                // Added only once per pooled object; later takes find the existing component.
                mat = ac.UnitMesh.AddComponent<DiffuseMaterializeEffect>();
            }
        }
        return resource;
    }

    public override void _destroy()
    {
        if (resource == null)
        {
            return;
        }
        // Bypass the resource cache, and let the factory do it.
        internalResourceCache.GetFactory().Unload(this);
    }

    public override void Release()
    {
        // Clean runs before the base release so the model is reset while this handle still holds
        // it.
        Clean();
        base.Release();
    }

    public override void Clean()
    {
        if (resource == null)
        {
            this.LogError("Resource is null when cleaning UnitResourceHandle: " + Name);
            return;
        }
        
        UnitActionsController uac = resource.GetComponentInChildren<UnitActionsController>();
        if (uac != null)
        {
            // Clear reference to game logic.
            uac.interactionHandler.UnitPressed = null;
            uac.interactionHandler.SwipeRotationEnabled = false;
            // Necessary, since it isn't set by enter states that will set the health to real values.
            resource.GetComponent<Animator>().SetFloat("Health", 1.0f);
        }

        // Reset transform. This must happen before cleaning resources, since they will reset it.
        resource.transform.position = new Vector3();
        // Position is zeroed in world space and then in local space, because the object may still
        // be parented.
        resource.transform.localPosition = new Vector3();
        
        UnitCharacterBase ucb = resource.GetComponentInChildren<UnitCharacterBase>();
        if (ucb != null)
        {
            // Reset scale here, so that it matches the prefab from now on.
            if (ucb.UnitBase != null)
            {
                ucb.UnitBase.transform.localScale = Vector3.one;
            }
            if (ucb.UnitFactionIcon != null)
            {
                ucb.UnitFactionIcon.transform.localScale = Vector3.one;
            }
            
            // Clean up any unnecessary resources, and release them to pool if possible.
            ucb.CleanResources();
        }
        
        // Reset willEquip() effect.
        DiffuseMaterializeEffect effect = resource.GetComponentInChildren<DiffuseMaterializeEffect>();
        if (effect != null)
        {
            effect.Cleanup(true);
            SkinnedMeshRenderer renderer = resource.GetComponentInChildren<SkinnedMeshRenderer>();
            // Assumes a SkinnedMeshRenderer exists whenever the effect is present.
            renderer.enabled = true;
        }
    }

    public override void Disable()
    {
        if (resource == null)
        {
            this.LogError("Resource is null when disabling UnitResourceHandle: " + Name);
            return;
        }
        // The cache's ResourceCache is cast to Component, so it must be one; pooled units are
        // parked under its GameObject.
        var storageParent = internalResourceCache.ResourceCache.gameObject;
        if (storageParent != null)
        {
            resource.transform.parent = storageParent.transform;
        }
        else
        {
            this.LogError("storage parent is null when disabling UnitResourceHandle: " + Name);
        }
        // Deactivated after reparenting, so the unit is hidden only once it sits under the cache.
        resource.SetActive(false);
    }

    public override void Enable()
    {
        if (resource == null)
        {
            this.LogError("Resource is null when enabling UnitResourceHandle: " + Name);
            return;
        }

        // Scale is reset on every take-out so a unit scaled during use comes back at prefab size.
        resource.transform.localScale = Vector3.one;

        // Re-enable renderer, as it will be inactive from willEquip().
        Renderer[] renderers = resource.GetComponentsInChildren<Renderer>();
        foreach (Renderer rend in renderers)
        {
            rend.enabled = true;
        }
        resource.SetActive(true);
    }
}
