// Engine stand-in: loads the project's resources from EngineHost.ResourcesPath (JSON prefabs, text assets; blank placeholders for art).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();
		static readonly string[] textExtensions = { ".txt", ".json", ".xml", ".bytes" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		/// <summary>
		/// A prefab (path.prefab.json) gives its template GameObject, which is not in the scene (Instantiate
		/// puts a clone there); an animator controller (path.controller.json) a RuntimeAnimatorController;
		/// a text file (.txt, .json, .xml, .bytes) a TextAsset; with no file, a type of
		/// art gives a blank placeholder named after the path's last part (an untyped load a Texture2D, art
		/// being all that is loaded untyped), and a GameObject or TextAsset null. Loads are kept per path and type.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string basePath = Path.Combine(EngineHost.ResourcesPath, path);
			bool prefab = systemTypeInstance.IsAssignableFrom(typeof(GameObject)) && File.Exists(basePath + ".prefab.json");
			var key = (path, prefab ? typeof(GameObject) : systemTypeInstance);
			if (loaded.TryGetValue(key, out Object cached) && cached != null) return cached;
			Object result = null;
			string name = Path.GetFileName(path);
			if (prefab)
				result = PrefabLoader.Load(basePath + ".prefab.json", name);
			else if (typeof(RuntimeAnimatorController).IsAssignableFrom(systemTypeInstance) && File.Exists(basePath + ".controller.json"))
				result = RuntimeAnimatorController.Load(basePath + ".controller.json", name);
			else if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) && textExtensions.Any(x => File.Exists(basePath + x)))
			{
				byte[] bytes = File.ReadAllBytes(basePath + textExtensions.First(x => File.Exists(basePath + x)));
				result = new TextAsset(bytes) { name = name };
			}
			else if (systemTypeInstance == typeof(Object))
				result = Placeholder(path, typeof(Object).Assembly.GetType("UnityEngine.Texture2D"));
			else if (systemTypeInstance != typeof(GameObject) && systemTypeInstance != typeof(TextAsset) && !typeof(Component).IsAssignableFrom(systemTypeInstance))
				result = Placeholder(path, systemTypeInstance);
			if (result != null) loaded[key] = result;
			return result;
		}

		/// <summary>A blank object of an art type (texture, material, sound ...), named after the path's last part.</summary>
		internal static Object Placeholder(string path, Type type)
		{
			if (type == null || type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) return null;
			Object o;
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				o = (Object)Activator.CreateInstance(type, true);
			else
			{
				ConstructorInfo size = type.GetConstructor(new[] { typeof(int), typeof(int) });
				ConstructorInfo shader = type.GetConstructor(new[] { typeof(Shader) });
				o = size != null ? (Object)size.Invoke(new object[] { 64, 64 })
					: shader != null ? (Object)shader.Invoke(new object[] { null }) : (Object)RuntimeHelpers.GetUninitializedObject(type);
			}
			o.name = Path.GetFileName(path);
			return o;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (var key in loaded.Where(p => ReferenceEquals(p.Value, assetToUnload)).Select(p => p.Key).ToList()) loaded.Remove(key);
		}

		public static void UnloadUnusedAssets() { }

		/// <summary>Every object of a type: the scene's, the loaded prefabs' and the loaded assets.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			var found = new List<Object>();
			var objects = new List<GameObject>(Scene.Objects);
			foreach (Object o in loaded.Values)
				if (o is GameObject prefab) objects.AddRange(prefab.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject));
				else if (type.IsInstanceOfType(o) && !o.destroyed) found.Add(o);
			foreach (GameObject go in objects.Where(g => !g.destroyed))
			{
				if (type.IsInstanceOfType(go)) found.Add(go);
				found.AddRange(go.components.Where(c => type.IsInstanceOfType(c) && !c.destroyed));
			}
			return Object.Typed(found.Distinct().ToList(), type);
		}

		internal static void ClearCache() { loaded.Clear(); }
	}
}
