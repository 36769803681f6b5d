// Engine stand-in: Unity's AudioClip, holding its format and length (no sound is loaded).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public int samples { get; set; }
		public int channels { get; set; } = 1;
		public int frequency { get; set; } = 44100;

		/// <summary>Length in seconds, from samples and frequency.</summary>
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
	}
}
