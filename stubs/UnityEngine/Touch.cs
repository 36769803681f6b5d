// Engine stand-in: one finger on a touch screen (the editor's player has none; the mouse drives the GUI).
namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase
	{
		Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4
	}
}
