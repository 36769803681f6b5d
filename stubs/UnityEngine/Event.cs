// Engine stand-in: the GUI event of the current OnGUI pass, fed by the host.
namespace UnityEngine
{
	public enum EventType
	{
		MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Used = 12, Ignore = 11
	}

	public class Event
	{
		public static Event current { get; set; }
		public EventType type;
		public Vector2 mousePosition;
		public char character;
		public int button;
		public void Use() { type = EventType.Used; }
	}
}
