// Engine stand-in: builds a prefab (a template GameObject, not in the scene) from its JSON resource file.
//
// Prefab file: Resources/<path>.prefab.json, loaded by Resources.Load("<path>"). One object:
//   {
//     "name": "ScrimV",                 the GameObject's name (default: the file's name)
//     "active": true,                   activeSelf (default true)
//     "tag": "Untagged", "layer": 0,    optional
//     "components": [
//       { "type": "iGUI.iGUIRoot",      full type name, searched in all loaded assemblies
//         "enabled": true,              optional, for a Behaviour
//         "fields": { "variableName": "root", "positionAndSize": [0, 0, 1, 1] } }
//     ],
//     "children": [ { "name": "...", "components": [...], "children": [...] } ]
//   }
// A Transform is always there and is not listed. Field values, by the field's declared type:
//   number, string, bool               as they are; an enum by its name (or number)
//   [x, y], [x, y, z], [x, y, z, w]    Vector2/3/4, Quaternion; Rect [x, y, width, height];
//                                      Color [r, g, b, a] (or [r, g, b]); any engine value type by
//                                      its constructor taking that many numbers
//   [ ... ]                            an array or List<T> of any of these
//   { "ref": "Child/Grandchild", "type": "iGUI.iGUIButton" }
//                                      a GameObject or component inside this prefab: path from the
//                                      prefab's root ("" is the root); without "type" the field's own
//                                      type decides (GameObject, Transform or a component type)
//   { "asset": "Textures/Logo", "type": "UnityEngine.Texture2D" }
//                                      Resources.Load(path, type) (type defaults to the field's type);
//                                      a blank placeholder of that type when there is no such file
//   { "field": value, ... }            a [Serializable] class or struct (or an engine class such as
//                                      GUIStyle), its fields set by name
//   null                               null
// Fields are found by name on the class and its bases, private ones included. As in the engine,
// stored fields left null come back as "" / empty arrays and lists / new [Serializable] objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal static class PrefabLoader
	{
		const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		public static GameObject Load(string file, string defaultName)
		{
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
			{
				var fieldsToSet = new List<(Component, JsonElement)>();
				GameObject root = Build(doc.RootElement, null, defaultName, fieldsToSet);
				foreach (var (component, fields) in fieldsToSet)
				{
					if (fields.ValueKind == JsonValueKind.Object)
						foreach (JsonProperty p in fields.EnumerateObject())
						{
							FieldInfo f = FindField(component.GetType(), p.Name);
							if (f == null) { Debug.LogWarning("Prefab " + file + ": " + component.GetType().FullName + " has no field " + p.Name); continue; }
							f.SetValue(component, Value(p.Value, f.FieldType, root, file));
						}
					Serialization.FillEmpty(component);
				}
				return root;
			}
		}

		static GameObject Build(JsonElement e, Transform parent, string defaultName, List<(Component, JsonElement)> fieldsToSet)
		{
			var go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : defaultName, true);
			if (parent != null) go.transform.SetParent(parent, false);
			if (e.TryGetProperty("active", out JsonElement active)) go.SetActive(active.GetBoolean());
			if (e.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
			if (e.TryGetProperty("layer", out JsonElement layer)) go.layer = layer.GetInt32();
			if (e.TryGetProperty("components", out JsonElement components))
				foreach (JsonElement c in components.EnumerateArray())
				{
					string typeName = c.GetProperty("type").GetString();
					Type type = FindType(typeName);
					if (type == null) { Debug.LogError("Prefab: no component type " + typeName); continue; }
					var component = type == typeof(Transform) ? go.transform : (Component)Activator.CreateInstance(type, true);
					if (component != go.transform) go.Attach(component);
					if (c.TryGetProperty("enabled", out JsonElement enabled) && component is Behaviour b) b.SetEnabledQuietly(enabled.GetBoolean());
					fieldsToSet.Add((component, c.TryGetProperty("fields", out JsonElement fields) ? fields : default(JsonElement)));
				}
			if (e.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement child in children.EnumerateArray()) Build(child, go.transform, "GameObject", fieldsToSet);
			return go;
		}

		public static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type t)) return t;
			t = typeof(Object).Assembly.GetType("UnityEngine." + name);
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (t != null) break;
				t = a.GetType(name);
			}
			types[name] = t;
			return t;
		}

		static FieldInfo FindField(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Instance | BindingFlags.DeclaredOnly);
				if (f != null) return f;
			}
			return null;
		}

		static object Value(JsonElement e, Type type, GameObject root, string file)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Null:
				case JsonValueKind.Undefined:
					return null;
				case JsonValueKind.String:
					if (type.IsEnum) return Enum.Parse(type, e.GetString());
					if (type == typeof(char)) return e.GetString()[0];
					return e.GetString();
				case JsonValueKind.True:
				case JsonValueKind.False:
					return e.GetBoolean();
				case JsonValueKind.Number:
					if (type.IsEnum) return Enum.ToObject(type, e.GetInt64());
					return Convert.ChangeType(e.GetDouble(), type);
				case JsonValueKind.Array:
					return ArrayValue(e, type, root, file);
			}
			if (e.TryGetProperty("ref", out JsonElement path))
			{
				Transform t = path.GetString() == "" ? root.transform : root.transform.Find(path.GetString());
				if (t == null) { Debug.LogError("Prefab " + file + ": no object at " + path.GetString()); return null; }
				Type wanted = e.TryGetProperty("type", out JsonElement tn) ? FindType(tn.GetString()) : type;
				if (wanted == null) { Debug.LogError("Prefab " + file + ": no type " + tn.GetString()); return null; }
				if (wanted == typeof(GameObject) || wanted == typeof(Object)) return t.gameObject;
				return t.gameObject.GetComponent(wanted);
			}
			if (e.TryGetProperty("asset", out JsonElement asset))
			{
				Type wanted = e.TryGetProperty("type", out JsonElement tn) ? FindType(tn.GetString()) : type;
				return Resources.Load(asset.GetString(), wanted) ?? Resources.Placeholder(asset.GetString(), wanted);
			}
			object o = Serialization.New(type);
			foreach (JsonProperty p in e.EnumerateObject())
			{
				FieldInfo f = FindField(type, p.Name);
				if (f != null) f.SetValue(o, Value(p.Value, f.FieldType, root, file));
				else
				{
					PropertyInfo prop = type.GetProperty(p.Name, Instance);
					if (prop != null && prop.CanWrite) prop.SetValue(o, Value(p.Value, prop.PropertyType, root, file));
					else Debug.LogWarning("Prefab " + file + ": " + type.FullName + " has no field " + p.Name);
				}
			}
			Serialization.FillEmpty(o, 1);
			return o;
		}

		static object ArrayValue(JsonElement e, Type type, GameObject root, string file)
		{
			JsonElement[] items = e.EnumerateArray().ToArray();
			if (type.IsArray)
			{
				Array a = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) a.SetValue(Value(items[i], type.GetElementType(), root, file), i);
				return a;
			}
			if (Serialization.IsList(type))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (JsonElement item in items) list.Add(Value(item, type.GetGenericArguments()[0], root, file));
				return list;
			}
			// an engine value type from its numbers: Vector3(x, y, z), Rect(x, y, width, height), Color(r, g, b, a) ...
			foreach (ConstructorInfo c in type.GetConstructors())
			{
				ParameterInfo[] ps = c.GetParameters();
				if (ps.Length != items.Length || !ps.All(p => p.ParameterType.IsPrimitive)) continue;
				return c.Invoke(ps.Select((p, i) => Convert.ChangeType(items[i].GetDouble(), p.ParameterType)).ToArray());
			}
			throw new FormatException("Prefab " + file + ": cannot make a " + type.FullName + " from " + e);
		}
	}
}
