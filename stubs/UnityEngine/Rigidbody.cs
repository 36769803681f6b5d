// Engine stand-in: Unity's Rigidbody, keeping its settings (nothing moves by physics).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}
}
