// Engine stand-in: Unity's Space (the frame a transform change is given in).
namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}
}
