// Engine stand-in: Unity's Renderer, keeping its materials, bounds and enabled flag (nothing is drawn).
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material[] m_Materials;
		private bool m_Instanced;

		/// <summary>A renderer starts with one blank material, as a placeholder model has.</summary>
		protected Renderer() { m_Materials = new[] { new Material(Shader.Find("Diffuse")) { name = "Default-Diffuse" } }; }

		public bool enabled { get; set; } = true;
		public Bounds bounds { get; set; }

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { m_Materials = new[] { value }; m_Instanced = false; }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_Instanced = false; }
		}

		/// <summary>As in Unity, the first use gives this renderer its own copies of its materials.</summary>
		public Material material
		{
			get { Instance(); return sharedMaterial; }
			set { sharedMaterial = value; m_Instanced = true; }
		}

		public Material[] materials
		{
			get { Instance(); return sharedMaterials; }
			set { sharedMaterials = value; m_Instanced = true; }
		}

		private void Instance()
		{
			if (m_Instanced) return;
			m_Instanced = true;
			for (int i = 0; i < m_Materials.Length; i++)
				if (m_Materials[i] != null)
					m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
		}
	}
}
