// Engine stand-in: Unity's LineRenderer, keeping its points.
namespace UnityEngine
{
	/// <summary>
	/// Stores points only; Unity draws the line.
	/// </summary>
	public class LineRenderer : Renderer
	{
		private Vector3[] m_Positions = new Vector3[2];

		public void SetVertexCount(int count) { System.Array.Resize(ref m_Positions, count); }

		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= m_Positions.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
			m_Positions[index] = position;
		}

	}
}
