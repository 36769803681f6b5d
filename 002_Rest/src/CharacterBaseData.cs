using UnityEngine;

/// <summary>
/// Holds marker objects that other scripts use to place the faction icon and the health bar.
/// </summary>
public class CharacterBaseData : MonoBehaviour 
{

	public GameObject UnitFactionIconLocationMarker;
	public GameObject CircularHealthBarLocationMarker;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
