/*
 * Accepts a y velocity below -400 px/s that is below -5 times the absolute x velocity.
 */
using UnityEngine;

namespace iGUI
{
	public class SwipeUp : GestureRecognitor
	{
		public override bool validateGesture(){
			return GestureManager.velocityVector.y < -400 && GestureManager.velocityVector.y < Mathf.Abs(GestureManager.velocityVector.x)*-5 ;
		}
	}
}
