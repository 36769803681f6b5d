using iGUI;
using UnityEngine;

/// <summary>
/// Contains variables for placement of the Nexus Map Revive Confirmation Popup.
/// These must be serialized in the Editor, for the popup to have visibility
/// on these placement properties.
/// </summary>
public class NexusReviveConfirmationPopupElements : Elements
{
	/// <summary>
	/// Filled and positioned by the revive popup; the fields must stay serialized for that popup to
	/// find them.
	/// </summary>
	[HideInInspector] public iGUILabel WindowTitle;
	[HideInInspector] public iGUILabel WindowMessage;
	[HideInInspector] public iGUILabel TapAnywhereToContinue;
}
