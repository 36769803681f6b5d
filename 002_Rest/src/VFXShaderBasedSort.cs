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
		
		// Each pass over ranges sets the shaders of all renderers again, so only the last shader
		// stays and m_materials gets ranges.Length times the renderer count entries.
		for(i=0; i <= ranges.Length-1; i++)
		{
			for(j=0; j <= m_renderers.Length-1; j++)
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
