/*
 * Pans the main camera along world z over the current map from per-frame input, with momentum
 * drift after release, tap detection, mouse-wheel steps and scroller jumps. SetContext comes
 * first, and OnMapChanged computes the z bounds that every other path reads. Update is called each
 * frame with the input position or null, and each pan is measured from _cameraSwipeRestPos, which
 * is set on release and during drift. Edge changes, tap releases, scroller progress and map
 * switches are reported back through the context.
 */
using UnityEngine;
using iGUI;

public class NodeInputHelper : INodeInputHelper
{
    private const float CAMERA_DRIFT_MAX_TIME = 0.5f;
    /// <summary>
    /// Total input travel, in input position units, at or below which a release over a node counts
    /// as a tap.
    /// </summary>
    private const float TAP_VERSUS_SWIPE_DISTANCE_THRESHOLD = 20f;
    private const float EDGE_OF_MAP_VISIBLE_AREA = 0f;
    /// <summary>
    /// Distance by which the pannable z range extends past the outermost nodes at each end.
    /// </summary>
    private const float END_OF_SWIPING_BUFFER_ZONE = 3f;
    /// <summary>
    /// Fraction of the screen width that one wheel notch counts as a swipe.
    /// </summary>
    private const float MOUSE_WHEEL_SCROLL_SPEED = 0.07f;

    private Vector3 _swipeStartPos = Vector3.zero;
    private Vector3 _swipeLastPos = Vector3.zero;
    private bool _2d = false;
    private bool _wasSwiping = false;
    private bool _swipeHitEdge = false;
    private bool _swipeCameraIsDrifting = false;
    private float _swipeMinZ;
    private float _swipeMaxZ;
    private float _swipeCameraVelocity;
    private float _swipeCameraDriftTime;
    private Vector3 _cameraSwipeRestPos;
    private PanningDirection _swipeLastPanningDirection;
    private MapNodeDO _tappedNode;

    private INodeInputHelperContext _context;

    [Inject]
    private MessageManager _messageManager;

    [Inject]
    private GlobalTopUiView _topView;

    private Vector3 _scrollNewPos = Vector3.zero;
    private bool _scrollCamera = false;

    public void SetContext(INodeInputHelperContext context)
    {
        this._context = context;
    }

    public void OnNodeWasTapped(NodeInputHandler node)
    {
        this._tappedNode = node.Domain as MapNodeDO;
    }

    public void OnMapChanged()
    {
        CalculateSwipeBounds();
    }

    private void CalculateSwipeBounds()
    {
        // Needs at least one node. Nodes at z 0, 5 and 12 give bounds of -3 and 15 after the
        // buffer.
        _swipeMaxZ = _swipeMinZ = this._context.CurrentMapNodes.Nodes[0].transform.position.z;
        foreach (GameObject node in this._context.CurrentMapNodes.Nodes)
        {
            float nodeZ = node.transform.position.z;
            if (nodeZ < _swipeMinZ)
            {
                _swipeMinZ = nodeZ;
            }
            else if (nodeZ > _swipeMaxZ)
            {
                _swipeMaxZ = nodeZ;
            }
        }
        _swipeMinZ -= END_OF_SWIPING_BUFFER_ZONE;
        _swipeMaxZ += END_OF_SWIPING_BUFFER_ZONE;
    }

    public void SetFinalCameraPosition(Vector3 cameraPosition)
    {
        this._cameraSwipeRestPos = cameraPosition;
    }

    public Vector3 GetFinalCameraPosition()
    {
        return _cameraSwipeRestPos;
    }

    /// <summary>
    /// Compares rounded z only, so 3.6 and 4.4 both count as 4 and match.
    /// </summary>
    public bool IsNearFinalCameraPosition(Camera camera)
    {
        return (Mathf.RoundToInt(camera.transform.position.z) == Mathf.RoundToInt(this._cameraSwipeRestPos.z));
    }

    /// <summary>
    /// Applies a pending ScrollMap target only when no swipe is in progress, clamps it to the
    /// bounds and reports which edge, if any, it rests on.
    /// </summary>
    public void OnScrollUpdate()
    {
        if (_scrollCamera && !_wasSwiping)
        {
            _scrollCamera = false;

            if (_scrollNewPos.z < _swipeMinZ)
            {
                _scrollNewPos.z = _swipeMinZ;
            }
            else if (_scrollNewPos.z > _swipeMaxZ)
            {
                _scrollNewPos.z = _swipeMaxZ;
            }

            if (_scrollNewPos.z <= _swipeMinZ)
            {
                this._context.OnReachedLeftEdgeOfMap();
            }
            else if (_scrollNewPos.z >= _swipeMaxZ)
            {
                this._context.OnReachedRightEdgeOfMap();
            }
            else
            {
                this._context.OnNotOnEdgeOfMap();
            }

            Camera.main.transform.position = _scrollNewPos;
            Camera.main.transform.rotation = this._context.CurrentMapNodes.MapCamera.transform.rotation;
        }
    }

    public void Update(Vector3? inputPos)
    {
        bool isTouched = inputPos != null;
        // A wheel notch is replayed as a whole swipe. Update(Vector3.zero) starts it at the
        // origin, the next call moves it, and because this call saw no touch, the code below then
        // ends it as a release. On a 1000-pixel-wide screen one notch is a 70-pixel drag, too far
        // to count as a tap.
        if (!_wasSwiping && !isTouched)
        {
            Event e = iGUIElement.e;
            if (e.type == EventType.ScrollWheel)
            {
                int direction;
                if (e.delta.y > 0)
                {
                    // A wheel delta above zero gives a negative x, which moves the camera along
                    // its right vector; any other delta moves it the opposite way.
                    direction = -1;
                }
                else
                {
                    direction = 1;
                }

                inputPos = new Vector3(direction * Screen.width * MOUSE_WHEEL_SCROLL_SPEED, 0, 0);
                Update(Vector3.zero);
                Update(inputPos);
            }
        }

        if (isTouched && _wasSwiping)
        {
            float swipeDistance = _swipeStartPos.x - inputPos.Value.x;

            if (swipeDistance == 0)
            {
                _swipeLastPos = inputPos.Value;
            }
            else
            {
                // The target is the rest position plus the drag as a share of screen width times
                // ten, along the map camera's right. Dragging 70 pixels left on a 1000-pixel
                // screen moves the camera 0.7 units.
                Vector3 currentCameraPosition = Camera.main.transform.position;
                Vector3 newCameraPosition = _cameraSwipeRestPos;
                newCameraPosition += this._context.CurrentMapNodes.MapCamera.transform.right * (swipeDistance / Screen.width * 10f);

                PanningDirection currentPanningDirection = GetPanningDirectionFromDistance(_swipeStartPos, inputPos.Value);
                // Signed like swipeDistance, this is how far the camera moves this frame, and it
                // feeds the drift velocity.
                float distanceTravelled = (swipeDistance >= 0 ? 1 : -1) * Vector3.Distance(currentCameraPosition, newCameraPosition);

                if (newCameraPosition.z < _swipeMinZ)
                {
                    newCameraPosition.z = _swipeMinZ;
                    _swipeHitEdge = true;
                }
                else if (newCameraPosition.z > _swipeMaxZ)
                {
                    newCameraPosition.z = _swipeMaxZ;
                    _swipeHitEdge = true;
                }
                else
                {
                    _swipeHitEdge = false;
                }

                if (newCameraPosition.z <= _swipeMinZ)
                {
                    this._context.OnReachedLeftEdgeOfMap();
                }
                else if (newCameraPosition.z >= _swipeMaxZ)
                {
                    this._context.OnReachedRightEdgeOfMap();
                }
                else
                {
                    this._context.OnNotOnEdgeOfMap();
                }

                Camera.main.transform.position = newCameraPosition;
                Camera.main.transform.rotation = this._context.CurrentMapNodes.MapCamera.transform.rotation;

                // Progress runs from 0 to 1 across the bounds, so with bounds of -3 and 15 a
                // camera at z 6 reports 0.5.
                this._context.OnUpdateHorizontalScroller((Camera.main.transform.position.z - _swipeMinZ) / (_swipeMaxZ - _swipeMinZ));

                // Velocity moves halfway toward this frame's travel, starting again from zero
                // whenever the panning direction flips.
                _swipeCameraVelocity =
                    Mathf.Lerp(currentPanningDirection != _swipeLastPanningDirection ? 0 : _swipeCameraVelocity, distanceTravelled, 0.5f);

                _swipeLastPanningDirection = currentPanningDirection;
                _swipeLastPos = inputPos == null ? Vector3.zero : inputPos.Value;
            }
        }
        else if (isTouched)
        {
            // A new touch anchors the swipe, zeroes the velocity and stops any camera tween and
            // drift, so the finger takes over.
            _swipeLastPos = _swipeStartPos = inputPos == null ? Vector3.zero : inputPos.Value;
            _swipeCameraVelocity = 0;
            iTweeniGUI.Stop(Camera.main.gameObject);
            _swipeCameraIsDrifting = false;
            _wasSwiping = true;
        }
        else if (_wasSwiping)
        {
            _wasSwiping = false;

            // On release, the camera's current spot becomes the new rest position. A node tap wins
            // over panning when the total travel is within the tap threshold. Otherwise a real
            // swipe either triggers the edge handling in CheckNodeBounds or, away from an edge,
            // starts a drift.
            _cameraSwipeRestPos = Camera.main.transform.position;

            float swipeDistance = Vector3.Distance(_swipeStartPos, _swipeLastPos);
            if (_tappedNode != null && swipeDistance <= TAP_VERSUS_SWIPE_DISTANCE_THRESHOLD)
            {
                this._context.OnHandleNodeReleased(this._tappedNode);
            }
            else if (swipeDistance != 0)
            {
                _swipeLastPanningDirection = GetPanningDirectionFromDistance(_swipeStartPos, _swipeLastPos);
                if (!CheckNodeBounds(_swipeLastPanningDirection))
                {
                    _swipeCameraIsDrifting = true;
                    _swipeCameraDriftTime = 0;
                }
            }
            _tappedNode = null;
            _swipeHitEdge = false;
        }

        if (_swipeCameraIsDrifting)
        {
            // Drift adds the velocity to z each frame for up to 0.5 s. The lerp factor is the
            // elapsed drift time, so the velocity shrinks faster as the drift goes on, and the
            // edge check here never changes maps.
            if (_swipeCameraDriftTime <= CAMERA_DRIFT_MAX_TIME)
            {
                _cameraSwipeRestPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z + _swipeCameraVelocity);
                Camera.main.transform.position = _cameraSwipeRestPos;

                this._context.OnUpdateHorizontalScroller((Camera.main.transform.position.z - _swipeMinZ) / (_swipeMaxZ - _swipeMinZ));

                _swipeHitEdge = _cameraSwipeRestPos.z >= _swipeMaxZ || _cameraSwipeRestPos.z <= _swipeMinZ;

                _swipeCameraVelocity = Mathf.Lerp(_swipeCameraVelocity, 0, _swipeCameraDriftTime);
                _swipeCameraDriftTime += Time.smoothDeltaTime;
                CheckNodeBounds(_swipeLastPanningDirection, false);
            }
            else
            {
                _swipeCameraIsDrifting = false;
                _swipeCameraDriftTime = 0;
            }
        }
    }

    /// <summary>
    /// Maps a scroller fraction to a z within the bounds, so 0.5 with bounds of -3 and 15 gives 6.
    /// The move is only stored here and happens on the next OnScrollUpdate.
    /// </summary>
    public void ScrollMap(float position)
    {
        this._scrollNewPos = Camera.main.transform.position;
        this._scrollNewPos.z = position * (this._swipeMaxZ - this._swipeMinZ) + this._swipeMinZ;
        this._scrollCamera = true;
    }

    /// <summary>
    /// Returns false when the last move did not reach an edge, which lets a release start a drift.
    /// At an edge it switches maps when the context allows, going +1 for LEFT and -1 for RIGHT.
    /// Otherwise, for LEFT with positive velocity or RIGHT with negative velocity, it stops the
    /// drift and tweens the camera to the rest position clamped by ClampPosition.
    /// </summary>
    private bool CheckNodeBounds(PanningDirection panningDirection, bool changeMapsAfterCrossingThreshold = true)
    {
        if (!_swipeHitEdge)
        {
            return false;
        }

        if (changeMapsAfterCrossingThreshold && this._context.CanChangeMaps(panningDirection))
        {
            this._context.ChangeCurrentMap((panningDirection == PanningDirection.LEFT) ? 1 : -1, panningDirection);
        }
        else if (panningDirection == PanningDirection.LEFT && _swipeCameraVelocity > 0)
        {
            Vector3 closedPosition = this._context.CurrentMapNodes.ClampPosition(_cameraSwipeRestPos);
            float distance = Vector3.Distance(_cameraSwipeRestPos, closedPosition);
            _swipeCameraIsDrifting = false;
            _cameraSwipeRestPos = closedPosition;

            iTweeniGUI.Stop(Camera.main.gameObject);
            iTweeniGUI.MoveTo(Camera.main.gameObject, _cameraSwipeRestPos, distance / CAMERA_DRIFT_MAX_TIME);
        }
        else if (panningDirection == PanningDirection.RIGHT && _swipeCameraVelocity < 0)
        {
            Vector3 closedPosition = this._context.CurrentMapNodes.ClampPosition(_cameraSwipeRestPos);
            float distance = Vector3.Distance(_cameraSwipeRestPos, closedPosition);
            _swipeCameraIsDrifting = false;
            _cameraSwipeRestPos = closedPosition;

            iTweeniGUI.Stop(Camera.main.gameObject);
            iTweeniGUI.MoveTo(Camera.main.gameObject, _cameraSwipeRestPos, distance / CAMERA_DRIFT_MAX_TIME);
        }
        return true;
    }

    /// <summary>
    /// Input moving toward larger x reads as LEFT, and anything else, including no movement, reads
    /// as RIGHT.
    /// </summary>
    private PanningDirection GetPanningDirectionFromDistance(Vector3 startInputPos, Vector3 currentInputPos)
    {
        return startInputPos.x < currentInputPos.x ? PanningDirection.LEFT : PanningDirection.RIGHT;
    }
}
