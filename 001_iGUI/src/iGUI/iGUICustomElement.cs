/*
 * Element whose draw runs the customDraw hook between beforeDraw and the inherited drawing.
 */
using UnityEngine;

namespace iGUI {
	public class iGUICustomElement : iGUIElement {
		internal override void draw() {
			beforeDraw();
			customDraw();
			
			base.draw();
		}

		/// <summary>
		/// Lets subclasses finish drawing without calling customDraw again.
		/// </summary>
		internal void baseDraw() {
			base.draw();
		}
		
		protected virtual void customDraw() {
			
		}
	}
}
