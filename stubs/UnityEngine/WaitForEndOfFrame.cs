// Engine stand-in: a coroutine yields this to resume after the frame's GUI passes.
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
