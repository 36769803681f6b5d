using UnityEngine;

// Floats the camera in random directions
public class FloatingCamera : MonoBehaviour 
{
	public float time = 1f;
	public float boundingRadius = 0.25f;
	
	public bool forceLookAt = false;
	public Vector3 LookPosition = new Vector3();
	private Vector3 startingPosition;

	// Force look at so we always keep it pointing at the shrek
	
	// Use this for initialization
	void Start () 
	{
		this.StartFloating();
	}
	
	public void StopFloating()
	{
		iTweeniGUI.Stop(Camera.main.gameObject);
	}
	
	/// <summary>
	/// The start position is captured once, so every drift target stays within boundingRadius of
	/// it.
	/// </summary>
	public void StartFloating()
	{
		this.RefreshStartingPosition();
		this.MoveCamera();
	}
	
	private void RefreshStartingPosition()
	{
		this.startingPosition = Camera.main.transform.position;
	}
	
	private void MoveCamera()
	{
		Vector3 randomPosition = Random.insideUnitSphere * boundingRadius;
		targetCameraPosition = randomPosition + this.startingPosition;
		
		// iTween calls MoveCamera again when each move completes, which loops the drift until
		// StopFloating is called.
		iTweeniGUI.MoveTo(Camera.main.gameObject,iTweeniGUI.Hash("position",targetCameraPosition,"time",time,"oncomplete","MoveCamera","easetype",iTweeniGUI.EaseType.easeInOutQuad));
	}
	
	Vector3 targetCameraPosition;
	
	void Update()
	{
		if(this.forceLookAt)
		{
			// This runs every frame, overriding the tween's rotation while forceLookAt is set.
			Camera.main.transform.LookAt(this.LookPosition);
		}
	}
}
