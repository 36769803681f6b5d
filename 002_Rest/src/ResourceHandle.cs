/*
 * Reference-counted handle to one named asset, tied to the internal cache passed in at
 * construction. _acquire raises the count, and Release lowers it and reports to that cache;
 * subclasses supply the stored object, its sizes and the enable, disable, clean and destroy steps.
 */
using System;
using UnityEngine;

public abstract class ResourceHandle : ILoggable {

    public readonly string Name;

    protected int refCount;
    protected int sizeBytes;
    protected ResourceError error;
    protected float loadProgress;
    protected InternalResourceCache internalResourceCache;

    protected bool critical;

    public ResourceHandle(string name, InternalResourceCache internalResourceCache) {
        this.Name = name;
        this.internalResourceCache = internalResourceCache;
    }

    public bool Critical {
        get { return this.critical; }
        set { this.critical = value; }
    }

    public virtual void _acquire() {
        this.refCount++;
    }

    public virtual void _setLoadProgress(float loadProgress) {
        this.loadProgress = loadProgress;
    }

    /// <summary>
    /// The count stops at zero so extra releases never make it negative, yet the cache is still
    /// notified on every call, even when the count was already zero.
    /// </summary>
    public virtual void Release() {
        if (this.refCount > 0) {
            this.refCount--;
        }
        this.internalResourceCache._releaseResource(this);
    }

    public int GetRefCount() {
        return this.refCount;
    }

    public virtual float GetLoadProgress() {
        return this.loadProgress;
    }

    public abstract void Clean();

    public abstract void Disable();

    public abstract void Enable();

    public abstract void _destroy();

    public abstract void _set(UnityEngine.Object resource, bool isArchetype = false);

    public abstract UnityEngine.Object Get();

    public abstract uint GetBaseSizeBytes();

    public abstract uint GetInstanceSizeBytes();
}
