/*
 * Resets an element's background to white when the action runs.
 */
using iGUI;
using UnityEngine;

internal class SetElementToWhiteOnMouseOutAction : iGUIAction
{
	public override void act(iGUIElement caller)
	{
		caller.backgroundColor = Color.white;
	}
}
