/*
 * Prefab handle whose Clean only logs an error, naming the handle, when no resource is set, and
 * otherwise does nothing.
 */
using UnityEngine;

public class EnvironmentResourceHandle : PrefabResourceHandle
{
	public EnvironmentResourceHandle (string name, InternalResourceCache internalResourceCache) : base (name, internalResourceCache)
	{
	}

	public override void Clean ()
	{
		if (resource == null)
		{
			this.LogError ("Resource is null when cleaning EnvironmentResourceHandle: " + Name);
			return;
		}
	}
}
