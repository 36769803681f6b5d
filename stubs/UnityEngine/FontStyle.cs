// Engine stand-in: Unity's FontStyle.
namespace UnityEngine
{
	public enum FontStyle
	{
		Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3
	}
}
