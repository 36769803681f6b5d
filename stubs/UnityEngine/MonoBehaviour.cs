// Engine stand-in: the base of the game's scripts (coroutines, Invoke; the life cycle is called by the frame loop).
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledState;
		/// <summary>The GUI.depth this script's OnGUI set last.</summary>
		internal int guiDepth;

		/// <summary>Runs the routine at once up to its first yield; the frame loop resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine, null); }
		/// <summary>Starts the named coroutine method of this script (StopCoroutine(name) stops it).</summary>
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			var routine = LifeCycle.CallByName(this, methodName, value) as IEnumerator;
			return routine == null ? null : Coroutines.Start(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { Coroutines.Stop(this, c => c.methodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, c => ReferenceEquals(c.routine, routine)); }
		public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, c => ReferenceEquals(c, routine)); }
		public void StopAllCoroutines() { Coroutines.Stop(this, c => true); }

		public void Invoke(string methodName, float time) { Invocations.Add(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Invocations.Add(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Invocations.Cancel(this, null); }
		public void CancelInvoke(string methodName) { Invocations.Cancel(this, methodName); }
		public bool IsInvoking(string methodName) { return Invocations.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
