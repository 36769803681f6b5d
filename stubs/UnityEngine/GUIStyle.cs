// Engine stand-in: Unity's GUIStyle. It keeps what is set on it, measures text by a plain estimate and draws nothing.
using System;

namespace UnityEngine
{
	public class GUIStyle
	{
		private static GUIStyle s_None;

		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			// A null source leaves a default style here, with nothing reported, while Unity logs
			// an error and copies its not-found style instead.
			if (other == null) return;
			name = other.name;
			normal = other.normal.Copy(); hover = other.hover.Copy(); active = other.active.Copy(); focused = other.focused.Copy();
			onNormal = other.onNormal.Copy(); onHover = other.onHover.Copy(); onActive = other.onActive.Copy(); onFocused = other.onFocused.Copy();
			border = other.border.Copy(); margin = other.margin.Copy(); padding = other.padding.Copy(); overflow = other.overflow.Copy();
			font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment;
			wordWrap = other.wordWrap; richText = other.richText; clipping = other.clipping; contentOffset = other.contentOffset;
			fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight; stretchWidth = other.stretchWidth; stretchHeight = other.stretchHeight;
		}

		public static GUIStyle none { get { return s_None ?? (s_None = new GUIStyle()); } }

		public string name { get; set; } = string.Empty;
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public GUIStyleState hover { get; set; } = new GUIStyleState();
		public GUIStyleState active { get; set; } = new GUIStyleState();
		public GUIStyleState focused { get; set; } = new GUIStyleState();
		public GUIStyleState onNormal { get; set; } = new GUIStyleState();
		public GUIStyleState onHover { get; set; } = new GUIStyleState();
		public GUIStyleState onActive { get; set; } = new GUIStyleState();
		public GUIStyleState onFocused { get; set; } = new GUIStyleState();
		public RectOffset border { get; set; } = new RectOffset();
		public RectOffset margin { get; set; } = new RectOffset();
		public RectOffset padding { get; set; } = new RectOffset();
		public RectOffset overflow { get; set; } = new RectOffset();
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
		public bool richText { get; set; }
		public TextClipping clipping { get; set; }
		public Vector2 contentOffset { get; set; }
		public float fixedWidth { get; set; }
		public float fixedHeight { get; set; }
		public bool stretchWidth { get; set; } = true;
		public bool stretchHeight { get; set; }

		/// <summary>The font size used to measure: the style's own, else the font's, else 13.</summary>
		private float MeasureSize { get { return fontSize > 0 ? fontSize : (font != null && font.fontSize > 0 ? font.fontSize : 13); } }

		/// <summary>Height of one line of text: 1.2 times the font size, rounded.</summary>
		public float lineHeight { get { return Mathf.Round(MeasureSize * 1.2f); } }

		/// <summary>Plain estimate: every character is half the font size wide; lines are lineHeight apart.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			// Size comes from a fixed per-character estimate here, not from font glyph metrics as
			// in Unity: 10 characters at size 13 with padding 3 on every side give 10 × 6.5 + 6 =
			// 71 wide and 16 + 6 = 22 high.
			string[] lines = (content == null || content.text == null ? string.Empty : content.text).Split('\n');
			int longest = 0;
			foreach (string line in lines) longest = Math.Max(longest, line.Length);
			float w = longest * MeasureSize * 0.5f, h = lines.Length * lineHeight;
			if (content != null && content.image != null) { w += content.image.width; h = Math.Max(h, content.image.height); }
			w += padding.horizontal; h += padding.vertical;
			return new Vector2(fixedWidth != 0f ? fixedWidth : w, fixedHeight != 0f ? fixedHeight : h);
		}

		/// <summary>The height the content takes at the given width, wrapping lines when wordWrap is on.</summary>
		public float CalcHeight(GUIContent content, float width)
		{
			if (fixedHeight != 0f) return fixedHeight;
			string text = content == null || content.text == null ? string.Empty : content.text;
			float available = Math.Max(width - padding.horizontal, 1f), charWidth = MeasureSize * 0.5f;
			int count = 0;
			foreach (string line in text.Split('\n'))
				count += wordWrap ? Math.Max(1, (int)Math.Ceiling(line.Length * charWidth / available)) : 1;
			return count * lineHeight + padding.vertical;
		}

		/// <summary>
		/// Every Draw overload has an empty body in this stub, so nothing is painted, while Unity
		/// draws the style's background and content.
		/// </summary>
		public void Draw(Rect position, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) { }
		public void Draw(Rect position, string text, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) { }
		public void Draw(Rect position, GUIContent content, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) { }
		public void Draw(Rect position, GUIContent content, int controlID) { }
		public void Draw(Rect position, GUIContent content, int controlID, bool on) { }

		public override string ToString() { return "GUIStyle '" + name + "'"; }
	}
}
