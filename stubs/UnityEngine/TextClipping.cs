// Engine stand-in: Unity's TextClipping.
namespace UnityEngine
{
	public enum TextClipping
	{
		Overflow = 0, Clip = 1
	}
}
