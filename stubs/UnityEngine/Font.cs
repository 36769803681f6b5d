// Engine stand-in: Unity's Font, a named holder (no glyphs are drawn).
namespace UnityEngine
{
	public class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }

		public int fontSize { get; set; }
	}
}
