// Engine stand-in: Unity's Mesh, a named holder.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public int vertexCount { get; set; }
	}
}
