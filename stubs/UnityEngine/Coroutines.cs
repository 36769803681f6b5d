// Engine stand-in: the coroutine scheduler of the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	internal static class Coroutines
	{
		static readonly List<Coroutine> running = new List<Coroutine>();

		public static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (owner.gameObject == null || owner.gameObject.isTemplate || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			running.Add(co);
			Step(co);
			return co;
		}

		/// <summary>Runs the routine to its next yield and notes what it waits for.</summary>
		static void Step(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more || co.done) { End(co); return; }
			object y = co.routine.Current;
			co.yieldFrame = Time.frameCount;
			co.waitFor = y;
			if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
			else if (y is IEnumerator nested) co.waitFor = Start(co.owner, nested, null);
		}

		/// <summary>Ends a coroutine; one that waited for it goes on at once, as in the engine.</summary>
		static void End(Coroutine co)
		{
			co.done = true;
			running.Remove(co);
			foreach (Coroutine waiting in running.Where(c => ReferenceEquals(c.waitFor, co)).ToList())
				if (!waiting.done && !waiting.owner.destroyed) Step(waiting);
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.waitFor;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || Time.frameCount <= co.yieldFrame) return false;
			if (w is WaitForSeconds) return Time.time >= co.resumeTime;
			if (w is Coroutine c) return c.done;
			if (w is WWW www) return www.isDone;
			return true;
		}

		/// <summary>Resumes the coroutines whose wait is over: after Update, or at the end of the frame for WaitForEndOfFrame.</summary>
		public static void Resume(bool endOfFrame)
		{
			foreach (Coroutine co in running.ToList())
			{
				if (co.done) continue;
				if (co.owner.destroyed) { End(co); continue; }
				if (Ready(co, endOfFrame)) Step(co);
			}
		}

		public static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in running.Where(c => ReferenceEquals(c.owner, owner) && which(c)).ToList()) End(co);
		}

		public static void Clear() { running.Clear(); }
	}
}
