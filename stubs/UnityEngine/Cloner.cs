// Engine stand-in: Object.Instantiate, cloning a hierarchy with its components' stored fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>
		/// A GameObject (or a component's GameObject) is cloned with its children into the scene: each
		/// component is constructed (so field initialisers run), then given the original's stored
		/// fields, references into the cloned hierarchy pointing at their clones; then the active
		/// scripts get Awake and OnEnable. Any other object (an asset) is copied as it is.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject root = original as GameObject ?? (original as Component)?.gameObject;
			if (root == null)
			{
				var copy = (Object)memberwiseClone.Invoke(original, null);
				copy.NewIdentity();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject cloneRoot = CloneTree(root, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component c && !(c is Transform)) Serialization.CopyFields(c, pair.Value, map);
			cloneRoot.name = root.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is GameObject g) { g.isTemplate = false; Scene.Add(g); }
			Scene.UpdateActive(cloneRoot);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name, true) { tag = source.tag, layer = source.layer };
			g.SetActive(source.activeSelf);
			map[source] = g;
			map[source.transform] = g.transform;
			if (parent != null) g.transform.SetParent(parent, false);
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(copy);
				if (c is Behaviour b) ((Behaviour)copy).SetEnabledQuietly(b.enabled);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToList()) CloneTree(child.gameObject, g.transform, map);
			return g;
		}
	}
}
