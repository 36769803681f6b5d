// Engine stand-in: which fields the engine serializes, and the copy Instantiate makes of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Serialization
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const int MaxDepth = 7;
		static readonly Assembly engine = typeof(Object).Assembly;
		static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(GameObject) };
		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();
		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		public static bool IsEngineType(Type t) { return t.Assembly == engine; }

		/// <summary>
		/// The stored fields: for a script or a [Serializable] class, the public ones and those marked
		/// [SerializeField], not static, readonly or [NonSerialized], of a kind the engine stores; for
		/// the engine's own components and classes, all their fields.
		/// </summary>
		public static List<FieldInfo> Fields(Type type)
		{
			if (fieldCache.TryGetValue(type, out List<FieldInfo> list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && Array.IndexOf(engineBases, t) < 0; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (f.IsStatic || f.IsLiteral) continue;
					if (IsEngineType(t)) { list.Add(f); continue; }
					if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
					if (IsSerializable(f.FieldType)) list.Add(f);
				}
			fieldCache[type] = list;
			return list;
		}

		public static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsElement(t.GetElementType());
			if (IsList(t)) return IsElement(t.GetGenericArguments()[0]);
			if (IsEngineType(t)) return true;
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || t.Assembly == typeof(object).Assembly) return false;
			return (t.Namespace == null || !t.Namespace.StartsWith("System")) && t.IsDefined(typeof(SerializableAttribute), false);
		}

		static bool IsElement(Type t) { return !t.IsArray && !IsList(t) && IsSerializable(t); }
		public static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		public static object New(Type t)
		{
			if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		/// <summary>What a stored field holds after loading when it was null: "" for a string, an empty array or list, a new [Serializable] object.</summary>
		public static object Empty(Type declared, int depth)
		{
			if (declared == typeof(string)) return "";
			if (declared.IsArray) return Array.CreateInstance(declared.GetElementType(), 0);
			if (IsList(declared)) return Activator.CreateInstance(declared);
			if (declared.IsValueType || typeof(Object).IsAssignableFrom(declared) || depth >= MaxDepth || !IsSerializable(declared)) return null;
			if (IsEngineType(declared)) return declared.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(declared) : null;
			object o = New(declared);
			FillEmpty(o, depth + 1);
			return o;
		}

		/// <summary>Gives the stored fields of a script (or [Serializable] object) that are null their loaded value.</summary>
		public static void FillEmpty(object target, int depth = 0)
		{
			if (IsEngineType(target.GetType())) return;
			foreach (FieldInfo f in Fields(target.GetType()))
				if (f.GetValue(target) == null) f.SetValue(target, Empty(f.FieldType, depth));
		}

		/// <summary>Copies the stored fields from one object to another; references found in <paramref name="map"/> point to their copies.</summary>
		public static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
		{
			bool script = !IsEngineType(from.GetType());
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				object v = Copy(f.GetValue(from), map, depth);
				f.SetValue(to, v == null && script ? Empty(f.FieldType, depth) : v);
			}
		}

		static object Copy(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || depth >= MaxDepth) return v;
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Copy(a.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (IsList(t))
			{
				var copy = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v) copy.Add(Copy(item, map, depth + 1));
				return copy;
			}
			if (IsEngineType(t))
			{
				if (t.IsValueType) return v;
				object clone = memberwiseClone.Invoke(v, null);
				for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
					foreach (FieldInfo f in bt.GetFields(Declared))
						if (!f.IsStatic && !f.FieldType.IsValueType && !(f.GetValue(clone) is string) && !(f.GetValue(clone) is Delegate)) f.SetValue(clone, Copy(f.GetValue(clone), map, depth + 1));
				return clone;
			}
			if (v is IDictionary d && !t.IsArray)
			{
				var copy = (IDictionary)Activator.CreateInstance(t);
				foreach (DictionaryEntry e in d) copy[e.Key] = Copy(e.Value, map, depth + 1);
				return copy;
			}
			if (!IsSerializable(t)) return v;
			object n = New(t);
			CopyFields(v, n, map, depth + 1);
			return n;
		}
	}
}
