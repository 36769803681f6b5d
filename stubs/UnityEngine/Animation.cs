// Engine stand-in: Unity's (legacy) Animation component.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
	}
}
