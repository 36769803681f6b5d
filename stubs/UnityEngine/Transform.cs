// Engine stand-in: position, rotation, scale and the parent/child hierarchy of a GameObject.
namespace UnityEngine
{
	public class Transform : Component
	{
	}
}
