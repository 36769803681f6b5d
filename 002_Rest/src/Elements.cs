/*
 * Base MonoBehaviour for UI element holders, giving them an injected Domain and overridable
 * lifecycle hooks.
 */
using UnityEngine;
using iGUI;
using System;

public class Elements : MonoBehaviour
{
    [Inject]
    protected Domain _domain;

    public virtual void Initialize(Action initializedCallback)
    {
        // The default finishes at once, so the caller's callback runs synchronously.
        initializedCallback();
    }

    public virtual void Shutdown()
    {
    }
}
