// Engine stand-in: a bundle of assets. Bundles are blank here (art is not part of this project): an
// asset asked of a bundle by name is the project's resource of that name, as Resources.Load gives it.
namespace UnityEngine
{
	public class AssetBundle : Object
	{
		/// <summary>The resource of that name: a prefab or text the project ships, else a blank placeholder of art.</summary>
		public Object Load(string name) { return Resources.Load(name); }

		public void Unload(bool unloadAllLoadedObjects) { }

		/// <summary>A bundle from bytes the game read itself (their content is not looked at).</summary>
		public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return new AssetBundle(); }
	}
}
