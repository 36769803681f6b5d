using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// An image stretched over the rect with its borders kept at their size.
	/// </summary>
	public class iGuiNineSlice : iGUIElement
	{
		public Texture2D image;
		public RectOffset border = new RectOffset();

		GUIStyle style = new GUIStyle();

		internal override void draw() {
			beforeDraw();
			style.normal.background = image;
			style.border = border;
			GUI.Box(rect, label, style);
			base.draw();
		}
	}
}
