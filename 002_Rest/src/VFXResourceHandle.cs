/*
 * Wraps one pooled effect instance: Get returns it unchanged, Disable hides it and parks it under
 * the cache's GameObject, Enable resets its scale and turns its renderers back on before
 * reactivating, and destruction is handed to the cache's factory.
 */
using UnityEngine;

public class VFXResourceHandle : PrefabResourceHandle
{
    public VFXResourceHandle(string name, InternalResourceCache internalResourceCache)
        : base(name, internalResourceCache)
    {
    }

    public override Object Get()
    {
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

    /// <summary>
    /// Effect instances keep no per-use state to reset, so cleaning does nothing.
    /// </summary>
    public override void Clean()
    {
        if (resource == null)
        {
            return;
        }
    }

    public override void Disable()
    {
        if (resource == null)
        {
            return;
        }
        resource.SetActive(false);
        // Reparenting to the cache's object detaches the stored instance from whatever parent it
        // was used under.
        var storageParent = internalResourceCache.ResourceCache.gameObject;
        if (storageParent != null)
        {
            resource.transform.parent = storageParent.transform;
        }
    }

    public override void Enable()
    {
        if (resource == null)
        {
            return;
        }

        resource.transform.localScale = new Vector3(1,1,1);

        // Re-enable renderer, as it will be inactive from willEquip().
        Renderer[] renderers = resource.GetComponentsInChildren<Renderer>();
        foreach (Renderer rend in renderers)
        {
            rend.enabled = true;
        }
        resource.SetActive(true);
    }
}
