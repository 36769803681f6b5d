// Engine stand-in: an object in the scene, holding a Transform and components.
namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public Transform transform { get; private set; }
	}
}
