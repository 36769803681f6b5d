/*
 * Accepts an x velocity below -400 px/s that is below -5 times the absolute y velocity.
 */
using UnityEngine;

namespace iGUI
{
	public class SwipeRight : GestureRecognitor
	{
		public override bool validateGesture(){
			return GestureManager.velocityVector.x  < -400  && GestureManager.velocityVector.x  < Mathf.Abs(GestureManager.velocityVector.y)* -5;
		}
	}
}
