// Engine stand-in: Unity's MeshFilter.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		private Mesh m_Mesh;
		private bool m_Instanced;

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; m_Instanced = false; } }

		/// <summary>As in Unity, the first use gives this filter its own copy of the shared mesh.</summary>
		public Mesh mesh
		{
			get
			{
				if (!m_Instanced && m_Mesh != null) m_Mesh = new Mesh { name = m_Mesh.name + " Instance", vertexCount = m_Mesh.vertexCount };
				m_Instanced = true;
				return m_Mesh;
			}
			set { m_Mesh = value; m_Instanced = true; }
		}
	}
}
