// Engine stand-in: Unity's GUISettings (text cursor and selection settings of a skin).
namespace UnityEngine
{
	public sealed class GUISettings
	{
		public Color cursorColor { get; set; } = Color.white;
		public Color selectionColor { get; set; } = new Color(0.5f, 0.5f, 1f, 1f);
		public float cursorFlashSpeed { get; set; } = -1f;
		public bool doubleClickSelectsWord { get; set; } = true;
		public bool tripleClickSelectsLine { get; set; } = true;
	}
}
