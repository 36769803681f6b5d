// Engine stand-in: Unity's LightmapData (one entry of the scene's lightmap table).
namespace UnityEngine
{
	public class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
		public Texture2D lightmapNear { get; set; }
	}
}
