// Engine stand-in: the engine's assertion namespace (scripts name it in a using line; nothing of it is called).
namespace UnityEngine.Assertions
{
	public static class Assert
	{
	}
}
