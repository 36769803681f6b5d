/*
 * Scrolls the main texture's vertical offset downward, looping it while firing and letting it run
 * out once S is pressed.
 */
using UnityEngine;

public class VFXTextureScrollFireShot : MonoBehaviour {

	public float speed = 1.0f;
	private float y = 0;
	public bool endFire = false;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		y -= Time.deltaTime * speed;

		if (!endFire)
		{
			if (y <= -0.5f)
			{	
				// The wrap keeps the offset in about (-0.5, -0.25]; with speed 1, one loop takes
				// 0.25 s.
				y = -0.25f + Time.deltaTime * speed;
			}
				
			Vector2 offset = new Vector2(0, y);
			GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
		}
		else if (y >= -0.75f)
		{
			Vector2 offset = new Vector2(0, y);
			GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
		}
	
		if (Input.GetKeyDown(KeyCode.S))
		{
			endFire = true;
		}
	}
}
