/*
 * Accepts an x velocity above 400 px/s that exceeds five times the absolute y velocity.
 */
using UnityEngine;

namespace iGUI
{
	public class SwipeLeft : GestureRecognitor
	{
		public override bool validateGesture(){
			return GestureManager.velocityVector.x  > 400  && GestureManager.velocityVector.x  > Mathf.Abs(GestureManager.velocityVector.y)*5 ;
		}
	}
}
