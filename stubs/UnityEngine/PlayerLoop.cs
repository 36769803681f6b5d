// Engine stand-in: one frame of the player, in the engine's order.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class PlayerLoop
	{
		/// <summary>
		/// Start for scripts that have not started; Update; Invoke calls and coroutines due; LateUpdate;
		/// then OnGUI for each queued input event (each after a Layout pass), one Layout and one Repaint pass;
		/// then WaitForEndOfFrame coroutines and the Destroy calls that are due.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.Advance(deltaTime);
			List<Event> events = Input.BeginFrame();
			RunStarts();
			Message("Update");
			Invocations.Run();
			Coroutines.Resume(false);
			Message("LateUpdate");
			foreach (Event e in events)
			{
				Gui(new Event { type = EventType.Layout, mousePosition = e.mousePosition });
				Gui(e);
			}
			Gui(new Event { type = EventType.Layout, mousePosition = Input.GuiMousePosition });
			Gui(new Event { type = EventType.Repaint, mousePosition = Input.GuiMousePosition });
			Event.current = null;
			Coroutines.Resume(true);
			Scene.RunPendingDestroys();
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

		static void Gui(Event e)
		{
			foreach (MonoBehaviour b in Scene.Behaviours())
			{
				if (!b.started || !b.enabledState || b.destroyed || !LifeCycle.Has(b, "OnGUI")) continue;
				Event.current = e;
				LifeCycle.Call(b, "OnGUI");
			}
		}
	}
}
