/*
 * Counts a numeric label down from value at rotationSpeed units per second while the inherited
 * rotate flag is set. Once value drops below zero it disables itself and fires the Complete event,
 * completeCallback and the onComplete actions, in that order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace iGUI{
	public class iGUICountdown : iGUILoadingIndicator {
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback completeCallback;
		
		public iGUIAction[] onComplete = new iGUIAction[0];
		
		public float value = 9.0f;
		
		int intValue;
		float diff;
		
		public override void onCreate() {
			base.onCreate();
			// The first draw is not yet run, so truncation is used here: the default 9.0 shows
			// "9".
			intValue = (int)value;
			label.text = intValue.ToString();
		}
		
		public override List<string> getEventNames() {
			base.getEventNames();
			
			eventNames.Add("Complete");
		
			return eventNames;
		}
		
		protected override void afterInit() {
			base.afterInit();
			initActions(onComplete);
		}
		
		protected override void generateLabelStyle() {
			labelStyle.alignment = TextAnchor.MiddleCenter;
			labelStyle.clipping = TextClipping.Overflow;
			
			float rectHeight = iGUIElement.inputValueToRectValue(containerRect.height, positionAndSize.height, false);
			
			// Font size follows the rect height: 100 pixels gives 70 on non-touch devices, or
			// height times dynamicFontSize on touch devices.
			if(!iGUIRoot.isTouchDevice)
				labelStyle.fontSize = Mathf.RoundToInt(rectHeight * 0.7f);
			else
				labelStyle.fontSize = Mathf.RoundToInt(rectHeight * dynamicFontSize);
		}
		
		internal override void draw() {
			if(isRotate) {
				diff = rotationSpeed * root.deltaTime;
				value -= diff;
				
				// Adding 1 before truncating rounds the shown number up, so value 8.3 shows 9 and
				// 0.2 shows 1.
				intValue = (int) (value + 1);
				label.text = intValue.ToString();
			}
			// Returning here skips base.draw, so the label is not drawn on the completing frame.
			if(value < 0) {
				setEnabled(false);
				executeEvent("Complete");
				if(completeCallback != null)
					completeCallback(this);
				executeActions(onComplete);
				return;
			}
			
			base.draw();
		}
		
		/// <summary>
		/// The label text is only refreshed inside draw while rotating.
		/// </summary>
		public void startCountdown(int startValue) {
			this.value = startValue;
			setEnabled(true);
		}
	}
}
