// Engine stand-in: the live scene (its GameObjects), activation and destruction.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	internal static class Scene
	{
		/// <summary>The scene's GameObjects, in the order they were made.</summary>
		public static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<(Object obj, float due)> pendingDestroys = new List<(Object, float)>();

		public static void Add(GameObject go) { Objects.Add(go); }

		/// <summary>The scene's scripts, in the order of their objects.</summary>
		public static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in Objects) foreach (Component c in go.components) if (c is MonoBehaviour b && !b.destroyed) list.Add(b);
			return list;
		}

		static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Subtree(child.gameObject)) yield return g;
		}

		/// <summary>After an object was activated, deactivated or moved: Awake/OnEnable/OnDisable for the scripts below it whose state changed.</summary>
		public static void UpdateActive(GameObject go)
		{
			if (go.isTemplate || go.destroyed) return;
			foreach (GameObject g in Subtree(go).ToList())
				foreach (Component c in g.components.ToList())
					if (c is MonoBehaviour b) LifeCycle.Refresh(b);
					else if (c is Animator a && !g.activeInHierarchy) a.Reset();
		}

		public static void DestroyLater(Object obj, float due)
		{
			if (!obj.destroyed) pendingDestroys.Add((obj, due));
		}

		/// <summary>The Destroy calls that are due, at the end of the frame.</summary>
		public static void RunPendingDestroys()
		{
			foreach (var p in pendingDestroys.ToList())
			{
				if (p.due > Time.time) continue;
				pendingDestroys.Remove(p);
				DestroyNow(p.obj);
			}
		}

		public static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go) DestroyObject(go);
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
			else if (obj is Component c) DestroyComponent(c);
			else obj.destroyed = true;
		}

		static void DestroyObject(GameObject go)
		{
			List<GameObject> all = Subtree(go).ToList();
			if (!go.isTemplate)
				foreach (GameObject g in all)
					foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) LifeCycle.Teardown(b);
			Transform parent = go.transform.parent;
			if (parent != null) parent.children.Remove(go.transform);
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				Objects.Remove(g);
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour b && !c.gameObject.isTemplate) LifeCycle.Teardown(b);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		static Action pendingLevel;

		public static void LoadLevelAtEndOfFrame(Action build) { pendingLevel = build; }

		/// <summary>A level load asked for in this frame: the scene's objects go (but those kept by DontDestroyOnLoad), then the level is built.</summary>
		public static void RunPendingLevelLoad()
		{
			Action build = pendingLevel;
			if (build == null) return;
			pendingLevel = null;
			foreach (GameObject go in Objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) DestroyNow(go);
			build();
		}

		/// <summary>Destroys every scene object, as unloading the scene does.</summary>
		public static void Clear()
		{
			foreach (GameObject go in Objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
			Objects.Clear();
			pendingDestroys.Clear();
			pendingLevel = null;
		}
	}
}
