// Engine stand-in: the synchronization context of the frame loop, as the player has one for its
// main thread. It is current while a frame runs; work posted to it (a plug-in's later answer) runs
// on the frame loop in the next frame, after Update.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace UnityEngine
{
	internal sealed class FrameSynchronizationContext : SynchronizationContext
	{
		public static readonly FrameSynchronizationContext Instance = new FrameSynchronizationContext();

		readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();

		public override void Post(SendOrPostCallback callback, object state)
		{
			posted.Enqueue(() => callback(state));
		}

		/// <summary>Runs the work posted before this call; work it posts waits for the next frame.</summary>
		public void Run()
		{
			for (int count = posted.Count; count > 0 && posted.TryDequeue(out Action work); count--)
			{
				try { work(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}

		public void Clear() { posted.Clear(); }
	}
}
