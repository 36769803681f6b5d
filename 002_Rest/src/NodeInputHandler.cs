/*
 * Turns a press on a map node into paired callbacks. HandlePress marks the node pressed and raises
 * NodePressed, then Update polls each frame until the press ends and raises NodeReleased once.
 */
using System;
using UnityEngine;

public class NodeInputHandler : MonoBehaviour
{
    public Texture2D progressBarCompleteTexture;
    public Texture2D progressBarIncompleteTexture;
    private Action<NodeInputHandler> nodePressedCallback;
    private Action<NodeInputHandler> nodeReleasedCallback;
    private bool isPressed;

    public IQuestMapNodeDO Domain { get; set; }

    public Action<NodeInputHandler> NodePressed
    {
        get
        {
            return nodePressedCallback;
        }
        set
        {
            nodePressedCallback = value;
        }
    }

    public Action<NodeInputHandler> NodeReleased
    {
        get
        {
            return nodeReleasedCallback;
        }
        set
        {
            nodeReleasedCallback = value;
        }
    }

    public void HandlePress()
    {
        isPressed = true;
        if (NodePressed != null)
        {
            NodePressed(this);
        }
    }

    /// <summary>
    /// The press counts as ended as soon as no touch and no left mouse button is held, or while a
    /// GUI control owns hotControl.
    /// </summary>
    public void Update()
    {
        if (isPressed)
        {
            bool released = (Input.touchCount > 0 || Input.GetMouseButton(0)) && GUIUtility.hotControl == 0;
            if (!released)
            {
                isPressed = false;
                if (NodeReleased != null)
                {
                    NodeReleased(this);
                }
            }
        }
    }
}
