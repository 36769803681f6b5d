// Engine stand-in: mouse and keyboard state, fed by the host between frames and applied at the start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static readonly List<Action> queued = new List<Action>();
		static readonly List<Event> queuedEvents = new List<Event>();
		static Vector2 guiMouse, queuedMouse;
		static bool queuedHeld;

		/// <summary>The mouse in screen pixels: origin bottom left, y up.</summary>
		public static Vector3 mousePosition { get; private set; }
		public static string inputString { get; private set; } = "";
		/// <summary>The editor's player has no touch screen: the mouse drives the GUI.</summary>
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Unknown; } }

		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		/// <summary>
		/// Every axis reads 0 here, even a name that is not set up, where Unity returns the axis
		/// value and throws for an unknown axis.
		/// </summary>
		public static float GetAxis(string axisName) { return 0f; }

		// --- fed by EngineHost ---

		internal static Vector2 GuiMousePosition { get { return guiMouse; } }

		static void Queue(Action change, Event e)
		{
			if (e != null && e.isMouse) queuedMouse = e.mousePosition;
			queued.Add(change);
			if (e != null) queuedEvents.Add(e);
		}

		static void MoveTo(float x, float y)
		{
			guiMouse = new Vector2(x, y);
			mousePosition = new Vector3(x, Screen.height - y, 0f);
		}

		internal static void MouseDown(float x, float y, int button)
		{
			if (button == 0) queuedHeld = true;
			Queue(() => { MoveTo(x, y); held[button] = true; down[button] = true; }, new Event { type = EventType.MouseDown, mousePosition = new Vector2(x, y), button = button, clickCount = 1 });
		}

		internal static void MouseUp(float x, float y, int button)
		{
			if (button == 0) queuedHeld = false;
			Queue(() => { MoveTo(x, y); held[button] = false; up[button] = true; }, new Event { type = EventType.MouseUp, mousePosition = new Vector2(x, y), button = button, clickCount = 1 });
		}

		internal static void MoveMouse(float x, float y)
		{
			Event drag = queuedHeld ? new Event { type = EventType.MouseDrag, mousePosition = new Vector2(x, y), delta = new Vector2(x - queuedMouse.x, y - queuedMouse.y) } : null;
			queuedMouse = new Vector2(x, y);
			Queue(() => MoveTo(x, y), drag);
		}

		internal static void Key(KeyCode key, char character, bool press, bool release)
		{
			if (press) Queue(() => { keysHeld.Add(key); keysDown.Add(key); if (character != '\0') inputString += character; }, new Event { type = EventType.KeyDown, keyCode = key, character = character, mousePosition = guiMouse });
			if (release) Queue(() => { keysHeld.Remove(key); keysUp.Add(key); }, new Event { type = EventType.KeyUp, keyCode = key, mousePosition = guiMouse });
		}

		/// <summary>At the start of a frame: the last frame's presses end, the queued input applies, and its GUI events are handed over.</summary>
		internal static List<Event> BeginFrame()
		{
			Array.Clear(down, 0, 3);
			Array.Clear(up, 0, 3);
			keysDown.Clear();
			keysUp.Clear();
			inputString = "";
			foreach (Action change in queued) change();
			queued.Clear();
			var events = new List<Event>(queuedEvents);
			queuedEvents.Clear();
			return events;
		}

		internal static void Reset()
		{
			queued.Clear();
			queuedEvents.Clear();
			BeginFrame();
			Array.Clear(held, 0, 3);
			keysHeld.Clear();
			queuedHeld = false;
			queuedMouse = new Vector2(0f, 0f);
			MoveTo(0f, 0f);
		}
	}
}
