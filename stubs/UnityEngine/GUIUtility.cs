// Engine stand-in: Unity's GUIUtility (control ids, hot and keyboard control, state objects) and the bookkeeping of one OnGUI pass.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIUtility
	{
		private static bool s_Started;
		private static Event s_Event;
		private static int s_LastId;
		private static string s_NextName;
		private static Dictionary<int, string> s_Names = new Dictionary<int, string>();
		private static Dictionary<int, string> s_LastNames = new Dictionary<int, string>();
		private static readonly Dictionary<KeyValuePair<Type, int>, object> s_States = new Dictionary<KeyValuePair<Type, int>, object>();

		/// <summary>The control that has the mouse (set by a press inside it, cleared on release); 0 for none.</summary>
		public static int hotControl { get; set; }

		/// <summary>The control that gets typed keys; 0 for none.</summary>
		public static int keyboardControl { get; set; }

		/// <summary>
		/// Every GUI call runs this first. An OnGUI pass is the handling of one event: when Event.current is
		/// another object than the last GUI call saw, a new pass begins (ids count from 1 again, GUI state
		/// is reset). A host that reuses one Event object calls BeginPass itself before each event.
		/// </summary>
		internal static void Sync()
		{
			if (s_Started && ReferenceEquals(s_Event, Event.current)) return;
			BeginPass();
		}

		/// <summary>Starts a new OnGUI pass for Event.current.</summary>
		internal static void BeginPass()
		{
			s_Started = true;
			s_Event = Event.current;
			s_LastId = 0;
			s_NextName = null;
			if (s_Names.Count > 0) { s_LastNames = s_Names; s_Names = new Dictionary<int, string>(); }
			GUI.BeginPass();
		}

		/// <summary>For the frame loop, before each script's OnGUI: the GUI state (matrix, colours, groups, skin) is reset as in Unity.</summary>
		internal static void BeginOnGUI()
		{
			Sync();
			GUI.ResetState();
		}

		/// <summary>For the host's reset: no control is hot or focused and no state objects are kept.</summary>
		internal static void Reset()
		{
			hotControl = keyboardControl = 0;
			s_States.Clear();
			s_Names.Clear();
			s_LastNames.Clear();
			s_Started = false;
			s_Event = null;
		}

		public static int GetControlID(FocusType focus) { return GetControlID(0, focus); }
		public static int GetControlID(int hint, FocusType focus, Rect position) { return GetControlID(hint, focus); }

		/// <summary>Ids count up from 1 in each pass, so a control drawn in the same order keeps its id from pass to pass.</summary>
		public static int GetControlID(int hint, FocusType focus)
		{
			Sync();
			int id = ++s_LastId;
			if (s_NextName != null)
			{
				s_Names[id] = s_NextName;
				s_NextName = null;
			}
			return id;
		}

		internal static void SetNextControlName(string name) { Sync(); s_NextName = name; }

		/// <summary>The id of the control of that name in this pass, else in the last one; 0 if none.</summary>
		internal static int IdOfName(string name)
		{
			Sync();
			foreach (KeyValuePair<int, string> pair in s_Names) if (pair.Value == name) return pair.Key;
			foreach (KeyValuePair<int, string> pair in s_LastNames) if (pair.Value == name) return pair.Key;
			return 0;
		}

		internal static string NameOfId(int id)
		{
			Sync();
			string name;
			if (id != 0 && (s_Names.TryGetValue(id, out name) || s_LastNames.TryGetValue(id, out name))) return name;
			return string.Empty;
		}

		/// <summary>One object of the type for each control id, made on first use.</summary>
		public static object GetStateObject(Type t, int controlID)
		{
			KeyValuePair<Type, int> key = new KeyValuePair<Type, int>(t, controlID);
			object state;
			if (!s_States.TryGetValue(key, out state))
			{
				state = Activator.CreateInstance(t);
				s_States[key] = state;
			}
			return state;
		}

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Matrix4x4 matrix = GUI.matrix;
			Vector2 p = pivotPoint + GUI.ClipOffset;
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * matrix;
		}

		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			Matrix4x4 matrix = GUI.matrix;
			Vector2 p = pivotPoint + GUI.ClipOffset;
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.identity, new Vector3(scale.x, scale.y, 1f)) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * matrix;
		}
	}
}
