/*
 * Orbits this object around the world origin about the world Y axis, at speed degrees per second.
 */
using UnityEngine;

public class VFXRotateAround : MonoBehaviour {

	public GameObject target;
	public float speed = -100;

	void Start () 
	{
	}
	
	void Update () 
	{
		transform.RotateAround( Vector3.zero, Vector3.up, speed * Time.deltaTime );
	}
}
