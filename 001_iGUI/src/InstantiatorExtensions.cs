using UnityEngine;

/// @file InstantiatorExtensions.cs
/// @ingroup Framework
/// <summary>
/// Injection and teardown for the engine objects of the program.
/// </summary>
public static class InstantiatorExtensions
{
	/// <summary>
	/// Fills the [Inject] fields of a script the engine made (an element set on a prefab, say).
	/// </summary>
	public static void Inject(this MonoBehaviour behaviour)
	{
		Injector.Instance.Inject(behaviour);
	}

	/// <summary>
	/// Destroys the object whole: for a component, the scene object with all its components and
	/// children.
	/// </summary>
	public static void DestroyAll(this Object target)
	{
		Component component = target as Component;
		Object.Destroy(component != null ? component.gameObject : target);
	}
}
