// Engine stand-in: Unity's ParticleSystem, keeping its settings and its play time (nothing is emitted).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		private bool m_Playing;
		private float m_StartTime;

		public float duration { get; set; } = 5f;
		public bool loop { get; set; } = true;
		public Color startColor { get; set; } = Color.white;

		/// <summary>Game seconds since Play (wrapping with loop, held at duration without); 0 when stopped.</summary>
		public float time
		{
			get
			{
				if (!m_Playing) return 0f;
				float elapsed = Time.time - m_StartTime;
				return loop ? (duration > 0f ? elapsed % duration : 0f) : Mathf.Min(elapsed, duration);
			}
			set { m_StartTime = Time.time - value; }
		}

		/// <summary>From Play until Stop; a system that does not loop ends once its duration has passed.</summary>
		public bool isPlaying { get { return m_Playing && (loop || Time.time - m_StartTime < duration); } }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			if (!isPlaying) m_StartTime = Time.time;
			m_Playing = true;
		}

		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { m_Playing = false; }
		public void Clear() { }
		public void Clear(bool withChildren) { }
	}
}
