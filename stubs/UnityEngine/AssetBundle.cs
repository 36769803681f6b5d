// Engine stand-in: a downloaded bundle of assets (held, never filled: art is not part of this project).
namespace UnityEngine
{
	public class AssetBundle : Object
	{
	}
}
