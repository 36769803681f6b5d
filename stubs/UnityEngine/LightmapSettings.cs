// Engine stand-in: Unity's LightmapSettings, holding the scene's lightmap table.
namespace UnityEngine
{
	public sealed class LightmapSettings
	{
		private static LightmapData[] s_Lightmaps = new LightmapData[0];

		public static LightmapData[] lightmaps { get { return (LightmapData[])s_Lightmaps.Clone(); } set { s_Lightmaps = value == null ? new LightmapData[0] : (LightmapData[])value.Clone(); } }
	}
}
