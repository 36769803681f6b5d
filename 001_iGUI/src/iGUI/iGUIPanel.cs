using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// A container drawn as a box under its items.
	/// </summary>
	public class iGUIPanel : iGUIContainer
	{
		public GUIStyle style = new GUIStyle();

		public override void onCreate() {
			base.onCreate();
			style = getCopyStyle(style, "box");
		}

		internal override void draw() {
			beforeDraw();
			GUI.Box(rect, label, style);
			base.draw();
		}
	}
}
