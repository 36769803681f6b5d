// Engine stand-in: Unity's AudioListener, holding the master volume.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}
}
