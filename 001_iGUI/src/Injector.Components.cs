using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// @file Injector.Components.cs
/// @ingroup Framework
/// <summary>
/// The rest of Injector: components are made on scene objects. A singleton component without an
/// object name is the one the scene holds, if it holds one.
/// </summary>
public partial class Injector
{
	partial void MakeComponent(Type type, string objectName, bool findObject, ref object component)
	{
		if (findObject && objectName == null)
		{
			Object inScene = Object.FindObjectOfType(type);
			if (inScene != null)
			{
				component = inScene;
				return;
			}
		}
		GameObject gameObject = findObject && objectName != null ? GameObject.Find(objectName) : null;
		if (gameObject == null)
		{
			gameObject = new GameObject(objectName ?? type.Name);
		}
		Component found = gameObject.GetComponent(type);
		component = found != null ? found : gameObject.AddComponent(type);
	}
}
