using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// Typed to iGUITextureAnimation, so iGUIEventCallback handlers cannot be assigned here.
	/// </summary>
	public delegate void iGUIAnimationEventCallback(iGUITextureAnimation caller);
	public delegate void iGUIEventCallback(iGUIElement caller);
}
