/*
 * Holds a single Inspector-hidden reference to a background image.
 */
using UnityEngine;

public class ScrimElements : Elements {
    [HideInInspector]
    public iGUI.iGUIImage BackgroundImage;
}
