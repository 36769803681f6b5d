/*
 * Turns mouse and touch input into HandlePress and HandleRelease messages sent to the GameObject
 * under the pointer, found by a physics raycast from the main camera. Update drives ProcessTouches
 * each frame; HandleRaycast picks the target and ProcessPress delivers the messages, with
 * _currentInputTarget and _isInInteraction carrying the pressed object from press to release.
 * PerformCheck lets other code run the same raycast and press on demand.
 */
using UnityEngine;

public class CameraRaycaster : MonoBehaviour, ILoggable, IInitializable, ILifecycleAware
{
	private const float UPDATE_DELTA = 3.0f;

	private static CameraRaycaster _instance;
	[Inject] private UIController _uiController;

	private int _lastTouchCount = 0;
	private bool _isInInteraction = false;
	private float _elapsedUpdateTime = 0;
	private int _lastHotControlIndex = 0;
	private Ray _lastRay = new Ray();
	private RaycastHit _lastHit = new RaycastHit();
	private GameObject _lastInputTarget = null;
	private GameObject _currentInputTarget = null;

	/// <summary>
	/// Resolved lazily from the injector on first access; Reset clears it so the next access
	/// resolves again.
	/// </summary>
	public static CameraRaycaster Instance{get{return _instance ?? (_instance = Injector.Instance.Get<CameraRaycaster>());}}

	public void Initialize(InstanceInitializedCallback initializedCallback = null)
	{
		this.Log("Initialize()");
		
		if(initializedCallback != null)
		{
			initializedCallback(this);
		}
	}

	public void Reset()
	{
		_instance = null;
		this.DestroyAll();
	}

    // This exists explicitly so something else (input service) can query the 
    // state of the current raycast, which will be wiped out in the next frame.
	public bool PerformCheck()
	{
		_currentInputTarget = null;

        // Inverted in the raycast, so the ray hits every layer except these two.
        int layerMask =  1 << LayerMask.NameToLayer("Ignore Raycast") | 1 << LayerMask.NameToLayer("UnitDragPlane");

        if(Camera.main != null)
		{
			_lastRay   = Camera.main.ScreenPointToRay(Input.mousePosition);
			var cameraPosition = Camera.main.ScreenToViewportPoint(Input.mousePosition);

			// Viewport coordinates outside 0..1 mean the pointer is off this camera's view, so no
			// ray is cast.
			if(cameraPosition.x < 0 || cameraPosition.x > 1 || cameraPosition.y < 0 || cameraPosition.y > 1)
			{
				return false;
			}

			float maxRayDistance = Camera.main.farClipPlane - Camera.main.nearClipPlane;

			if(Physics.Raycast(_lastRay, out _lastHit, maxRayDistance, ~layerMask ))
			{
				_currentInputTarget = _lastHit.collider.gameObject;

				// A hit counts as a press at once; ProcessPress still withholds HandlePress while
				// a non-Screen view is on top.
				ProcessPress(true, false);
			}
		}

		return _currentInputTarget != null;
	}

	private void Update()
	{
		
		if (!Application.isPlaying || Camera.main == null)
		{
			return;
		}

		bool shouldUpdate = false;

		// The timer resets on the first frame after it passes 3 seconds, so shouldUpdate is true
		// about once every three seconds.
		if(_elapsedUpdateTime > UPDATE_DELTA)
		{
			_elapsedUpdateTime = 0;
			shouldUpdate = true;
		}
		else
		{
			_elapsedUpdateTime += Time.deltaTime;
		}

		ProcessTouches(shouldUpdate);
	}

	private bool HandleRaycast(Vector3 inputPos)
	{
		// While a press is in progress the target is left untouched, so the release reaches the
		// object that got the press.
		if(_isInInteraction)
		{
			return false;
		}

		int layerMask =  1 << LayerMask.NameToLayer("Ignore Raycast") | 1 << LayerMask.NameToLayer("UnitDragPlane");

		bool inputPressed = (Input.touchCount > 0 || Input.GetMouseButton(0));

		// Input owned by an IMGUI control does not reach world objects; because the branch is
		// taken until a zero hotControl has been recorded, suppression lasts one more call after
		// the GUI lets go.
		if((inputPressed && (GUIUtility.hotControl != 0))
			|| _lastHotControlIndex != 0)
		{
			_lastHotControlIndex = GUIUtility.hotControl;
			_currentInputTarget = null;
			return true;
		}

		if(Camera.main != null)
		{
			_lastRay   = Camera.main.ScreenPointToRay(inputPos);
			var cameraPosition = Camera.main.ScreenToViewportPoint(inputPos);

			if(cameraPosition.x < 0 || cameraPosition.x > 1 || cameraPosition.y < 0 || cameraPosition.y > 1)
			{
				return false;
			}

			float maxRayDistance = Camera.main.farClipPlane - Camera.main.nearClipPlane;

			if(Physics.Raycast(_lastRay, out _lastHit, maxRayDistance, ~layerMask ))
			{
				Debug.DrawLine(Camera.main.transform.position, _lastHit.transform.position, Color.red);
				_currentInputTarget = _lastHit.collider.gameObject;
				return true;
			}
		}

		_currentInputTarget = null;
		return false;
	}

	private void ProcessMouse(bool shouldUpdate)
	{
		bool mouseButtonDown = Input.GetMouseButtonDown(0);
		bool mouseButtonUp = Input.GetMouseButtonUp(0);

		if(mouseButtonDown || mouseButtonUp)
		{
			shouldUpdate = true;
		}

		if(!shouldUpdate)
		{
			return;
		}

		HandleRaycast(Input.mousePosition);

		if(_lastInputTarget != _currentInputTarget)
		{
			_lastInputTarget = _currentInputTarget;
		}

		// Releasing the mouse clears any IMGUI hot control so the suppression in HandleRaycast can
		// end.
		if(mouseButtonUp && (GUIUtility.hotControl != 0))
		{
			GUIUtility.hotControl = 0;
		}
		
		ProcessPress(mouseButtonDown, mouseButtonUp);
	}

	private void ProcessTouches(bool shouldUpdate)
	{
		// Nothing is processed while time is paused; after a multi-finger frame, input is ignored
		// until every finger lifts, so gestures produce no presses.
		if(Time.timeScale <= 0 || (_lastTouchCount > 1 && Input.touchCount != 0))
		{
			return;
		}

		_lastTouchCount = Input.touchCount;

		if(Input.touchCount <= 0)
		{
			return;
		}

		// Only the first touch drives press and release.
		Touch activeTouch = Input.GetTouch(0);
		bool touchBegan = (activeTouch.phase == TouchPhase.Began);
		bool touchEnded = (activeTouch.phase == TouchPhase.Ended || activeTouch.phase == TouchPhase.Canceled);

		if(touchEnded && (GUIUtility.hotControl != 0))
		{
			GUIUtility.hotControl = 0;
		}

		HandleRaycast(activeTouch.position);
		ProcessPress(touchBegan, touchEnded);
	}

	private void ProcessPress(bool pressed, bool unpressed)
	{
		if(_currentInputTarget == null)
		{
			return;
		}

		if(pressed)
		{
			IView topMostView = _uiController.TopMostView();
			// Presses reach world objects only when no view or a Screen-type view is on top;
			// releases are always sent to the current target.
			if(topMostView == null || topMostView.ViewType == ViewType.Screen)
			{
				_currentInputTarget.SendMessage("HandlePress", SendMessageOptions.DontRequireReceiver);
				_isInInteraction = true;
			}
		}

		if(unpressed)
		{
			_currentInputTarget.SendMessage("HandleRelease", SendMessageOptions.DontRequireReceiver);

			_currentInputTarget = null;
			_isInInteraction = false;
		}
	}
}
