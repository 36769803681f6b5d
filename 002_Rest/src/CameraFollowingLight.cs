using UnityEngine;

/// <summary>
/// A light that keeps its place relative to the main camera while it follows it, so the map stays
/// lit where the camera looks.
/// </summary>
public class CameraFollowingLight : MonoBehaviour
{
	private bool _following = false;
	private Vector3 _offset;

	/// <summary>
	/// Following starts from where the light stands now relative to the camera.
	/// </summary>
	public void FollowCamera(bool follow)
	{
		_following = follow;
		if (follow && Camera.main != null)
		{
			_offset = transform.position - Camera.main.transform.position;
		}
	}

	void LateUpdate()
	{
		if (_following && Camera.main != null)
		{
			transform.position = Camera.main.transform.position + _offset;
		}
	}
}
