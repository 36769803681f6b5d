using UnityEngine;
using System.Collections.Generic;

public class VFXShaderBasedSort : MonoBehaviour
{
	public Shader[] m_shaders;
	public List<Material> m_materials;
	public Vector2[] ranges;
	public Renderer[] m_renderers;
	public int i,j;
	
	void Start () 
	{
		m_renderers = gameObject.GetComponentsInChildren<Renderer>();
		
		// Each range gives the renderer indices (x to y) that take the shader of the same index,
		// and m_materials gets one entry for each renderer set.
		for(i=0; i < ranges.Length && i < m_shaders.Length; i++)
		{
			for(j=(int)ranges[i].x; j <= (int)ranges[i].y && j < m_renderers.Length; j++)
			{
				Debug.Log(m_renderers[j].gameObject.name);
				m_renderers[j].material.shader = m_shaders[i];
				m_materials.Add(m_renderers[j].material);
			}
		}
	}
	
	void Update () 
	{
	}
}
