using System;
using UnityEngine;

/// @file Injector.2.cs
/// @ingroup Framework
/// <summary>
/// The rest of Injector: components are made on scene objects.
/// </summary>
public partial class Injector
{
	partial void MakeComponent(Type type, string objectName, bool findObject, ref object component)
	{
		GameObject gameObject = findObject && objectName != null ? GameObject.Find(objectName) : null;
		if (gameObject == null)
		{
			gameObject = new GameObject(objectName ?? type.Name);
		}
		Component found = gameObject.GetComponent(type);
		component = found != null ? found : gameObject.AddComponent(type);
	}
}
