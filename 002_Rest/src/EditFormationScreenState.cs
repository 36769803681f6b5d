/*
 * Declares a screen state for EditFormationScreenView that adds no members of its own and relies
 * entirely on the base ScreenState.
 */
using UnityEngine;

public class EditFormationScreenState : ScreenState<EditFormationScreenView>
{
	
}
