// Engine stand-in: Unity's TextMesh, keeping its text and look.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; } = string.Empty;
		public int fontSize { get; set; }
		public Color color { get; set; } = Color.white;
		public TextAnchor anchor { get; set; }
	}
}
