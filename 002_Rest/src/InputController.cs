using UnityEngine;

/// <summary>
/// Reads the device's input for the views: the back key (Escape) goes to the focus view, and when
/// none handles it the player is asked whether to quit; a press that moves past a few pixels is a
/// drag, else a tap, for the focus view when it listens for gestures.
/// </summary>
public class InputController : MonoBehaviour
{
	private const float DRAG_THRESHOLD_PIXELS = 10f;

	[Inject]
	private MessageManager _messageManager;
	[Inject]
	private LifecycleController _lifecycleController;

	private bool _pressed;
	private bool _dragging;
	private Vector3 _pressPosition;
	private Vector3 _lastPosition;

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && !UIController.Instance.OnBackPressed())
		{
			_messageManager.ShowQuitConfirmMessage(_lifecycleController.Exit, null);
		}
		ReadGesture();
	}

	private void ReadGesture()
	{
		Vector3 position = Input.mousePosition;
		IGestureInputListener listener = UIController.Instance.GestureListener();
		if (Input.GetMouseButtonDown(0))
		{
			_pressed = true;
			_dragging = false;
			_pressPosition = _lastPosition = position;
		}
		else if (_pressed && Input.GetMouseButton(0))
		{
			if (!_dragging && (position - _pressPosition).magnitude > DRAG_THRESHOLD_PIXELS)
			{
				_dragging = true;
				if (listener != null)
				{
					listener.OnDragStartCallback(_pressPosition);
				}
			}
			if (_dragging && position != _lastPosition && listener != null)
			{
				listener.OnDragCallback(_lastPosition, position);
			}
			_lastPosition = position;
		}
		else if (_pressed)
		{
			_pressed = false;
			if (listener != null)
			{
				if (_dragging)
				{
					listener.OnDragEndCallback(position);
				}
				else
				{
					listener.OnTapCallback(position);
				}
			}
		}
	}
}
