// Engine stand-in: the base of the game's scripts.
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
	}
}
