/*
 * Exposes the console's container, input field, buttons, list box and text area, all hidden from
 * the Inspector, on top of the Elements lifecycle hooks.
 */
using UnityEngine;
using iGUI;

public class ConsoleElements : Elements {

    [HideInInspector]
    public iGUIContainer ConsoleContainer;
    [HideInInspector]
    public iGUITextfield InputBox;
    [HideInInspector]
    public iGUIButton GoButton;
    [HideInInspector]
    public iGUIButton EmailButton;
    [HideInInspector]
    public iGUIButton ClearButton;
    [HideInInspector]
    public iGUIButton CloseButton;
    [HideInInspector]
    public iGUIListBox ScrollBox;
    [HideInInspector]
    public iGUITextarea ConsoleBox;

    /// <summary>
    /// This constructor does nothing, so any setup belongs in an override of Initialize.
    /// </summary>
    public ConsoleElements()
    {

    }
}
