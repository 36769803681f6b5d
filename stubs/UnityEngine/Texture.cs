// Engine stand-in: Unity's Texture, a holder of its size (no image is drawn).
namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}
}
