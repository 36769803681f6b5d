// Engine stand-in: Unity's ParticleSystem, keeping its settings and whether it plays (nothing is emitted).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float duration { get; set; } = 5f;
		public float time { get; set; }
		public bool loop { get; set; } = true;
		public Color startColor { get; set; } = Color.white;
		public bool isPlaying { get; private set; }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { isPlaying = false; time = 0f; }
		public void Clear() { }
		public void Clear(bool withChildren) { }
	}
}
