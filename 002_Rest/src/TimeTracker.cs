/*
 * Times named sections by summing elapsed stopwatch ticks across repeated start/stop pairs under a
 * string key, and reports each total in seconds. Timers live in one list that is searched linearly
 * by key. StartCumulativeTime creates a timer or restarts an idle one, and StopCumulativeTime
 * folds the run into the running total.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class TimeTracker : ILoggable, IInitializable, ILifecycleAware
{
	private class CumulativeTimer
	{
		public string Key;

		public Stopwatch Watch;

		public long Ticks;

		public bool Active;
	}

	private static TimeTracker _instance;

	private readonly List<CumulativeTimer> timers = new List<CumulativeTimer>(20);

	public static TimeTracker Instance
	{
		get
		{
			// The instance is fetched from the injector on first access and then cached in the
			// static field.
			return _instance ?? (_instance = Injector.Instance.Get<TimeTracker>());
		}
	}

	public void Initialize(InstanceInitializedCallback initializedCallback = null)
	{
		this.Log("Initialize()");
		if (initializedCallback != null)
		{
			initializedCallback(this);
		}
	}

	public void Reset()
	{
	}

	public void ClearTimers()
	{
		timers.Clear();
	}

	public void StartCumulativeTime(string key)
	{
		CumulativeTimer timer;
		if (!TryGetTimer(key, out timer))
		{
			timer = new CumulativeTimer();
			timers.Add(timer);
		}
		else if (timer.Active)
		{
			return;
		}
		timer.Key = key;
		timer.Active = true;
		// A fresh stopwatch per run means ElapsedTicks covers only this run, and Ticks carries the
		// total.
		timer.Watch = new Stopwatch();
		timer.Watch.Start();
	}

	public void StopCumulativeTime(string key)
	{
		CumulativeTimer timer;
		if (TryGetTimer(key, out timer))
		{
			timer.Watch.Stop();
			timer.Active = false;
			timer.Ticks += timer.Watch.ElapsedTicks;
		}
	}

	public string Report(string[] keys = null)
	{
		string text = string.Empty;
		if (keys == null)
		{
			foreach (CumulativeTimer timer in timers)
			{
				// Dividing ticks by Stopwatch.Frequency gives seconds: 3,000,000 ticks at a
				// frequency of 1,000,000 prints 3.
				text = text + timer.Key + ": " + timer.Ticks / (float)Stopwatch.Frequency + "\n";
			}
		}
		else
		{
			foreach (string key in keys)
			{
				CumulativeTimer timer2;
				// Keys with no timer are left out of the report.
				if (TryGetTimer(key, out timer2))
				{
					text = text + key + ": " + timer2.Ticks / (float)Stopwatch.Frequency + "\n";
				}
			}
		}
		return text;
	}

	private bool TryGetTimer(string key, out CumulativeTimer timer)
	{
		foreach (CumulativeTimer timer2 in timers)
		{
			// The first timer whose key matches wins.
			if (key == timer2.Key)
			{
				timer = timer2;
				return true;
			}
		}
		timer = null;
		return false;
	}
}
