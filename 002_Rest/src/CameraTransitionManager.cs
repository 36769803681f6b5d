using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a camera to the anchors that the loaded environments name. An anchor is a transform of
/// an environment's hierarchy; its name is the key a transition is begun with. The camera glides
/// there over TRANSITION_SECONDS.
/// </summary>
public class CameraTransitionManager : MonoBehaviour, ILoggable
{
	private const float TRANSITION_SECONDS = 1f;

	/// <summary>
	/// A camera on its way to an anchor.
	/// </summary>
	public class Transition
	{
		public Camera Camera;
		public Transform Target;
		public Vector3 StartPosition;
		public Quaternion StartRotation;
		public float ElapsedSeconds;
		public Action OnComplete;
	}

	private readonly Dictionary<string, Transform> _anchors = new Dictionary<string, Transform>();
	private Transition _currentTransition;

	public static CameraTransitionManager Instance
	{
		get { return Injector.Instance.Get<CameraTransitionManager>(); }
	}

	/// <summary>
	/// Takes every transform of the hierarchy as an anchor under its name; a later one of the
	/// same name replaces the earlier.
	/// </summary>
	public void AddTransitionDataFromGameObjectHierarchy(GameObject root)
	{
		foreach (Transform anchor in root.GetComponentsInChildren<Transform>(true))
		{
			_anchors[anchor.name] = anchor;
		}
	}

	public void ClearTransitionData()
	{
		_anchors.Clear();
		_currentTransition = null;
	}

	/// <summary>
	/// The transition under way, or null.
	/// </summary>
	public Transition GetCurrentTransition()
	{
		return _currentTransition;
	}

	/// <summary>
	/// Starts moving the camera to the anchor of the key; onStart runs at once and onComplete on
	/// arrival. An unknown key moves nothing and completes at once.
	/// </summary>
	public void BeginTransition(string key, Camera camera, Action onStart = null, Action onComplete = null)
	{
		if (onStart != null)
		{
			onStart();
		}
		Transform target;
		if (camera == null || !_anchors.TryGetValue(key, out target) || target == null)
		{
			this.LogWarning("No camera anchor " + key);
			_currentTransition = null;
			if (onComplete != null)
			{
				onComplete();
			}
			return;
		}
		_currentTransition = new Transition
		{
			Camera = camera,
			Target = target,
			StartPosition = camera.transform.position,
			StartRotation = camera.transform.rotation,
			OnComplete = onComplete,
		};
	}

	private void Update()
	{
		Transition transition = _currentTransition;
		if (transition == null)
		{
			return;
		}
		transition.ElapsedSeconds += Time.deltaTime;
		float t = Mathf.Clamp01(transition.ElapsedSeconds / TRANSITION_SECONDS);
		transition.Camera.transform.position = Vector3.Lerp(transition.StartPosition, transition.Target.position, t);
		transition.Camera.transform.rotation = Quaternion.Slerp(transition.StartRotation, transition.Target.rotation, t);
		if (t >= 1f)
		{
			_currentTransition = null;
			if (transition.OnComplete != null)
			{
				transition.OnComplete();
			}
		}
	}
}
