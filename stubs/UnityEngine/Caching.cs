// Engine stand-in: the download cache of asset bundles; the stand-in keeps none.
namespace UnityEngine
{
	public static class Caching
	{
		public static bool IsVersionCached(string url, int version) { return false; }
		public static bool MarkAsUsed(string url, int version) { return false; }
	}
}
