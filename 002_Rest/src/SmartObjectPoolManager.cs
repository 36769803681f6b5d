using System;
using System.Collections.Generic;
using NimbleJect;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The smart object pool manager is responsible for allocating and distributing Smart Object 
/// Pools for offloading iGUI instances from the scene graph.
/// </summary>
public class SmartObjectPoolManager : MonoBehaviour, ILoggable, IInitializable, ILifecycleAware
{
	/// <summary>
	/// Suffix for pool names
	/// </summary>
	private const string POOL_SUFFIX = "Pool";
	
	/// <summary>
	/// Singleton instance
	/// </summary>
	private static SmartObjectPoolManager _instance;

    /// <summary>
    /// Available object pools and their names
    /// </summary>
    private readonly Dictionary<string, SmartObjectPool> _pools = new Dictionary<string, SmartObjectPool>();

	/// <summary>
	/// Singleton instance of thw manager
	/// </summary>
	public static SmartObjectPoolManager Instance
	{
		get
		{
			// Resolved lazily from the injector; Reset clears it so the next access resolves
			// again.
			return _instance ?? (_instance = Injector.Instance.Get<SmartObjectPoolManager>());
		}
	}

	/// <summary>
	/// Initialize this object.
	/// </summary>
	/// <param name="initializedCallback"></param>
	public void Initialize(InstanceInitializedCallback initializedCallback = null)
	{
		// Nothing to be done here at the moment
		if (initializedCallback != null)
		{
			// The callback runs at once, since there is no async setup.
			initializedCallback(this);
		}
	}

	/// <summary>
	/// Retrieve a pool of the specified name and type. If the pool does not exist it will be created with the specified archetype.
	/// </summary>
	/// <param name="poolName"></param>
	/// <returns></returns>
	public SmartObjectPool GetPool(string poolName, Action<SmartObjectPool> initializedCallback = null)
	{
		SmartObjectPool smartObjectPool;
		// An existing pool is returned at once and its callback is invoked right away, whether or
		// not that pool has finished loading.
		if (_pools.TryGetValue(poolName, out smartObjectPool))
		{
			if (initializedCallback != null)
			{
				initializedCallback(smartObjectPool);
			}
			return smartObjectPool;
		}
		smartObjectPool = AllocatePool(poolName, initializedCallback);
		// Add throws on a duplicate key, so this relies on the lookup above having missed.
		_pools.Add(poolName, smartObjectPool);
		return smartObjectPool;
	}

	/// <summary>
	/// Allocatea new pool of the specified type
	/// </summary>
	/// <param name="poolName"></param>
	/// <param name="initializedCallback"></param>
	/// <returns></returns>
	private SmartObjectPool AllocatePool(string poolName, Action<SmartObjectPool> initializedCallback)
	{
		// Returns null, so a new pool name gets a null entry that later lookups return as well.
		return null;
	}

	/// <summary>
	/// Reset this manager
	/// </summary>
	public void Reset()
	{
		// Destroy any pools we have
		_instance = null;
		// Entries are dropped before the owned objects are destroyed.
		_pools.Clear();
		InstantiatorExtensions.DestroyAll(this);
	}
}
