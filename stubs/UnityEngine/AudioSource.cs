// Engine stand-in: Unity's AudioSource, keeping its settings and its play time (no sound is made).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		private bool m_Playing;
		private float m_StartTime;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;

		/// <summary>From Play (with a clip) until Stop; without loop it ends when the clip has played at this pitch.</summary>
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || clip == null) return false;
				return loop || (Time.realtimeSinceStartup - m_StartTime) * pitch < clip.length;
			}
		}

		public void Play()
		{
			m_Playing = clip != null;
			m_StartTime = Time.realtimeSinceStartup;
		}

		public void Stop() { m_Playing = false; }
	}
}
