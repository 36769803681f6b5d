// Engine stand-in: Unity's TransparencySortMode.
namespace UnityEngine
{
	public enum TransparencySortMode
	{
		Default = 0, Perspective = 1, Orthographic = 2
	}
}
