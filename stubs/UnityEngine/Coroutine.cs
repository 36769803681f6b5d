// Engine stand-in: a running coroutine; yielding it waits until it ends.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal object waitFor;
		internal int yieldFrame;
		internal float resumeTime;

		internal Coroutine() { }
	}
}
