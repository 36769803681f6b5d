using UnityEngine;

/// <summary>
/// A radio button represents a way for a user to select between multiple mutually exclusive options
/// using a customizable GUI.
/// </summary>
public class iGUIRadioButton : iGUI.iGUIButton 
{
    // Backing field for the UI state of normal GUI.
    private GUIStyleState _normalStyle;

    private bool _active = false;   
    // Backing field for the 'mutually exclusive buttons'.
    [SerializeField]
    private iGUIRadioButton[] _otherButtons;

    // Unity functions.

    private void Awake()
    {
        // The original normal look is copied here so it can be restored when the button is
        // deactivated.
        _normalStyle = new GUIStyleState();
        _normalStyle.textColor = style.normal.textColor;
        _normalStyle.background = style.normal.background;

        clickCallback += HandleButtonPress;
    }
    
    /// <summary>
    /// Sets the radio buttons that all hold mutually exclusive states.
    /// </summary>
    /// <param name="otherButtons">Array of mutually exclusive buttons.</param>
    public void SetOtherButtons(iGUIRadioButton[] otherButtons)
    {
        _otherButtons = otherButtons;
    }

    // Callbacks.

    private void HandleButtonPress(iGUI.iGUIElement caller = null)
    {
        Active = true;
        // Deactivate the all the other buttons in this group
        foreach (var button in _otherButtons)
        {
            // _otherButtons must be set before a click. If the group contains this button, it
            // stays active because it equals itself.
            button.Active = button == this;
        }
    }

    // Public API.

    public bool Active
    {
        get
        {
            return _active;
        }
        set
        {
            _active = value;
            // Hover always mirrors the current normal state, so the active look persists under the
            // pointer.
            style.normal = !_active ? _normalStyle : style.active;
            style.hover = style.normal;
        }
    }
}
