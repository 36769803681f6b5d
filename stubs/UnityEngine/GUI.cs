// Engine stand-in: Unity's immediate-mode GUI. It draws nothing; its controls answer the events of the current OnGUI pass.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Input contract: the host sets Event.current with mousePosition in screen GUI space (origin top left).
	/// As in Unity, while a GUI.matrix, group, scroll view or window is in force, Event.current.mousePosition
	/// is kept in that local space, and a control answers a mouse event whose position lies inside its
	/// rect and inside every enclosing group's visible area.
	/// </summary>
	public class GUI
	{
		public delegate void WindowFunction(int id);

		private struct Clip
		{
			public Vector2 offset;
			public Rect visible;
		}

		private class WindowState
		{
			public int id;
			public Rect rect;
		}

		private static readonly Rect s_Everywhere = new Rect(-1e9f, -1e9f, 2e9f, 2e9f);
		private static readonly List<Clip> s_Clips = new List<Clip>();
		private static readonly List<WindowState> s_Windows = new List<WindowState>();
		private static GUISkin s_DefaultSkin, s_Skin;
		private static Matrix4x4 s_Matrix = Matrix4x4.identity;
		private static Color s_Color = Color.white, s_BackgroundColor = Color.white, s_ContentColor = Color.white;
		private static bool s_Enabled = true, s_Changed;
		private static int s_Depth;
		private static string s_Tooltip = string.Empty;
		private static string s_FocusedName;
		private static Vector2 s_ScreenMouse;
		private static Vector2 s_DragStart, s_DragRectStart;

		/// <summary>Called by GUIUtility when a new pass begins: takes the event's mouse position as the screen position.</summary>
		internal static void BeginPass()
		{
			s_ScreenMouse = Event.current == null ? Vector2.zero : Event.current.mousePosition;
			ResetState();
		}

		/// <summary>The GUI state goes back to its defaults, as at the start of each script's OnGUI.</summary>
		internal static void ResetState()
		{
			s_Clips.Clear();
			s_Windows.Clear();
			s_Matrix = Matrix4x4.identity;
			s_Color = s_BackgroundColor = s_ContentColor = Color.white;
			s_Enabled = true;
			s_Changed = false;
			s_Skin = null;
			UpdateMouse();
		}

		public static Matrix4x4 matrix { get { GUIUtility.Sync(); return s_Matrix; } set { GUIUtility.Sync(); s_Matrix = value; UpdateMouse(); } }
		public static Color color { get { GUIUtility.Sync(); return s_Color; } set { GUIUtility.Sync(); s_Color = value; } }
		public static Color backgroundColor { get { GUIUtility.Sync(); return s_BackgroundColor; } set { GUIUtility.Sync(); s_BackgroundColor = value; } }
		public static Color contentColor { get { GUIUtility.Sync(); return s_ContentColor; } set { GUIUtility.Sync(); s_ContentColor = value; } }
		public static bool enabled { get { GUIUtility.Sync(); return s_Enabled; } set { GUIUtility.Sync(); s_Enabled = value; } }
		public static bool changed { get { GUIUtility.Sync(); return s_Changed; } set { GUIUtility.Sync(); s_Changed = value; } }
		public static int depth { get { return s_Depth; } set { s_Depth = value; } }
		public static string tooltip { get { return s_Tooltip; } set { s_Tooltip = value ?? string.Empty; } }

		public static GUISkin skin
		{
			get { GUIUtility.Sync(); return s_Skin ?? (s_DefaultSkin ?? (s_DefaultSkin = new GUISkin { name = "GameSkin" })); }
			set { GUIUtility.Sync(); s_Skin = value; }
		}

		// ---- the space of the current group ----

		private static Clip Top { get { return s_Clips.Count == 0 ? new Clip { visible = s_Everywhere } : s_Clips[s_Clips.Count - 1]; } }

		/// <summary>Offset from the current group's space to the top level (before GUI.matrix).</summary>
		internal static Vector2 ClipOffset { get { return Top.offset; } }

		/// <summary>The pass's mouse position before GUI.matrix is applied.</summary>
		private static Vector2 TopLevelMouse { get { return s_Matrix.inverse.MultiplyPoint3x4(s_ScreenMouse); } }

		private static void UpdateMouse()
		{
			if (Event.current != null) Event.current.mousePosition = TopLevelMouse - Top.offset;
		}

		/// <summary>Enters a group: rect is in the current group's space, contentOffset moves what is inside.</summary>
		private static void PushClip(Rect rect, Vector2 contentOffset)
		{
			Clip parent = Top;
			Rect r = new Rect(rect.x + parent.offset.x, rect.y + parent.offset.y, rect.width, rect.height);
			Rect v = Rect.MinMaxRect(Mathf.Max(r.xMin, parent.visible.xMin), Mathf.Max(r.yMin, parent.visible.yMin), Mathf.Min(r.xMax, parent.visible.xMax), Mathf.Min(r.yMax, parent.visible.yMax));
			s_Clips.Add(new Clip { offset = r.position + contentOffset, visible = v });
			UpdateMouse();
		}

		private static void PopClip()
		{
			if (s_Clips.Count == 0) { Debug.LogError("You are popping more GUIClips than you are pushing. Make sure they are balanced."); return; }
			s_Clips.RemoveAt(s_Clips.Count - 1);
			UpdateMouse();
		}

		/// <summary>True when the current event's mouse lies inside the rect and inside every enclosing group.</summary>
		private static bool Hit(Rect rect)
		{
			Event e = Event.current;
			return e != null && rect.Contains(e.mousePosition) && Top.visible.Contains(TopLevelMouse);
		}

		/// <summary>Event.current when controls may answer it (the GUI is enabled), else null.</summary>
		private static Event InputEvent()
		{
			GUIUtility.Sync();
			return s_Enabled ? Event.current : null;
		}

		// ---- drawing only ----

		public static void Label(Rect position, string text) { GUIUtility.Sync(); }
		public static void Label(Rect position, string text, GUIStyle style) { GUIUtility.Sync(); }
		public static void Label(Rect position, GUIContent content) { GUIUtility.Sync(); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { GUIUtility.Sync(); }
		public static void Label(Rect position, Texture image) { GUIUtility.Sync(); }
		public static void Label(Rect position, Texture image, GUIStyle style) { GUIUtility.Sync(); }

		public static void Box(Rect position, string text) { GUIUtility.Sync(); }
		public static void Box(Rect position, string text, GUIStyle style) { GUIUtility.Sync(); }
		public static void Box(Rect position, GUIContent content) { GUIUtility.Sync(); }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { GUIUtility.Sync(); }
		public static void Box(Rect position, Texture image) { GUIUtility.Sync(); }
		public static void Box(Rect position, Texture image, GUIStyle style) { GUIUtility.Sync(); }

		public static void DrawTexture(Rect position, Texture image) { GUIUtility.Sync(); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { GUIUtility.Sync(); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { GUIUtility.Sync(); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { GUIUtility.Sync(); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { GUIUtility.Sync(); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { GUIUtility.Sync(); }

		// ---- buttons ----

		public static bool Button(Rect position, string text) { return DoButton(position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return DoButton(position); }
		public static bool Button(Rect position, GUIContent content) { return DoButton(position); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return DoButton(position); }
		public static bool Button(Rect position, Texture image) { return DoButton(position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return DoButton(position); }

		/// <summary>
		/// A press inside makes the button hot and is used. The hot button's release lets it go and is used,
		/// and clicks it when inside; a release over a button that is not hot does nothing.
		/// </summary>
		private static bool DoButton(Rect position)
		{
			int id = GUIUtility.GetControlID(FocusType.Native);
			Event e = InputEvent();
			if (e == null) return false;
			switch (e.type)
			{
				case EventType.MouseDown:
					if (Hit(position)) { GUIUtility.hotControl = id; e.Use(); }
					break;
				case EventType.MouseDrag:
					if (GUIUtility.hotControl == id) e.Use();
					break;
				case EventType.MouseUp:
					if (GUIUtility.hotControl != id) break;
					GUIUtility.hotControl = 0;
					e.Use();
					if (Hit(position)) { s_Changed = true; return true; }
					break;
			}
			return false;
		}

		// ---- text ----

		public static string TextField(Rect position, string text) { return DoText(position, text, -1, false); }
		public static string TextField(Rect position, string text, int maxLength) { return DoText(position, text, maxLength, false); }
		public static string TextField(Rect position, string text, GUIStyle style) { return DoText(position, text, -1, false); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return DoText(position, text, maxLength, false); }
		public static string TextArea(Rect position, string text) { return DoText(position, text, -1, true); }
		public static string TextArea(Rect position, string text, int maxLength) { return DoText(position, text, maxLength, true); }
		public static string TextArea(Rect position, string text, GUIStyle style) { return DoText(position, text, -1, true); }
		public static string TextArea(Rect position, string text, int maxLength, GUIStyle style) { return DoText(position, text, maxLength, true); }
		public static string PasswordField(Rect position, string password, char maskChar) { return DoText(position, password, -1, false); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength) { return DoText(position, password, maxLength, false); }
		public static string PasswordField(Rect position, string password, char maskChar, GUIStyle style) { return DoText(position, password, -1, false); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style) { return DoText(position, password, maxLength, false); }

		/// <summary>
		/// A press inside gives the field keyboard focus; while it has focus, each KeyDown with a character
		/// types it (Backspace and Delete remove a character, Return makes a new line in a text area only)
		/// and is used. Returns the new text.
		/// </summary>
		private static string DoText(Rect position, string text, int maxLength, bool multiline)
		{
			int id = GUIUtility.GetControlID(FocusType.Keyboard);
			text = text ?? string.Empty;
			TextEditor editor = (TextEditor)GUIUtility.GetStateObject(typeof(TextEditor), id);
			if (editor.text != text) { editor.text = text; editor.MoveTextEnd(); }
			Event e = InputEvent();
			if (e == null) return text;
			switch (e.type)
			{
				case EventType.MouseDown:
					if (Hit(position))
					{
						GUIUtility.hotControl = id;
						if (GUIUtility.keyboardControl != id) { GUIUtility.keyboardControl = id; editor.MoveTextEnd(); }
						e.Use();
					}
					break;
				case EventType.MouseDrag:
					if (GUIUtility.hotControl == id) e.Use();
					break;
				case EventType.MouseUp:
					if (GUIUtility.hotControl == id) { GUIUtility.hotControl = 0; e.Use(); }
					break;
				case EventType.KeyDown:
					if (GUIUtility.keyboardControl != id) break;
					char c = e.character;
					if (c == '\b' || e.keyCode == KeyCode.Backspace) editor.Backspace();
					else if (e.keyCode == KeyCode.Delete) editor.Delete();
					else if (c == '\n' || c == '\r' || e.keyCode == KeyCode.Return) { if (!multiline) break; editor.ReplaceSelection("\n"); }
					else if (c >= ' ' && c != '\u007f') editor.ReplaceSelection(c.ToString());
					else break;
					if (maxLength >= 0 && editor.text.Length > maxLength) { editor.text = editor.text.Substring(0, maxLength); editor.MoveTextEnd(); }
					e.Use();
					break;
			}
			if (editor.text != text) s_Changed = true;
			return editor.text;
		}

		public static void SetNextControlName(string name) { GUIUtility.SetNextControlName(name); }

		/// <summary>
		/// Gives keyboard focus to the control of that name; a name no control has takes focus from every
		/// control and stays the focused name (iGUI's fields drop focus by moving it to "__root__").
		/// </summary>
		public static void FocusControl(string name) { GUIUtility.keyboardControl = GUIUtility.IdOfName(name); s_FocusedName = GUIUtility.keyboardControl == 0 ? name : null; }

		/// <summary>The name of the control with keyboard focus, else the name focus last moved to, or the empty string.</summary>
		public static string GetNameOfFocusedControl() { return GUIUtility.keyboardControl == 0 && s_FocusedName != null ? s_FocusedName : GUIUtility.NameOfId(GUIUtility.keyboardControl); }

		// ---- sliders ----

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return DoSlider(position, value, leftValue, rightValue, true); }
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb) { return DoSlider(position, value, leftValue, rightValue, true); }
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return DoSlider(position, value, topValue, bottomValue, false); }
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb) { return DoSlider(position, value, topValue, bottomValue, false); }

		/// <summary>A press inside moves the value to the pressed place and makes the slider hot; dragging moves it on.</summary>
		private static float DoSlider(Rect position, float value, float start, float end, bool horizontal)
		{
			int id = GUIUtility.GetControlID(FocusType.Native);
			Event e = InputEvent();
			if (e == null) return value;
			switch (e.type)
			{
				case EventType.MouseDown:
					if (!Hit(position)) break;
					GUIUtility.hotControl = id;
					value = SliderValue(position, start, end, horizontal, e.mousePosition);
					s_Changed = true;
					e.Use();
					break;
				case EventType.MouseDrag:
					if (GUIUtility.hotControl != id) break;
					value = SliderValue(position, start, end, horizontal, e.mousePosition);
					s_Changed = true;
					e.Use();
					break;
				case EventType.MouseUp:
					if (GUIUtility.hotControl == id) { GUIUtility.hotControl = 0; e.Use(); }
					break;
			}
			return value;
		}

		private static float SliderValue(Rect position, float start, float end, bool horizontal, Vector2 mouse)
		{
			float t = horizontal ? (mouse.x - position.x) / position.width : (mouse.y - position.y) / position.height;
			return start + (end - start) * Mathf.Clamp01(t);
		}

		// ---- groups and scroll views ----

		public static void BeginGroup(Rect position) { GUIUtility.Sync(); PushClip(position, Vector2.zero); }
		public static void EndGroup() { GUIUtility.Sync(); PopClip(); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return BeginScrollView(position, scrollPosition, viewRect, false, false); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			return BeginScrollView(position, scrollPosition, viewRect, alwaysShowHorizontal, alwaysShowVertical, skin.horizontalScrollbar, skin.verticalScrollbar);
		}

		/// <summary>
		/// The view shows viewRect through position, less the scrollbars it needs (a scrollbar is needed when
		/// the view is larger than the area). The scroll position is kept within range (0 on an axis without
		/// a scrollbar) and returned.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
		{
			GUIUtility.Sync();
			Rect clip = position;
			bool needH = alwaysShowHorizontal || viewRect.width > clip.width;
			bool needV = alwaysShowVertical || viewRect.height > clip.height;
			if (needH && horizontalScrollbar != null) clip.height -= horizontalScrollbar.fixedHeight + horizontalScrollbar.margin.top;
			if (needV && verticalScrollbar != null) clip.width -= verticalScrollbar.fixedWidth + verticalScrollbar.margin.left;
			scrollPosition.x = needH ? Mathf.Clamp(scrollPosition.x, 0f, Mathf.Max(viewRect.width - clip.width, 0f)) : 0f;
			scrollPosition.y = needV ? Mathf.Clamp(scrollPosition.y, 0f, Mathf.Max(viewRect.height - clip.height, 0f)) : 0f;
			PushClip(clip, -scrollPosition - viewRect.position);
			return scrollPosition;
		}

		public static void EndScrollView() { EndScrollView(true); }
		public static void EndScrollView(bool handleScrollWheel) { GUIUtility.Sync(); PopClip(); }

		// ---- windows (not layered: the window function runs at once, inside the window's rect) ----

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return DoWindow(id, clientRect, func); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return DoWindow(id, clientRect, func); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content) { return DoWindow(id, clientRect, func); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content, GUIStyle style) { return DoWindow(id, clientRect, func); }

		/// <summary>Runs the window function in the window's space and returns the rect, moved if DragWindow dragged it.</summary>
		private static Rect DoWindow(int id, Rect clientRect, WindowFunction func)
		{
			GUIUtility.Sync();
			WindowState window = new WindowState { id = id, rect = clientRect };
			s_Windows.Add(window);
			int depth = s_Clips.Count;
			PushClip(clientRect, Vector2.zero);
			try
			{
				if (func != null) func(id);
			}
			finally
			{
				while (s_Clips.Count > depth) PopClip();
				s_Windows.Remove(window);
			}
			return window.rect;
		}

		public static void DragWindow() { DragWindow(new Rect(0f, 0f, 10000f, 10000f)); }

		/// <summary>A press inside position (in the window's space) starts dragging the window; each drag moves it.</summary>
		public static void DragWindow(Rect position)
		{
			if (s_Windows.Count == 0) { Debug.LogError("Dragwindow can only be called within a window callback"); return; }
			WindowState window = s_Windows[s_Windows.Count - 1];
			int id = GUIUtility.GetControlID(FocusType.Passive);
			Event e = InputEvent();
			if (e == null) return;
			switch (e.type)
			{
				case EventType.MouseDown:
					if (!Hit(position)) break;
					GUIUtility.hotControl = id;
					s_DragStart = TopLevelMouse;
					s_DragRectStart = window.rect.position;
					e.Use();
					break;
				case EventType.MouseDrag:
					if (GUIUtility.hotControl != id) break;
					window.rect.position = s_DragRectStart + (TopLevelMouse - s_DragStart);
					e.Use();
					break;
				case EventType.MouseUp:
					if (GUIUtility.hotControl == id) { GUIUtility.hotControl = 0; e.Use(); }
					break;
			}
		}

		public static void BringWindowToFront(int windowID) { }
		public static void BringWindowToBack(int windowID) { }
		public static void FocusWindow(int windowID) { }
		public static void UnfocusWindow() { }
	}
}
