// Engine stand-in: Unity's GUISkin, the set of styles GUI controls use by default.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : ScriptableObject
	{
		public GUISkin()
		{
			// Each style here gets fixed padding, alignment and text colour set in code, while
			// Unity's default game skin takes its styles from built-in resources.
			box = Style("box", TextAnchor.UpperCenter, 4, false);
			button = Style("button", TextAnchor.MiddleCenter, 4, false);
			toggle = Style("toggle", TextAnchor.UpperLeft, 4, false);
			label = Style("label", TextAnchor.UpperLeft, 3, true);
			textField = Style("textfield", TextAnchor.UpperLeft, 3, false);
			textArea = Style("textarea", TextAnchor.UpperLeft, 3, true);
			window = Style("window", TextAnchor.UpperCenter, 8, false);
			window.border = new RectOffset(8, 8, 18, 8);
			window.padding = new RectOffset(8, 8, 18, 8);
			horizontalSlider = Fixed("horizontalslider", 0f, 12f);
			horizontalSliderThumb = Fixed("horizontalsliderthumb", 10f, 12f);
			verticalSlider = Fixed("verticalslider", 12f, 0f);
			verticalSliderThumb = Fixed("verticalsliderthumb", 12f, 10f);
			horizontalScrollbar = Fixed("horizontalscrollbar", 0f, 15f);
			horizontalScrollbarThumb = Fixed("horizontalscrollbarthumb", 0f, 13f);
			verticalScrollbar = Fixed("verticalscrollbar", 15f, 0f);
			verticalScrollbarThumb = Fixed("verticalscrollbarthumb", 13f, 0f);
			scrollView = Style("scrollview", TextAnchor.UpperLeft, 0, false);
		}

		private static GUIStyle Style(string name, TextAnchor alignment, int padding, bool wordWrap)
		{
			GUIStyle style = new GUIStyle { name = name, alignment = alignment, wordWrap = wordWrap, padding = new RectOffset(padding, padding, padding, padding) };
			style.normal.textColor = new Color(0.9f, 0.9f, 0.9f, 1f);
			return style;
		}

		private static GUIStyle Fixed(string name, float width, float height) { return new GUIStyle { name = name, fixedWidth = width, fixedHeight = height }; }

		public Font font { get; set; }
		public GUIStyle box { get; set; }
		public GUIStyle button { get; set; }
		public GUIStyle toggle { get; set; }
		public GUIStyle label { get; set; }
		public GUIStyle textField { get; set; }
		public GUIStyle textArea { get; set; }
		public GUIStyle window { get; set; }
		public GUIStyle horizontalSlider { get; set; }
		public GUIStyle horizontalSliderThumb { get; set; }
		public GUIStyle verticalSlider { get; set; }
		public GUIStyle verticalSliderThumb { get; set; }
		public GUIStyle horizontalScrollbar { get; set; }
		public GUIStyle horizontalScrollbarThumb { get; set; }
		public GUIStyle verticalScrollbar { get; set; }
		public GUIStyle verticalScrollbarThumb { get; set; }
		public GUIStyle scrollView { get; set; }
		public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];
		public GUISettings settings { get; } = new GUISettings();

		private IEnumerable<GUIStyle> All()
		{
			yield return box; yield return button; yield return toggle; yield return label; yield return textField; yield return textArea;
			yield return window; yield return horizontalSlider; yield return horizontalSliderThumb; yield return verticalSlider; yield return verticalSliderThumb;
			yield return horizontalScrollbar; yield return horizontalScrollbarThumb; yield return verticalScrollbar; yield return verticalScrollbarThumb; yield return scrollView;
			if (customStyles != null) foreach (GUIStyle s in customStyles) yield return s;
		}

		/// <summary>The style of that name (case does not matter), or null.</summary>
		public GUIStyle FindStyle(string styleName)
		{
			foreach (GUIStyle s in All())
				if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
			return null;
		}

		/// <summary>The style of that name; a missing one is reported and GUIStyle.none given.</summary>
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s = FindStyle(styleName);
			if (s != null) return s;
			Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return GUIStyle.none;
		}
	}
}
