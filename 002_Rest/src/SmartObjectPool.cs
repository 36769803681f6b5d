using System;
using System.Collections.Generic;
using iGUI;
using NimbleJect;
using UnityEngine;

/// <summary>
/// Smart object pool used for maintaining population of a common prefab iGUIElement in memory to be pumped in/out of
/// SmartList instances on an as-needed basis.
/// </summary>
public class SmartObjectPool : MonoBehaviour, ILoggable, ILifecycleAware
{
	/// <summary>
	/// Suffix for pool names, lysdexics, be warned
	/// </summary>
	private const string POOL_SUFFIX = "Pool";

	/// <summary>
	/// Expected prefix for all smart object prefabs
	/// This is hard coded because smart objects must be ui elements so no need to make it flexible
	/// </summary>
	private const string SMART_OBJECT_PREFAB_PREFIX = "ui.";
	
	/// <summary>
	/// Instantiator for this object, there is no reason to let it be externally settable
	/// </summary>
	private static IInstantiator _instantiator;

    // Pool data
    private UnityEngine.Object _smartObjectPrefab;					// Prefab for the smart object
	/// <summary>
	/// Idle, cleaned elements; taken from the front and returned to the back.
	/// </summary>
	private LinkedList<GameObject> _poolElements = new LinkedList<GameObject>();

	// Allocation metrics
	private int _allocationsPerFrame;
	/// <summary>
	/// Number of elements still to preallocate; Update lowers it until it reaches zero.
	/// </summary>
	private int _allocationTargetCount;

	/// <summary>
	/// Resource handle associated with the smart object prefab
	/// </summary>
	private ResourceHandle _resource;

	/// <summary>
	/// Gets a smart object pool for the named smart object type. If none exists a new one is instantiated.
	/// </summary>
	/// <param name="smartObjectType"></param>
	/// <param name="initializedCallback"></param>
	public static void GetOrCreateSmartObjectPool(string smartObjectType, Action<SmartObjectPool> initializedCallback = null)
	{
		// Get instantiator as needed
		if (_instantiator == null)
		{
			// Fetched on first use; Reset clears it, so the next call fetches it again.
			_instantiator = Injector.Instance.Get<IInstantiator>();
		}

		// First determine name of game object from smart pool name
		string soName = PoolNameForType(smartObjectType);

		// Look for existing pool
		SmartObjectPool smartObjectPool;
		// Pools are found by scene object name, so two pools with the same type name resolve to
		// the same object.
		GameObject poolGo = GameObject.Find(soName);
		if (poolGo == null)
		{
			// Nope, create new one on top level and initialize
			smartObjectPool = _instantiator.New<SmartObjectPool>(soName);
		}
		else
		{
			// Yup, get the pool and use it
			smartObjectPool = poolGo.GetComponent<SmartObjectPool>();
		}

		// Either way initialize the pool
		smartObjectPool.Initialize(smartObjectType, initializedCallback);
	}

	/// <summary>
	/// Calculate pool name from the smart object name
	/// </summary>
	/// <param name="smartObjectType"></param>
	/// <returns></returns>
	private static string PoolNameForType(string smartObjectType)
	{
		// For example, type "card" gives the pool name "cardPool".
		return smartObjectType + POOL_SUFFIX;
	}

	/// <summary>
	/// This method is part of the Unity MonoBehaviour lifecycle.
	/// </summary>
    public void Awake()
    {
		// Caps how many elements Update creates in one frame while preallocating.
		_allocationsPerFrame = Injector.Instance.Get<Config>().GetClientSmartObjectPoolAllocationsPerFrame();
    }

	/// <summary>
	/// Initialize this object as the archetype for its pool
	/// </summary>
	/// <param name="smartObjectPrefabName"></param>
	public void Initialize(string smartObjectPrefabName, Action<SmartObjectPool> initializedCallback = null)
    {
		// The prefab is loaded only once; later calls skip the load and invoke the callback at
		// once.
		if (_smartObjectPrefab == null)
        {
			// The "ui." prefix is added here, so callers pass the type name without it; the
			// callback only runs once loading finishes.
			ResourceCache.Instance.GetResource(SMART_OBJECT_PREFAB_PREFIX + smartObjectPrefabName,
												(rh, payload) => SmartObjectLoaded(rh, payload, initializedCallback),
												null,
												null,
												null,
												true);
		}
		else if (initializedCallback != null)
		{
			initializedCallback(this);
		}
    }

	/// <summary>
	/// Reset this pool.
	/// </summary>
	public void Reset()
	{
		// Clean up resource
		try
		{
			// Clean runs before Release; a throw from either is logged, and the handle is still
			// cleared below.
			if (_resource != null)
			{
				_resource.Clean();
				_resource.Release();
			}
		}
		catch (Exception e)
		{
			this.LogError("Could not clean resource: " + e);
		}
		// Cleared even if cleanup failed, so a second Reset does not clean the same handle again.
		_resource = null;

		// Release the instantiator (it is static so doesn't always die)
		_instantiator = null;

		// Cleanup all game objects
		InstantiatorExtensions.DestroyAll(this);
	}

	/// <summary>
	/// If a pool isn't being used very much but you know you'll need a lot of objects
	/// coming up you can preallocate objects into the pool
	/// 
	/// Allocates up to capacity total objects in the pool across multiple frames available for use
	/// </summary>
	/// <param name="capacity"></param>
	public void Preallocate(int capacity)
    {
        // Error checking
        if(_smartObjectPrefab == null)
        {
			// Without a loaded prefab there is nothing to instantiate, so the request is dropped.
			this.LogError("Preallocate(): Pool not yet initialized");
            return;
        }

        // This replaces any earlier target; it is not added to it, and Update uses it from the
        // next frame on.
        _allocationTargetCount = capacity;
    }

	/// <summary>
	/// This method is part of the Unity MonoBehaviour lifecycle.
	/// </summary>
	public void Update()
    {
        if(_allocationTargetCount > 0)
        {
            // For example, a target of 25 with 10 per frame takes three frames: 10, 10, then 5.
            int count = _allocationTargetCount > _allocationsPerFrame ? _allocationsPerFrame : _allocationTargetCount;

            // Each new element goes into the pool through CleanElement, disabled and parented
            // under the pool.
            for(int i = 0; i < count; i++)
            {
                // Instantiate an object
                GameObject go = (GameObject) Instantiate(_smartObjectPrefab);

                // Put the object into cleanup mode
                CleanElement(go);

                // Update the remaining to allocate
                _allocationTargetCount--;
            }
        }
    }

	/// <summary>
	/// Get a smart object from the requisition pool and prepare it for use in a smart list
	/// </summary>
	/// <returns></returns>
	public GameObject GetElement()
    {
        // Reused elements are taken from the front of the list, so the oldest returned element
        // goes out first.
        GameObject targetObject;

        // Check to see if there is an element available
        if(_poolElements.Count > 0)
        {
            // We have an element, remove it from the pool
            LinkedListNode<GameObject> node = _poolElements.First;
            // Removing the node from the list comes before handing out its value, so an element is
            // never both pooled and in use.
            _poolElements.RemoveFirst();
            targetObject = node.Value;
            return PrepareElement(targetObject);	// make sure its ready for use
        }
        
		// nothing was available so create a new one
		targetObject = (GameObject)Instantiate(_smartObjectPrefab);

	    // This is important for tests in the editor which like to check to see if this pool itself has bad things in it
		// The pool itself wouldn't be bad but the naminv convention here won't work for it checking, so fix it up on spawn
	    targetObject.name = _smartObjectPrefab.name;

	    // When the pool is empty a new element is created at once, so GetElement does not wait on
	    // preallocation.
	    return PrepareElement(targetObject);
    }

	/// <summary>
	/// Prepare an element for use.
	/// </summary>
	/// <param name="target"></param>
	/// <param name="clean"></param>
	/// <returns></returns>
	private GameObject PrepareElement(GameObject target, bool clean = false)
	{
		// The element may have no iGUIElement; then only the game object is toggled.
		iGUIElement element = target.GetComponent<iGUIElement>();

		// Only cleaning reparents and resets scale; preparing for use keeps the transform the
		// caller sets.
		if (clean == true)
		{
			// Reset transform properties
			target.transform.parent = gameObject.transform;
			if (element != null)
			{
				element.scale = Vector2.one;
			}
		}
		
		// Toggle either the iGUI element
		if (element != null)
		{
			// The iGUI element and the game object are always both enabled or both disabled
			// together.
			element.enabled = !clean;
		}

		// or as a fallback toggle the game object
		target.SetActive(!clean);

		// Return ready for use version
		return target;
	}

	/// <summary>
	/// Clean an element and put it back into the pool.
	/// </summary>
	/// <param name="target"></param>
	/// <param name="isArchetype"></param>
	public void CleanElement(GameObject target, bool isArchetype = false)
    {
        // Make sure the target is in order before going in, its ok to put it in a bad state out
		PrepareElement(target, true);

		// Leave the archetype alone so it can be used for initialize next time
        if (isArchetype)
        {
            // The archetype is cleaned but never added to the pool, so it is never handed out by
            // GetElement.
            return;
        }

	    // This is important for tests in the editor which like to check to see if this pool itself has bad things in it
		// The pool itself wouldn't be bad but the naminv convention here won't work for it checking, so fix it up on spawn
	    target.name = _smartObjectPrefab.name;

        // Nothing stops the same object from being added twice, so each element should be returned
        // only once.
        _poolElements.AddLast(target);
    }

	/// <summary>
	/// Handles a smart object loaded callback from the ResourceCache
	/// </summary>
	/// <param name="rh"></param>
	private void SmartObjectLoaded(ResourceHandle rh, List<object> payload, Action<SmartObjectPool> initializedCallback)
    {
        // The handle is kept so Reset can clean and release the prefab.
        _resource = rh;
        _smartObjectPrefab = rh.Get();
        // The loaded prefab is disabled and parented under the pool as the archetype.
        CleanElement((GameObject)_smartObjectPrefab, true);

		if (initializedCallback != null)
		{
			initializedCallback(this);
		}
    }
}
