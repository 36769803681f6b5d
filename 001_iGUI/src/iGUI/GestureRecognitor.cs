using UnityEngine;
namespace iGUI
{
	/// <summary>
	/// Base for one gesture test, which reads GestureManager's static state.
	/// </summary>
	public abstract class GestureRecognitor
	{
		public abstract bool validateGesture();

	}
}
