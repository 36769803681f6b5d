// Engine stand-in: game time, driven by the frame loop (simulated, so a host's wait is exact).
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;

		/// <summary>Moves time on by one frame of <paramref name="unscaledDelta"/> seconds.</summary>
		internal static void Advance(float unscaledDelta)
		{
			frameCount++;
			unscaledDeltaTime = unscaledDelta;
			deltaTime = unscaledDelta * timeScale;
			smoothDeltaTime = frameCount == 1 ? deltaTime : smoothDeltaTime + (deltaTime - smoothDeltaTime) * 0.2f;
			time += deltaTime;
			realtimeSinceStartup += unscaledDelta;
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = smoothDeltaTime = realtimeSinceStartup = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}
