/*
 * Accepts a y velocity above 400 px/s that exceeds five times the absolute x velocity.
 */
using UnityEngine;

namespace iGUI
{
	public class SwipeDown : GestureRecognitor
	{
		public override bool validateGesture(){
			return GestureManager.velocityVector.y  > 400 && GestureManager.velocityVector.y  > Mathf.Abs(GestureManager.velocityVector.x)*5 ;
		}
	}
}
