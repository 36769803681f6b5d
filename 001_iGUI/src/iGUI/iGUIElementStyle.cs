/*
 * Delegate shape that produces a GUIContent for the calling iGUIElement.
 */
using UnityEngine;

namespace iGUI
{
	public delegate GUIContent iGUICustomContent(iGUIElement caller);
}
