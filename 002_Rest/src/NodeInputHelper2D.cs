using UnityEngine;

/// <summary>
/// The input helper of a 2D map, whose nodes spread over both x and z: a drag pans the camera over
/// the map (screen right along the map camera's right, screen up along its view on the ground),
/// kept within the nodes; a release close to where a press on a node began counts as a tap.
/// </summary>
public class NodeInputHelper2D : INodeInputHelper
{
    private const float TAP_VERSUS_SWIPE_DISTANCE_THRESHOLD = 20f;
    /// <summary>
    /// A drag across the full screen width pans the camera this far, as on the 1D map.
    /// </summary>
    private const float SWIPE_DISTANCE_PER_SCREEN_WIDTH = 10f;

    private INodeInputHelperContext _context;
    private IQuestMapNodeDO _tappedNode;
    private Vector3 _cameraSwipeRestPos;
    private Vector3 _swipeStartPos = Vector3.zero;
    private Vector3 _swipeLastPos = Vector3.zero;
    private bool _wasSwiping = false;

    public void SetContext(INodeInputHelperContext context)
    {
        this._context = context;
    }

    public void OnNodeWasTapped(NodeInputHandler node)
    {
        this._tappedNode = node.Domain;
    }

    /// <summary>
    /// The bounds are the current map's nodes, which ClampPosition reads at each move.
    /// </summary>
    public void OnMapChanged()
    {
        _wasSwiping = false;
        _tappedNode = null;
    }

    public void SetFinalCameraPosition(Vector3 cameraPosition)
    {
        this._cameraSwipeRestPos = cameraPosition;
    }

    public Vector3 GetFinalCameraPosition()
    {
        return _cameraSwipeRestPos;
    }

    public bool IsNearFinalCameraPosition(Camera camera)
    {
        return Mathf.RoundToInt(camera.transform.position.x) == Mathf.RoundToInt(_cameraSwipeRestPos.x)
            && Mathf.RoundToInt(camera.transform.position.z) == Mathf.RoundToInt(_cameraSwipeRestPos.z);
    }

    /// <summary>
    /// A 2D map has no horizontal scroller to follow.
    /// </summary>
    public void OnScrollUpdate()
    {
    }

    public void Update(Vector3? inputPos)
    {
        if (inputPos != null && _wasSwiping)
        {
            Vector3 swipe = _swipeStartPos - inputPos.Value;
            Transform mapCamera = this._context.CurrentMapNodes.MapCamera.transform;
            Vector3 forward = mapCamera.forward;
            forward.y = 0f;
            forward.Normalize();

            Vector3 newCameraPosition = _cameraSwipeRestPos
                + (mapCamera.right * swipe.x + forward * swipe.y) * (SWIPE_DISTANCE_PER_SCREEN_WIDTH / Screen.width);
            Camera.main.transform.position = this._context.CurrentMapNodes.ClampPosition(newCameraPosition);
            Camera.main.transform.rotation = mapCamera.rotation;

            _swipeLastPos = inputPos.Value;
        }
        else if (inputPos != null)
        {
            _swipeLastPos = _swipeStartPos = inputPos.Value;
            iTweeniGUI.Stop(Camera.main.gameObject);
            _wasSwiping = true;
        }
        else if (_wasSwiping)
        {
            _wasSwiping = false;
            _cameraSwipeRestPos = Camera.main.transform.position;

            if (_tappedNode != null && Vector3.Distance(_swipeStartPos, _swipeLastPos) <= TAP_VERSUS_SWIPE_DISTANCE_THRESHOLD)
            {
                this._context.OnHandleNodeReleased(_tappedNode);
            }
            _tappedNode = null;
        }
    }

    /// <summary>
    /// Pans across the map's width: 0 is its left node, 1 its right one.
    /// </summary>
    public void ScrollMap(float position)
    {
        Vector3 left = this._context.CurrentMapNodes.ClampPosition(new Vector3(float.MinValue, 0f, 0f));
        Vector3 right = this._context.CurrentMapNodes.ClampPosition(new Vector3(float.MaxValue, 0f, 0f));
        Vector3 newCameraPosition = Camera.main.transform.position;
        newCameraPosition.x = Mathf.Lerp(left.x, right.x, position);
        Camera.main.transform.position = _cameraSwipeRestPos = newCameraPosition;
    }
}
