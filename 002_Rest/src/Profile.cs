/*
 * Collects wall-clock timings per string tag in static state: StartProfile stamps the time,
 * EndProfile adds the time since that stamp and counts a call, and GetResults writes a one-line
 * summary with FPS, runtime since the last Reset and peak managed memory. Each start should be
 * matched by an end on the same tag; entries are value-type structs, so every update reads a copy,
 * changes it and stores it back.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class Profile : ILoggable
{
	private Profile() {}
	
	/// <summary>
	/// A single private instance exists so the static methods can log warnings through the
	/// ILoggable extensions.
	/// </summary>
	static Profile _instance = new Profile();

	static Dictionary<string, ProfilePoint> profiles = new Dictionary<string, ProfilePoint>();
	/// <summary>
	/// High-water mark of GC.GetTotalMemory, sampled only when GetResults runs; Reset does not
	/// clear it.
	/// </summary>
	static long maxMemory;
	static DateTime startTime = DateTime.UtcNow;
	
	public struct ProfilePoint
	{
		public DateTime lastRecorded;
		public TimeSpan totalTime;
		public int totalCalls;
	}
	
	public static void StartProfile(string tag)
	{
		ProfilePoint profilePoint;
		// On a new tag TryGetValue leaves the default struct, zero time and calls; an existing tag
		// keeps its totals and only gets a new start stamp.
		profiles.TryGetValue(tag, out profilePoint);
		profilePoint.lastRecorded = DateTime.UtcNow;
		profiles[tag] = profilePoint;
	}
	
	public static void EndProfile(string tag)
	{
		if (!profiles.ContainsKey(tag))
		{
			_instance.LogWarning("Can only end profiling for a tag which has already been started (tag was " + tag + ")");
			return;
		}
		
		ProfilePoint profilePoint = profiles[tag];
		// Elapsed time is measured from the latest StartProfile; ending the same tag again without
		// a new start adds the time from that same stamp again.
		profilePoint.totalTime += DateTime.UtcNow - profilePoint.lastRecorded;
		profilePoint.totalCalls++;
		profiles[tag] = profilePoint;
	}
	
	public static void Reset()
	{
		profiles.Clear();
		startTime = DateTime.UtcNow;
	}
	
	public static StringBuilder GetResults()
	{
		TimeSpan totalRuntime = DateTime.UtcNow - startTime;

		StringBuilder output = new StringBuilder();
		foreach(KeyValuePair<string, ProfilePoint> profile in profiles)
		{
			double totalTime = profile.Value.totalTime.TotalSeconds;
			int totalCalls = profile.Value.totalCalls;
			// Tags that were started but never ended have no calls and are left out of the output.
			if (totalCalls < 1) continue;
			
			// Each tag is written as tag:seconds(5 decimals):calls; and the line ends with FPS,
			// TotalRuntime and MaxMemory, for example
			// "load:0.01234:3;FPS:59.8;TotalRuntime:12.500;MaxMemory:1048576".
			output.Append(profile.Key);
			output.Append(":");
			output.Append(totalTime.ToString("F5"));
			output.Append(":");
			output.Append(totalCalls);
			output.Append(";");
		}
		
		output.Append("FPS:");
		output.Append(FPS.Instance.CurrentFPS.ToString("F1"));
		output.Append(";TotalRuntime:");
		output.Append(totalRuntime.TotalSeconds.ToString("F3"));

		long startMemory = GC.GetTotalMemory(false);
		if (startMemory > maxMemory)
		{
			maxMemory = startMemory;
		}	
		output.Append(";MaxMemory:");
		output.Append(maxMemory);
		
		return output;
	}

}
