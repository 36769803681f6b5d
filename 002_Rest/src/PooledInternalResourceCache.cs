using System;
using System.Collections.Generic;

/// <summary>
/// A cache that pools the objects made from one prefab (smart objects, effects, units, maps,
/// environments): the first request loads an instance through the factory, a later one takes an
/// instance released to the pool or else a new clone of a loaded one. A released instance goes back
/// to its pool inactive (Disable, parked under the resource cache) until it is asked for again or
/// destroyed as unused.
/// </summary>
public abstract class PooledInternalResourceCache : InternalResourceCache
{
	/// <summary>
	/// The instances of one resource.
	/// </summary>
	public class Pool
	{
		public readonly List<ResourceHandle> Handles = new List<ResourceHandle>();
		/// <summary>
		/// The released instances, the longest released first.
		/// </summary>
		public readonly List<ResourceHandle> Free = new List<ResourceHandle>();
		/// <summary>
		/// The requests waiting for the first instance to load.
		/// </summary>
		public readonly List<ResourceLoader> Waiting = new List<ResourceLoader>();

		public int Count
		{
			get { return Handles.Count; }
		}

		public void Remove(ResourceHandle handle)
		{
			Handles.Remove(handle);
			Free.Remove(handle);
		}
	}

	protected readonly Dictionary<string, Pool> _pools = new Dictionary<string, Pool>();

	protected Pool GetPoolForResource(string name)
	{
		Pool pool;
		_pools.TryGetValue(name, out pool);
		return pool;
	}

	public override ResourceHandle _getResource(ResourceName name, Action<ResourceHandle, List<object>> finalCallback = null, Action<ResourceHandle, float> progressCallback = null, Action<ResourceError, List<object>> errorCallback = null, List<object> extraPayload = null, bool preload = false, bool enabled = true)
	{
		Pool pool = GetPoolForResource(name.FullName);
		if (pool == null)
		{
			pool = new Pool();
			_pools[name.FullName] = pool;
		}
		bool released = pool.Free.Count > 0;
		// With no load under way every instance in the pool is loaded, and any can be cloned.
		ResourceHandle source = pool.Waiting.Count == 0 && pool.Count > 0 ? pool.Handles[0] : null;
		ResourceHandle handle;
		if (released)
		{
			handle = pool.Free[0];
			pool.Free.RemoveAt(0);
		}
		else
		{
			handle = _newResourceHandle(name.FullName);
			pool.Handles.Add(handle);
		}
		handle._acquire();
		ResourceLoader loader = _newResourceLoader(handle, _resourceFactory, this, finalCallback, progressCallback, errorCallback, extraPayload, preload, enabled);
		if (released)
		{
			Complete(loader);
		}
		else if (source != null)
		{
			GetFactory().Clone(source, handle);
			Complete(loader);
		}
		else
		{
			pool.Waiting.Add(loader);
			if (pool.Waiting.Count == 1)
			{
				GetFactory().Load(loader);
			}
		}
		return handle;
	}

	private static void Complete(ResourceLoader loader)
	{
		if (loader.Enabled)
		{
			loader.Handle.Enable();
		}
		else
		{
			loader.Handle.Disable();
		}
		if (loader.FinalCallback != null)
		{
			loader.FinalCallback(loader.Handle, loader.ExtraPayload);
		}
	}

	/// <summary>
	/// The loaded instance goes to its requester, and a clone of it to each request that waited.
	/// </summary>
	public override void _resourceLoadComplete(ResourceLoader resourceLoader)
	{
		Pool pool = GetPoolForResource(resourceLoader.Handle.Name);
		if (pool == null)
		{
			return;
		}
		List<ResourceLoader> waiting = new List<ResourceLoader>(pool.Waiting);
		pool.Waiting.Clear();
		foreach (ResourceLoader loader in waiting)
		{
			if (loader.Handle != resourceLoader.Handle)
			{
				GetFactory().Clone(resourceLoader.Handle, loader.Handle);
			}
			Complete(loader);
		}
	}

	/// <summary>
	/// Every request waiting for the load hears of the error, and their instances leave the pool.
	/// </summary>
	public override void _resourceLoadError(ResourceLoader resourceLoader, ResourceError error)
	{
		string name = resourceLoader.Handle.Name;
		Pool pool = GetPoolForResource(name);
		List<ResourceLoader> waiting = pool == null || pool.Waiting.Count == 0 ? new List<ResourceLoader> { resourceLoader } : new List<ResourceLoader>(pool.Waiting);
		if (pool != null)
		{
			waiting.ForEach(loader => pool.Remove(loader.Handle));
			pool.Waiting.Clear();
			if (pool.Count == 0)
			{
				_pools.Remove(name);
			}
		}
		foreach (ResourceLoader loader in waiting)
		{
			if (loader.ErrorCallback != null)
			{
				loader.ErrorCallback(error, loader.ExtraPayload);
			}
		}
	}

	/// <summary>
	/// An instance no one holds any more goes back to its pool, inactive.
	/// </summary>
	public override void _releaseResource(ResourceHandle resourceHandle)
	{
		Pool pool = GetPoolForResource(resourceHandle.Name);
		if (resourceHandle.GetRefCount() > 0 || pool == null || !pool.Handles.Contains(resourceHandle) || pool.Free.Contains(resourceHandle) || pool.Waiting.Exists(loader => loader.Handle == resourceHandle))
		{
			return;
		}
		if (_resourceCache.IsDebugEnabled())
		{
			this.Log("Pooling " + resourceHandle.Name);
		}
		resourceHandle.Disable();
		pool.Free.Add(resourceHandle);
	}

	/// <summary>
	/// Destroys the given share (0 to 1) of the released instances, the longest released of each
	/// pool first, and drops the pools left empty.
	/// </summary>
	public override uint _destroyUnused(float severity)
	{
		int released = 0;
		foreach (Pool pool in _pools.Values)
		{
			released += pool.Free.Count;
		}
		int toDestroy = (int)Math.Ceiling(released * severity);
		uint freed = 0;
		foreach (KeyValuePair<string, Pool> entry in new List<KeyValuePair<string, Pool>>(_pools))
		{
			Pool pool = entry.Value;
			while (toDestroy > 0 && pool.Free.Count > 0)
			{
				ResourceHandle handle = pool.Free[0];
				pool.Remove(handle);
				freed += handle.GetBaseSizeBytes() + handle.GetInstanceSizeBytes();
				handle._destroy();
				toDestroy--;
			}
			if (pool.Count == 0 && pool.Waiting.Count == 0)
			{
				_pools.Remove(entry.Key);
			}
		}
		return freed;
	}

	/// <summary>
	/// Estimates are taken on the instance first loaded, and counted for each instance.
	/// </summary>
	public override uint GetMemoryUsageBytes()
	{
		uint bytes = 0;
		foreach (Pool pool in _pools.Values)
		{
			uint baseBytes = 0;
			uint instanceBytes = 0;
			foreach (ResourceHandle handle in pool.Handles)
			{
				baseBytes = Math.Max(baseBytes, handle.GetBaseSizeBytes());
				instanceBytes = Math.Max(instanceBytes, handle.GetInstanceSizeBytes());
			}
			bytes += baseBytes + instanceBytes * (uint)pool.Count;
		}
		return bytes;
	}

	public override void DebugDumpCacheContents()
	{
		this.Log(GetType().Name + ": " + _pools.Count + " pools, an estimated " + GetMemoryUsageBytes() + " bytes");
		foreach (KeyValuePair<string, Pool> entry in _pools)
		{
			Pool pool = entry.Value;
			this.Log("  " + entry.Key + ": " + pool.Count + " instances, " + (pool.Count - pool.Free.Count - pool.Waiting.Count) + " held, " + pool.Free.Count + " pooled" + (pool.Waiting.Count > 0 ? ", loading" : ""));
		}
	}
}
