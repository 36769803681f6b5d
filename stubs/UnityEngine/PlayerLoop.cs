// Engine stand-in: one frame of the player, in the engine's order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
	internal static class PlayerLoop
	{
		/// <summary>
		/// Start for scripts that have not started; Update; Invoke calls and coroutines due; the animators; LateUpdate;
		/// then OnGUI for each queued input event (each after a Layout pass), one Layout and one Repaint pass;
		/// then WaitForEndOfFrame coroutines and the Destroy calls that are due. The frame loop's
		/// synchronization context is current meanwhile, and what was posted to it runs after Update.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			SynchronizationContext previous = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(FrameSynchronizationContext.Instance);
			try { RunFrameSteps(deltaTime); }
			finally { SynchronizationContext.SetSynchronizationContext(previous); }
		}

		static void RunFrameSteps(float deltaTime)
		{
			Time.Advance(deltaTime);
			List<Event> events = Input.BeginFrame();
			RunStarts();
			Message("Update");
			FrameSynchronizationContext.Instance.Run();
			Invocations.Run();
			Coroutines.Resume(false);
			Animator.UpdateAll(Time.deltaTime);
			Message("LateUpdate");
			foreach (Event e in events)
			{
				Gui(new Event { type = EventType.Layout, mousePosition = e.mousePosition }, true);
				Gui(e, true);
			}
			Gui(new Event { type = EventType.Layout, mousePosition = Input.GuiMousePosition }, false);
			Gui(new Event { type = EventType.Repaint, mousePosition = Input.GuiMousePosition }, false);
			Event.current = null;
			Coroutines.Resume(true);
			Scene.RunPendingDestroys();
			Scene.RunPendingLevelLoad();
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour b in Scene.Behaviours())
				{
					if (b.started || !b.enabledState || b.destroyed) continue;
					b.started = any = true;
					if (LifeCycle.Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
				}
				if (!any) return;
			}
		}

		static void Message(string name)
		{
			foreach (MonoBehaviour b in Scene.Behaviours())
				if (b.started && b.enabledState && !b.destroyed && LifeCycle.Has(b, name)) LifeCycle.Call(b, name);
		}

		/// <summary>
		/// OnGUI of each script for one event, ordered by the GUI.depth each script set last time: the
		/// deepest first when drawing, the front-most (lowest depth) first for an input event, so the
		/// script on top can use the event before those below it see it.
		/// </summary>
		static void Gui(Event e, bool input)
		{
			List<MonoBehaviour> order = Scene.Behaviours().FindAll(b => LifeCycle.Has(b, "OnGUI")).OrderByDescending(b => b.guiDepth).ToList();
			if (input) order.Reverse();
			foreach (MonoBehaviour b in order)
			{
				if (!b.started || !b.enabledState || b.destroyed) continue;
				Event.current = e;
				GUIUtility.BeginOnGUI();
				GUI.depth = b.guiDepth;
				LifeCycle.Call(b, "OnGUI");
				b.guiDepth = GUI.depth;
			}
		}
	}
}
