/*
 * Receives drag start, drag, drag end and tap positions; ListenForGestureInput says whether they
 * are wanted.
 */
using UnityEngine;

public interface IGestureInputListener
{
    bool ListenForGestureInput { get; }
    void OnDragStartCallback(Vector3 currentPosition);
    void OnDragCallback(Vector3 lastPosition, Vector3 currentPosition);
    void OnDragEndCallback(Vector3 currentPosition);
    void OnTapCallback(Vector3 currentPosition);
}
