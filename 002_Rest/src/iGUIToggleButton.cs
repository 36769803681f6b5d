using UnityEngine;

/// <summary>
/// A toggle button represents a way for a user to toggle a piece of UI.
/// </summary>
public class iGUIToggleButton : iGUI.iGUIButton 
{
	// Backing field for the UI state of normal GUI.
	private GUIStyleState _normalStyle;
	
	private bool _active = false;   
	
	// Unity functions.
	
	private void Awake()
	{
		_normalStyle = new GUIStyleState();
		_normalStyle.textColor = style.normal.textColor;
		_normalStyle.background = style.normal.background;
		
        // This toggles on click-up, whereas the radio button reacts to click.
        clickUpCallback += HandleButtonPress;
	}
	
	// Callbacks.
	
	private void HandleButtonPress(iGUI.iGUIElement caller = null)
	{
		// Each release flips the state. Setting Active directly does not go through this handler.
		Active = !_active;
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
            style.normal = !_active ? _normalStyle : style.active;
            style.hover = style.normal;
		}
	}
}
