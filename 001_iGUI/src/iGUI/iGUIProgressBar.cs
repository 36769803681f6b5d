using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// A bar filled from the left by the share of value between min and max.
	/// </summary>
	public class iGUIProgressBar : iGUIElement
	{
		public float min;
		public float max = 1f;
		public float value;
		public GUIStyle style = new GUIStyle();
		public GUIStyle barStyle = new GUIStyle();

		public override void onCreate() {
			base.onCreate();
			style = getCopyStyle(style, "horizontalSlider");
			barStyle = getCopyStyle(barStyle, "ProgressBar", "box");
		}

		internal override void draw() {
			beforeDraw();
			GUI.Box(rect, label, style);
			// For example min 0, max 10 and value 5 fill half the width.
			Rect barRect = rect;
			barRect.width = rect.width * Mathf.Clamp01((value - min) / (max - min));
			GUI.Box(barRect, string.Empty, barStyle);
			base.draw();
		}
	}
}
