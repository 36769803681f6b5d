using UnityEngine;

public class VXFRotateSelf : MonoBehaviour {

	// Speed of rotation in degrees
	public float speed = 80;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		float turn = Time.deltaTime * speed;
		// It spins around world up, so a tilted object still turns on the vertical axis.
		transform.Rotate(Vector3.up, turn, Space.World);
	}
}
