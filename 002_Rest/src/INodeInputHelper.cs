using UnityEngine;

/// <summary>
/// Defines an interface to be used as SNMap's "helper" object.
/// </summary>
public interface INodeInputHelper
{
    /// <summary>
    /// Sets the helper's context.
    /// </summary>
    void SetContext(INodeInputHelperContext context);
    
    /// <summary>
    /// Handles event triggered when a node is tapped.
    /// </summary>
    void OnNodeWasTapped(NodeInputHandler node);

    /// <summary>
    /// Handles event triggered when the map used by the SNMap changes, which can happen 
    /// multiple times within the same screen.  Helpers should use this method as an opportunity 
    /// to reset any states that take into consideration the current map and/or map nodes.
    /// </summary>
    void OnMapChanged();

    /// <summary>
    /// Sets where the camera should end up after it has finished snapping 
    /// horizontally from one map to the next.
    /// </summary>
    /// <param name="cameraPosition">The new position the camera should be pointing at.</param>
    void SetFinalCameraPosition(Vector3 cameraPosition);

    /// <summary>
    /// Gets the final position the SNMap is supposed to be located at.
    /// </summary>
    Vector3 GetFinalCameraPosition();

    /// <summary>
    /// Checks whether the SNMap is near its intended position.
    /// </summary>
    /// <param name="camera">The camera making the check.</param>
    bool IsNearFinalCameraPosition(Camera camera);

    /// <summary>
    /// Called when SNMap's HS position changes.
    /// </summary>
    void OnScrollUpdate();
    
    /// <summary>
    /// Updates the helper's internal state.
    /// </summary>
    /// <remarks>
    /// Note that the "inputPos" parameter is nullable because SNMap might invoke this 
    /// method with a null value when there is no input, but it still needs to update the helper.
    /// </remarks>
    /// <param name="inputPos">The input position to be used for processing input.</param>
    void Update(Vector3? inputPos);

    /// <summary>
    /// Called when the helper wants the map to scroll to a particular HS position.
    /// </summary>
    /// <param name="position">The position to HS to.</param>
    void ScrollMap(float position);
}
