// Engine stand-in: the profiler (off; memory figures from the .NET runtime).
using System;

namespace UnityEngine
{
	public static class Profiler
	{
		public static bool enabled { get; set; }
		public static uint usedHeapSize { get { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); } }
		public static int GetRuntimeMemorySize(Object o) { return 0; }
	}
}
