// Engine stand-in: the pending Invoke/InvokeRepeating calls of the frame loop.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	internal static class Invocations
	{
		class Call { public MonoBehaviour owner; public string method; public float due, repeatRate; }
		static readonly List<Call> pending = new List<Call>();

		public static void Add(MonoBehaviour owner, string method, float delay, float repeatRate)
		{
			pending.Add(new Call { owner = owner, method = method, due = Time.time + delay, repeatRate = repeatRate });
		}

		public static void Cancel(MonoBehaviour owner, string method)
		{
			pending.RemoveAll(c => ReferenceEquals(c.owner, owner) && (method == null || c.method == method));
		}

		public static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return pending.Any(c => ReferenceEquals(c.owner, owner) && c.method == method);
		}

		/// <summary>Calls each invocation whose time has come; a repeating one is due again after its rate.</summary>
		public static void Run()
		{
			foreach (Call c in pending.ToList())
			{
				if (!pending.Contains(c) || c.due > Time.time) continue;
				if (c.owner.destroyed) { pending.Remove(c); continue; }
				if (c.repeatRate > 0f) c.due += c.repeatRate; else pending.Remove(c);
				LifeCycle.CallByName(c.owner, c.method, null);
			}
		}

		public static void Clear() { pending.Clear(); }
	}
}
