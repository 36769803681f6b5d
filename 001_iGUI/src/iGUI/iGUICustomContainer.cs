/*
 * Container whose draw and refreshRect run fixed sequences with empty virtual hooks around item
 * drawing and item initialisation, so subclasses can add work without rewriting either sequence.
 */
using UnityEngine;

namespace iGUI{
	public class iGUICustomContainer : iGUIContainer {
		
		internal override void draw() {
			beforeDraw();
			
			beforeDrawItems ();
			drawItems();
			afterDrawItems ();

			// Runs the plain element drawing after the items, not iGUICustomElement's customDraw
			// path.
			baseDraw();
		}

		protected virtual void beforeDrawItems() {
			
		}

		protected virtual void afterDrawItems() {
			
		}

		public override void refreshRect() {
			rect = generateRect(containerRect, positionAndSize, false);	
			// The center is taken from the freshly generated rect before the items are fetched and
			// initialised.
			m_center = iGUIElement.getRectCenter(rect);
			
			fetchItems(ignoreDisabledElements);
			beforeInitItems ();
			initItems();
			afterInit();
			afterInitItems ();
		}
		
		protected virtual void beforeInitItems() {
			
		}
		
		protected virtual void afterInitItems() {
			
		}
	}
}
