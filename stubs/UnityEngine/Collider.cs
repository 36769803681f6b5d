// Engine stand-in: Unity's Collider (nothing collides).
namespace UnityEngine
{
	public class Collider : Component
	{
	}
}
