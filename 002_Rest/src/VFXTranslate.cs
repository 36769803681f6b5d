/*
 * Moves the object along its local axes at speed units per second and snaps it back to where it
 * started once it gets farther away than travelDist.
 */
using UnityEngine;

public class VFXTranslate : MonoBehaviour {

	public Vector3 speed = Vector3.zero;
	public Vector3 startPos = Vector3.zero;
	public float travelDist = 100;
	public float distFromStart;
	
	// Use this for initialization
	void Start () 
	{
		// Start overwrites any startPos set in the Inspector with the actual position.
		startPos.x = transform.position.x;
		startPos.y = transform.position.y;
		startPos.z = transform.position.z;
	}
		
	// Update is called once per frame
	void Update () 
	{
		float tempX = speed.x * Time.deltaTime;
		float tempY = speed.y * Time.deltaTime;
		float tempZ = speed.z * Time.deltaTime;
		
		transform.Translate(tempX, tempY, tempZ, Space.Self);
		
		distFromStart = Vector3.Distance(startPos, transform.position);
		
		if (distFromStart > travelDist)
		{
			// Translating by the world-space difference lands exactly on startPos. For example,
			// with speed (0,10,0) and travelDist 100, the object jumps back after about 10 s.
			transform.Translate((startPos.x - transform.position.x), (startPos.y - transform.position.y), (startPos.z - transform.position.z), Space.World);
		}
	}
}
