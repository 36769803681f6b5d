/*
 * Base for grids that fill a list of drop-point objects, which subclasses supply once at Start.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class GridComponent : MonoBehaviour 
{
	public List<GameObject> dropPointObjectList = new List<GameObject> ();
	
	public abstract void PopulateDropPointList();
	
	/// <summary>
	/// A subclass that overrides Start must call this, or the list is not filled here.
	/// </summary>
	public virtual void Start () 
	{
		PopulateDropPointList();
	}
	
	private void Update () 
	{

	}
}
