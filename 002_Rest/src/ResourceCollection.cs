using System.Collections.Generic;

/// <summary>
/// The handles of a batch of resources asked for together (ResourceCache.GetResources), by name; a
/// name asked for more than once has a handle for each time.
/// </summary>
public class ResourceCollection
{
	private readonly Dictionary<string, List<ResourceHandle>> _handles = new Dictionary<string, List<ResourceHandle>>();

	public void Add(string name, ResourceHandle handle)
	{
		List<ResourceHandle> handles;
		if (!_handles.TryGetValue(name, out handles))
		{
			handles = new List<ResourceHandle>();
			_handles[name] = handles;
		}
		handles.Add(handle);
	}

	/// <summary>
	/// Every handle of the name; empty when the name has none.
	/// </summary>
	public List<ResourceHandle> Get(string name)
	{
		List<ResourceHandle> handles;
		return _handles.TryGetValue(name, out handles) ? handles : new List<ResourceHandle>();
	}

	/// <summary>
	/// The first handle of the name, or null.
	/// </summary>
	public ResourceHandle GetFirst(string name)
	{
		List<ResourceHandle> handles = Get(name);
		return handles.Count > 0 ? handles[0] : null;
	}

	public void ReleaseAll()
	{
		foreach (List<ResourceHandle> handles in _handles.Values)
		{
			handles.ForEach(handle => handle.Release());
		}
		_handles.Clear();
	}
}
