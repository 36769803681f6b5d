/*
 * Lets other code subscribe to a before-draw event and read the scroll area as a Rect.
 */
using System;
using UnityEngine;

public interface IExposedBeforeDraw
{
    event Action OnBeforeDraw;
    Rect GetScrollArea();
}
