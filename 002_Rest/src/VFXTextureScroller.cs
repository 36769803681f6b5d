/*
 * Scrolls the main texture offset at a constant rate on the renderer's own material instance.
 */
using UnityEngine;

public class VFXTextureScroller : MonoBehaviour
{
	private Material m_materialRef;	
	private Vector2 texCoord;

	public float scrollSpeedU = 0.1f;
	public float scrollSpeedV = 0.0f;
	
	void Start () 
	{
		// Scrolling starts from a U offset of 0.1, not from zero.
		texCoord = new Vector2(0.1f, 0);
		m_materialRef = GetComponent<Renderer>().material;
	}
	
	
	void Update () 
	{
		texCoord.x += scrollSpeedU * Time.deltaTime;
		texCoord.y += scrollSpeedV * Time.deltaTime;
		
		m_materialRef.mainTextureOffset = texCoord;
	}
}
