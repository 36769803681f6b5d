using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// A GUI.Label of the element's label, drawn with hoverStyle while the pointer is over it.
	/// </summary>
	public class iGUILabel : iGUIElement
	{
		public GUIStyle style = new GUIStyle();
		public GUIStyle hoverStyle;

		public override void onCreate() {
			base.onCreate();
			style = getCopyStyle(style, "label");
		}

		internal override void draw() {
			beforeDraw();
			GUI.Label(rect, label, (m_isMouseOver && hoverStyle != null) ? hoverStyle : style);
			base.draw();
		}
	}
}
