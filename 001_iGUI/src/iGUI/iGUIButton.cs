/*
 * Draws a Unity GUI button and turns a press on it into three events. Each event runs the named
 * handler, the callback and the action list, in that order. ClickDown comes from the raw
 * MouseDown. Click and ClickUp come when GUI.Button reports the release. A passive button still
 * draws but raises none of them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace iGUI
{
	/// <summary>
	/// A GUI.Button: a press inside it is ClickDown, the release inside it after a press is Click
	/// (on touch screens only when it was a tap) and then ClickUp.
	/// </summary>
	public class iGUIButton : iGUIElement
	{
		[NonSerialized, HideInInspector]
		public iGUIEventCallback clickDownCallback;
		[NonSerialized, HideInInspector]
		public iGUIEventCallback clickCallback;
		[NonSerialized, HideInInspector]
		public iGUIEventCallback clickUpCallback;

		public iGUIAction[] onClickDown = new iGUIAction[0];
		public iGUIAction[] onClick = new iGUIAction[0];
		public iGUIAction[] onClickUp = new iGUIAction[0];

		public GUIStyle style = new GUIStyle();

		public override void onCreate() {
			base.onCreate();
			style = getCopyStyle(style, "button");
		}

		public override List<string> getEventNames() {
			base.getEventNames();
			eventNames.Add("ClickDown");
			eventNames.Add("Click");
			eventNames.Add("ClickUp");
			return eventNames;
		}

		protected override void afterInit() {
			initActions(onClickDown);
			initActions(onClick);
			initActions(onClickUp);
		}

		internal override void draw() {
			beforeDraw();
			// Checked before GUI.Button, which uses the MouseDown event it takes, so e.type would
			// no longer read MouseDown afterwards.
			if (!passive && e.type == EventType.MouseDown && getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI2D)) {
				executeEvent("ClickDown");
				if (clickDownCallback != null) {
					clickDownCallback(this);
				}
				executeActions(onClickDown);
			}
			if (GUI.Button(rect, label, style) && !passive) {
				// On a touch screen, a press that was not a tap, such as a drag ending on the
				// button, gives ClickUp without Click.
				if (isTapped || !iGUIRoot.hasTouch) {
					executeEvent("Click");
					if (clickCallback != null) {
						clickCallback(this);
					}
					executeActions(onClick);
				}
				executeEvent("ClickUp");
				if (clickUpCallback != null) {
					clickUpCallback(this);
				}
				executeActions(onClickUp);
			}
			base.draw();
		}
	}
}
