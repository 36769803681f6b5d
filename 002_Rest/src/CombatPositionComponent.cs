/*
 * Represents one combat grid cell, identified by CellX and CellY, whose look is driven by the
 * Renderer on the same object. Each visibility or material method does nothing when no Renderer is
 * attached.
 */
using UnityEngine;

public class CombatPositionComponent : MonoBehaviour
{
	public int CellX;
	public int CellY;
	
	public Material normalMaterial = null;
	public Material unavailableMaterial = null;
	public GameObject PositionPlug = null;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void Hide()
	{
		if(this.gameObject.GetComponent<Renderer>() != null)
		{
			this.gameObject.GetComponent<Renderer>().enabled = false;
		}
	}
	
	public void Show()
	{
		if(this.gameObject.GetComponent<Renderer>() != null)
		{
			this.gameObject.GetComponent<Renderer>().enabled = true;
		}
	}
	
	public void Highlight()
	{
		if(this.gameObject.GetComponent<Renderer>() != null)
		{
			// Highlight swaps in unavailableMaterial, and UnHighlight restores normalMaterial.
			this.gameObject.GetComponent<Renderer>().material = this.unavailableMaterial;
		}
	}
	
	public void UnHighlight()
	{
		if(this.gameObject.GetComponent<Renderer>() != null)
		{
			this.gameObject.GetComponent<Renderer>().material = this.normalMaterial;
		}
	}
	
	/// <summary>
	/// Returns the cell to its default state: visible and using the normal material.
	/// </summary>
	public void Reset ()
	{
		this.Show();
		this.UnHighlight();		
	}	
}
