/*
 * Holds the node marker objects of one map, along with the camera and art the map is shown with.
 * Awake snapshots the Nodes list and each marker's local position. OnDisable first clears the
 * selection, then rebuilds Nodes from that snapshot, so markers added to or dropped from the list
 * afterwards are undone, and so are any moves. SelectNode keeps one node's PVENodeController
 * marked selected, and ClampPosition bounds a point to the box the nodes span.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapNodes : MonoBehaviour
{
    [SerializeField]
    public string MapId;

    /// <summary>
    /// This is the quote background texture in the details window of the map.
    /// </summary>
    public Texture2D MapDetailsQuoteTexture;

    /// <summary>
    /// This is the image texture in the details window of the map.
    /// </summary>
    public Texture2D MapDetailsThumbnailTexture;

    public List<GameObject> Nodes = new List<GameObject>();
    private List<GameObject> _originalNodes = new List<GameObject>();
    private List<Vector3> _originalNodePositions = new List<Vector3>();

    public Camera MapCamera;

    public bool Is2D;

    private GameObject _selectedNode = null;
    public GameObject SelectedNode
    {
        get
        {
            return this._selectedNode;
        }
    }

    public GameObject[] MapTransitionObjectLocationMarkers;

    /// <summary>
    /// Finds the nodes with the lowest and highest z and x, then clamps z in every case and x only
    /// on 2D maps, while y passes through. For nodes at z 2, 8 and 15, a point at z 20 comes back
    /// at z 15.
    /// </summary>
    public Vector3 ClampPosition(Vector3 position)
    {
        Transform nearBoundZ = null;
        Transform farBoundZ = null;
        Transform nearBoundX = null;
        Transform farBoundX = null;

        foreach (GameObject node in Nodes)
        {
            if (nearBoundZ == null || node.transform.position.z < nearBoundZ.position.z)
            {
                nearBoundZ = node.transform;
            }
            if (farBoundZ == null || node.transform.position.z > farBoundZ.position.z)
            {
                farBoundZ = node.transform;
            }

            if (nearBoundX == null || node.transform.position.x < nearBoundX.position.x)
            {
                nearBoundX = node.transform;
            }
            if (farBoundX == null || node.transform.position.x > farBoundX.position.x)
            {
                farBoundX = node.transform;
            }
        }

        if (this.Is2D)
        {
            return new Vector3(Mathf.Clamp(position.x, nearBoundX.position.x, farBoundX.position.x), position.y, Mathf.Clamp(position.z, nearBoundZ.position.z, farBoundZ.position.z));
        }

        return new Vector3(position.x, position.y, Mathf.Clamp(position.z, nearBoundZ.position.z, farBoundZ.position.z));
    }

    protected void Awake()
    {
        foreach(var node in Nodes)
        {
            _originalNodes.Add(node);
            _originalNodePositions.Add(node.transform.localPosition);
        }
    }
    protected void OnDisable()
    {
        SelectNode(null);
        
        Nodes.Clear();
        for(int i = 0; i < _originalNodes.Count; i++)
        {
            var node = _originalNodes[i];
            node.transform.localPosition = _originalNodePositions[i];
            Nodes.Add(node);
        }
    }

    /// <summary>
    /// A null value only clears the old selection. Passing the node that is already selected skips
    /// the deselect, but still sets its controller selected if its flag is off. The new node must
    /// have a PVENodeController among its children, inactive ones included, because the first one
    /// is taken without a length check.
    /// </summary>
    public void SelectNode(GameObject value)
    {
        if(_selectedNode != value)
        {
            if (_selectedNode != null)
            {
                var lastNodeController = _selectedNode.GetComponentsInChildren<PVENodeController>(true);
                if (lastNodeController != null && lastNodeController.Length > 0)
                {
                    lastNodeController[0].SetSelected(false);
                }
            }
            _selectedNode = value;
        }

        if(_selectedNode != null)
        {
            var newNodeController = _selectedNode.GetComponentsInChildren<PVENodeController>(true)[0];
            if(newNodeController.IsSelected == false)
            {
                newNodeController.SetSelected(true);
            }
        }
    }
}
