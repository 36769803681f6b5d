/*
 * A meter that draws an empty box over the whole rect and a filled box whose length is in
 * proportion to value between min and max. refreshRect works out the inner bar area, inset by
 * borderOffset. draw clamps value and sizes the bar on each pass; vertical bars fill from the
 * bottom up, horizontal ones from the left.
 */
using UnityEngine;

namespace iGUI {
	public class iGUIPowerBar : iGUIElement {
		public Texture2D emptyTexture;
		public Texture2D barTexture;
		public RectOffset borderOffset;
		public float min;
		private Rect barRect;
		private float maxSize;
		public float max = 1f;
		public float value = 1f;
		public iGUILayout orientation = iGUILayout.Vertical;
		private float topAtMaxValue;
		
		private GUIStyle emptyStyle = new GUIStyle();
		private GUIStyle barStyle = new GUIStyle();
		
		protected override void beforeInit() {
			base.beforeInit();
			// Calling afterInit here assigns the textures to the styles already during beforeInit.
			afterInit();
		}
		
		protected override void afterInit () {
			base.afterInit ();
			emptyStyle.normal.background = emptyTexture;
			barStyle.normal.background = barTexture;
		}
		
		internal override void draw() {
			beforeDraw();
			
			if(value < min) {
				value = min;
			} else if(value > max) {
				value = max;
			}
			
			if(orientation == iGUILayout.Vertical) {
				// The fill fraction is (value-min)/(max-min). With min 0, max 10, value 5 and
				// maxSize 100, the height is 50 and y moves down 50, so the bar ends at the bottom
				// of the inner area.
				barRect.height = maxSize * ((value - min) / (max - min));
				barRect.y = topAtMaxValue + maxSize - barRect.height;
			} else {
				barRect.width = maxSize * ((value - min) / (max - min));
			}
			
			GUI.Box(rect, string.Empty, emptyStyle);
			GUI.Box(barRect, string.Empty, barStyle);
			
			base.draw();
		}

		public override void refreshRect() {
			base.refreshRect();
			barRect = rect;
			barRect.width -= borderOffset.left + borderOffset.right;
			barRect.height -= borderOffset.top + borderOffset.bottom;
			barRect.x += borderOffset.left;
			barRect.y += borderOffset.top;
			if(orientation == iGUILayout.Horizontal) {
				maxSize = barRect.width;
			} else {
				maxSize = barRect.height;
				topAtMaxValue = barRect.yMin;
			}
		}
	}
}
