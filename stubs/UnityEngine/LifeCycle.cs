// Engine stand-in: finds a script's message methods (Awake, Start, Update, ...) by name and calls them as the player does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class LifeCycle
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>The script's method of that name taking <paramref name="argCount"/> arguments (0 or 1), private ones and those of base scripts included.</summary>
		public static MethodInfo Find(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			if (cache.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Declared))
					if (m.Name == name && m.GetParameters().Length == argCount && !m.ContainsGenericParameters) { found = m; break; }
			cache[key] = found;
			return found;
		}

		public static bool Has(MonoBehaviour b, string name) { return Find(b.GetType(), name, 0) != null; }

		static object Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
			return null;
		}

		/// <summary>Calls a message method with no arguments if the script has one; an exception is logged, as the player does.</summary>
		public static object Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Find(b.GetType(), name, 0);
			return m == null ? null : Invoke(b, m, null);
		}

		public static void Call(MonoBehaviour b, string name, bool arg)
		{
			MethodInfo m = Find(b.GetType(), name, 1);
			if (m != null) Invoke(b, m, new object[] { arg });
		}

		/// <summary>Calls the named method with the value as its one argument, or with none.</summary>
		public static bool SendMessage(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Find(b.GetType(), name, 1);
			if (m != null) { Invoke(b, m, new[] { value }); return true; }
			m = Find(b.GetType(), name, 0);
			if (m != null) { Invoke(b, m, null); return true; }
			return false;
		}

		public static object CallByName(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = value != null ? Find(b.GetType(), name, 1) ?? Find(b.GetType(), name, 0) : Find(b.GetType(), name, 0) ?? Find(b.GetType(), name, 1);
			if (m == null) { Debug.LogError("Trying to call method " + b.GetType().Name + "." + name + " which does not exist."); return null; }
			return Invoke(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
		}

		/// <summary>Brings the script in line with its object's state: Awake on first activation, then OnEnable/OnDisable as it becomes active and enabled or not.</summary>
		public static void Refresh(MonoBehaviour b)
		{
			if (b.destroyed || b.gameObject == null || b.gameObject.isTemplate) return;
			bool active = b.gameObject.activeInHierarchy;
			if (active && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
				if (b.destroyed) return;
				active = b.gameObject.activeInHierarchy;
			}
			bool on = active && b.enabled;
			if (on && !b.enabledState) { b.enabledState = true; Call(b, "OnEnable"); }
			else if (!on && b.enabledState) { b.enabledState = false; Call(b, "OnDisable"); }
			if (!active) Coroutines.Stop(b, c => true);
		}

		/// <summary>OnDisable and OnDestroy of a script that is going away.</summary>
		public static void Teardown(MonoBehaviour b)
		{
			if (b.enabledState) { b.enabledState = false; Call(b, "OnDisable"); }
			if (b.awoken) Call(b, "OnDestroy");
			Coroutines.Stop(b, c => true);
			Invocations.Cancel(b, null);
		}
	}
}
