/*
 * Tap: under 0.5 s, with summed |x|+|y| movement below 0.15 × dpi clamped to 150–300, e.g. 22.5 px
 * at dpi 100.
 */
using UnityEngine;

namespace iGUI
{
	public class SingleTap : GestureRecognitor
	{
		public override bool validateGesture(){
			return GestureManager.totalDeltaTime < 0.5f && (Mathf.Abs(GestureManager.totalDeltaPosition.x) + Mathf.Abs(GestureManager.totalDeltaPosition.y)) <0.15f * Mathf.Clamp(iGUI.iGUIRoot.dpi, 150, 300);
		}
	}
}
