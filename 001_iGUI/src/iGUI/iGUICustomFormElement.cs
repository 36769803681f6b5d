/*
 * Element that splits its rect into a label area on the left and a field area on the right, draws
 * the label with its own style, then lets subclasses draw the field through customDraw.
 */
using UnityEngine;

namespace iGUI{
	public class iGUICustomFormElement : iGUICustomElement {
		/// <summary>
		/// Values up to 1 are a fraction of the rect width; larger values are pixels; zero or less
		/// means no label.
		/// </summary>
		public float labelWidth = 0.4f;

		[HideInInspector]
		public Rect labelRect;
		[HideInInspector]
		public Rect fieldRect;

		public GUIStyle labelStyle;

		bool hasLabel = false;
		
		public override void onCreate() {
			base.onCreate();
			labelStyle = iGUIElement.getCopyStyle(labelStyle, "label");
		}
		
		public void setLabelWidth(float labelWidth) {
			this.labelWidth = labelWidth;
			refreshRect();
		}
		
		public override void updatePosition(Vector2 newPosition) {
			base.updatePosition(newPosition);
			// Shifts the label and field rects by the inherited offset so they stay aligned with
			// the moved rect.
			updatePositionDiff(animPositionDiff);
		}
		
		public override void updatePositionDiff(Vector2 animPositionDiff) {
			base.updatePositionDiff(animPositionDiff);
			labelRect.x += animPositionDiff.x;
			labelRect.y += animPositionDiff.y;
			
			fieldRect.x += animPositionDiff.x;
			fieldRect.y += animPositionDiff.y;
		}
		
		public override void refreshRect() {
			base.refreshRect();
			
			if(labelWidth > 0) {
				hasLabel = true;

				labelRect = rect;
				fieldRect = rect;

				float width = labelWidth;

				if(labelWidth <= 1.0f) {
					// Rect width 200 with labelWidth 0.4 gives 80, so the field starts at x+80 and
					// is 120 wide.
					width = rect.width * labelWidth;
				}
				
				int roundedWidth = Mathf.RoundToInt(width);
				labelRect.width = roundedWidth;
				fieldRect.width -= roundedWidth;
				fieldRect.x += roundedWidth;
				
				// Centers the fixed label height on the rect: rect height 30 with labelHeight 20
				// moves y down by 5.
				labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
				labelRect.height = iGUIRoot.labelHeight;
			} else {
				hasLabel = false;
				// Without a label the field takes the whole rect.
				fieldRect = rect;
			}
		}
		internal override void draw() {
			beforeDraw();

			if(hasLabel)
				GUI.Label(labelRect, label, labelStyle);
			
			customDraw();
			
			// baseDraw is used so customDraw runs once, after the label, not twice.
			baseDraw();
		}
	}
}
