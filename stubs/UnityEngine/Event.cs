// Engine stand-in: the GUI event of the current OnGUI pass, fed by the host (GUI space: origin top left, y down).
using System;

namespace UnityEngine
{
	public enum EventType
	{
		MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Ignore = 11, Used = 12,
		[Obsolete("Use MouseDown instead.")] mouseDown = 0,
		[Obsolete("Use KeyUp instead.")] keyUp = 5
	}

	[Flags]
	public enum EventModifiers
	{
		None = 0, Shift = 1, Control = 2, Alt = 4, Command = 8, Numeric = 16, CapsLock = 32, FunctionKey = 64
	}

	public sealed class Event
	{
		/// <summary>The event being handled in this OnGUI pass; null outside the GUI passes.</summary>
		public static Event current { get; set; }

		public EventType type { get; set; }
		public Vector2 mousePosition { get; set; }
		public Vector2 delta { get; set; }
		public int button { get; set; }
		public int clickCount { get; set; }
		public char character { get; set; }
		public KeyCode keyCode { get; set; }
		public EventModifiers modifiers { get; set; }

		public Event() { }
		public Event(Event other)
		{
			type = other.type; mousePosition = other.mousePosition; delta = other.delta; button = other.button;
			clickCount = other.clickCount; character = other.character; keyCode = other.keyCode; modifiers = other.modifiers;
		}

		public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
		public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; } }

		/// <summary>The event's type as a control sees it.</summary>
		public EventType GetTypeForControl(int controlID) { return type; }

		/// <summary>Marks the event handled: later controls see it as Used.</summary>
		public void Use() { type = EventType.Used; }
	}
}
