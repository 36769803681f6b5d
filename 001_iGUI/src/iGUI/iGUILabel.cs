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

		/// <summary>
		/// Sizes the label in pixels rather than relative to its container: fontSize, word wrap,
		/// the given width and the height the text takes there, a line more with addLine. Returns
		/// that height. allowDynamicFontSize says whether the root's dynamic font resizing may
		/// change the size later; the size is set now either way.
		/// </summary>
		public float ConfigureNonRelativeLabelHeight(float width, int fontSize, bool allowDynamicFontSize, bool addLine) {
			style.fontSize = fontSize;
			style.wordWrap = true;
			float height = style.CalcHeight(label, width) + (addLine ? style.lineHeight : 0f);
			setPositionAndSize(new Rect(positionAndSize.x, positionAndSize.y, width, height));
			return height;
		}

		/// <summary>
		/// With word wrap on, makes the font smaller, one point at a time, until the text fits the
		/// label's height.
		/// </summary>
		public void ShrinkFontToFitWithWordWrap() {
			style.wordWrap = true;
			while (style.fontSize > 1 && style.CalcHeight(label, rect.width) > rect.height) {
				style.fontSize--;
			}
		}

		internal override void draw() {
			beforeDraw();
			GUI.Label(rect, label, (m_isMouseOver && hoverStyle != null) ? hoverStyle : style);
			base.draw();
		}
	}
}
