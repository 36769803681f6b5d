using UnityEngine;

/// <summary>
/// Makes the instances of the interface's smart objects ("ui" resources) as the prefab factory does,
/// and holds each new one under an inactive holder beside the resource cache: its user puts it, or
/// a copy of it, into a view, where its elements have their root and run.
/// </summary>
public class UIResourceFactory : PrefabResourceFactory
{
	private GameObject _holder;

	public override void Clone(ResourceHandle source, ResourceHandle dest)
	{
		base.Clone(source, dest);
		Hold(dest);
	}

	public override void _loadCompleteCallback(ResourceLoader resourceLoader)
	{
		Hold(resourceLoader.Handle);
		base._loadCompleteCallback(resourceLoader);
	}

	private void Hold(ResourceHandle handle)
	{
		GameObject instance = handle.Get() as GameObject;
		if (instance == null)
		{
			return;
		}
		if (_holder == null)
		{
			_holder = new GameObject("UIResources");
			_holder.SetActive(false);
			_holder.transform.parent = ResourceCache.Instance.transform;
		}
		instance.transform.parent = _holder.transform;
	}
}
