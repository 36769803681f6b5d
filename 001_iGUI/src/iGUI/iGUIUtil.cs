/*
 * Static GUI helpers: HSV conversion and blending for colors, a two-axis immediate-mode slider,
 * scaling of points and rects about a pivot, and a cached notch offset. rgbaToHsva produces the
 * HSVA vectors that lerpHsva blends and converts back to a Color. scaleRect builds on scalePoint,
 * and descalePoint undoes scalePoint. slider2D is called on every GUI pass and carries its drag
 * state in a static offset between calls.
 */
using UnityEngine;
using System;

namespace iGUI
{
	public class iGUIUtil
	{
		
		/// <summary>
		/// Hint passed to GetControlID, so every slider2D call draws its control ID from the same
		/// hint.
		/// </summary>
		private static int slider2Dhash = -1207947501;
		/// <summary>
		/// Grab offset between the mouse and the thumb's top-left corner. MouseDown sets it and
		/// MouseDrag reads it. It is static, so all slider2D controls share it, and only the
		/// control holding hotControl reads it.
		/// </summary>
		private static Vector2 offset;

		/// <summary>
		/// notchXOffset holds queryNotchOffset's result, and initNotchOffset stays true until
		/// getNotchOffset first fills it.
		/// </summary>
		private static int notchXOffset;
		private static bool initNotchOffset = true;

		private static int queryNotchOffset ()
		{
			return 0;
		}

		/// <summary>
		/// Hue is in sextant units from 0 up to 6, not degrees; saturation and value are in 0..1.
		/// Example: (1, 0.5, 0) has max 1, min 0 and c 1, so h = 0.5, s = 1, v = 1.
		/// </summary>
		public static Vector3 rgbToHsv (Color rgb)
		{
			float max = Mathf.Max (Mathf.Max (rgb.r, rgb.g), rgb.b);
			float min = Mathf.Min (Mathf.Min (rgb.r, rgb.g), rgb.b);
			float c = max - min;
			float h = 0;
			if (c == 0) {
				h = 0;
			} else if (max == rgb.r) {
				// C# % keeps the sign, so (1, 0, 0.5) gives h = -0.5 here, and the wrap below
				// turns it into 5.5.
				h = ((rgb.g - rgb.b) / c) % 6;
			} else if (max == rgb.g) {
				h = (rgb.b - rgb.r) / c + 2;
			} else {
				h = (rgb.r - rgb.g) / c + 4;
			}
			float v = max;
			float s = 0;
			// Gray and black get saturation 0, which also avoids dividing by a zero v.
			if (c == 0 || v == 0) {
				s = 0;
			} else {
				s = c / v;
			}
			if (h < 0) {
				h += 6;
			}
			return new Vector3 (h, s, v);
		}


		public static Vector4 rgbaToHsva (Color color)
		{
			Vector3 hsv = rgbToHsv (color);
			return new Vector4 (hsv.x, hsv.y, hsv.z, color.a);
		}

		/// <summary>
		/// Lerps in HSVA space, then converts back to RGB. The integer part of hue picks one edge
		/// between neighbouring pure hues and the fraction blends along it. Saturation then blends
		/// from white toward that hue, and value darkens toward black. Example: hue 1.5, s 1, v 1
		/// lands halfway from yellow to green, giving (0.5, 1, 0).
		/// </summary>
		public static Color lerpHsva (Vector4 fromHsva, Vector4 toHsva, float t)
		{
			Vector4 hsva = Vector4.Lerp (fromHsva, toHsva, t);
			int i = (int)hsva.x;
			Color fromHsvColor = Color.white;
			Color toHsvColor = Color.white;
			switch (i) {
			case 0:
				fromHsvColor = Color.red;
				toHsvColor = new Color (1, 1, 0, 1);
				break;
			case 1:
				fromHsvColor = new Color (1, 1, 0, 1);
				toHsvColor = Color.green;
				break;
			case 2:
				fromHsvColor = Color.green;
				toHsvColor = new Color (0, 1, 1, 1);
				break;
			case 3:
				fromHsvColor = new Color (0, 1, 1, 1);
				toHsvColor = Color.blue;
				break;
			case 4:
				fromHsvColor = Color.blue;
				toHsvColor = new Color (1, 0, 1, 1);
				break;
			case 5:
				fromHsvColor = new Color (1, 0, 1, 1);
				toHsvColor = Color.red;
				break;
            // An integer part outside 0..5, such as a hue of exactly 6, gives plain red.
            default:
                fromHsvColor = Color.red;
                toHsvColor = Color.red;
                break;
			}
			
			Color colorRgb = Color.Lerp (fromHsvColor, toHsvColor, (hsva.x - i));
			Color outC = Color.Lerp (Color.white, colorRgb, hsva.y);
			// Value 1 leaves the color as it is, and value 0 gives black.
			outC = Color.Lerp (outC, Color.black, 1 - hsva.z);
			outC.a = hsva.w;
			return outC;
		}

		private static void swap (ref float f1, ref float f2)
		{
			float tf = f1;
			f1 = f2;
			f2 = tf;
		}

		/// <summary>
		/// Call it on every GUI pass with the current value and keep the returned value. The range
		/// maps linearly onto rect minus bgStyle padding, with min at the top-left because GUI y
		/// grows downward.
		/// </summary>
		public static Vector2 slider2D (Rect rect, Vector2 value, Vector2 max, Vector2 min, GUIStyle bgStyle, GUIStyle thumbStyle)
		{
			// A missing style returns the value unchanged, without taking a control ID.
			if (bgStyle == null)
				return value;
			if (thumbStyle == null)
				return value;

			int controlID = GUIUtility.GetControlID (slider2Dhash, FocusType.Native);

			// Orders each axis so min <= max for scale and Clamp. The vectors are passed by value,
			// so the caller's vectors stay unchanged.
			if (max.x < min.x)
				swap (ref max.x, ref min.x);
			if (max.y < min.y)
				swap (ref max.y, ref min.y);

			// Pixels per value unit. Example: width 110 with padding 5 and 5 and a range of 0..100
			// gives 1 pixel per unit.
			Vector2 scale = new Vector2 ((rect.width - (bgStyle.padding.right + bgStyle.padding.left)) / (max.x - min.x),
				                (rect.height - (bgStyle.padding.top + bgStyle.padding.bottom)) / (max.y - min.y));
			// An unset fixed size (0) falls back to the style's padding size.
			float thumbHeight = thumbStyle.fixedHeight == 0.0f ? thumbStyle.padding.vertical : thumbStyle.fixedHeight;
			float thumbWidth = thumbStyle.fixedWidth == 0.0f ? thumbStyle.padding.horizontal : thumbStyle.fixedWidth;
			// Centers the thumb on the value. With the example above, rect.x 0, value.x 50 and
			// thumbWidth 10, x = 0 + 50 - 5 + 5 - 0 = 50.
			Rect thumbRect = new Rect (
				                 rect.x + value.x * scale.x - thumbWidth / 2 + bgStyle.padding.left - min.x * scale.x,
				                 rect.y + value.y * scale.y - thumbHeight / 2 + bgStyle.padding.top - min.y * scale.y,
				                 thumbWidth,
				                 thumbHeight);
			
			Event current = Event.current;
			switch (current.GetTypeForControl (controlID)) {
			case EventType.MouseDown:
				if (rect.Contains (current.mousePosition)) {
					// Taking hotControl routes later drag and up events to this control even when
					// the mouse leaves rect.
					GUIUtility.hotControl = controlID;
					if (thumbRect.Contains (current.mousePosition)) {
						// Keeps where the thumb was grabbed, so dragging moves it without a jump.
						offset = new Vector2 (current.mousePosition.x - thumbRect.x, current.mousePosition.y - thumbRect.y);
						
					} else {
						offset = new Vector2 (7, 7);
						// Inverse of the thumbRect formula: a click on the track moves the thumb
						// to the click, clamped to the range.
						value.x = (current.mousePosition.x - rect.x - offset.x + thumbWidth / 2 - bgStyle.padding.left) / scale.x + min.x;
						value.y = (current.mousePosition.y - rect.y - offset.y + thumbHeight / 2 - bgStyle.padding.top) / scale.y + min.y;
						value.x = Mathf.Clamp (value.x, min.x, max.x);
						value.y = Mathf.Clamp (value.y, min.y, max.y);
					}
					// Consumes the click so other controls do not react to it.
					Event.current.Use ();
				}
				break;
			case EventType.MouseUp:
				// Releases hotControl only if this slider holds it.
				if (GUIUtility.hotControl == controlID) {
					GUIUtility.hotControl = 0;
				}
				break;
			case EventType.MouseDrag:
				if (GUIUtility.hotControl == controlID) {
					// Inverse of the thumbRect formula using the grab offset. If the mouse has not
					// moved since MouseDown, this returns the starting value.
					value.x = (current.mousePosition.x - rect.x + thumbWidth / 2 - offset.x - bgStyle.padding.left) / scale.x + min.x;
					value.y = (current.mousePosition.y - rect.y + thumbHeight / 2 - offset.y - bgStyle.padding.top) / scale.y + min.y;
					value.x = Mathf.Clamp (value.x, min.x, max.x);
					value.y = Mathf.Clamp (value.y, min.y, max.y);
				}
				break;
			case EventType.Repaint:
				// Drawn only on Repaint; the thumb comes after the background so it sits on top.
				bgStyle.Draw (rect, GUIContent.none, controlID);
				thumbStyle.Draw (thumbRect, GUIContent.none, controlID);
				break;
			}
			return value;
		}
		
		/// <summary>
		/// Moves the top-left corner about pivot and multiplies the size. Example: rect (20, 10,
		/// 40, 20), pivot (10, 10), scale 2 gives (30, 10, 80, 40).
		/// </summary>
		public static Rect scaleRect (Rect source, Vector2 pivot, float scale)
		{
			Vector2 pos = scalePoint (new Vector2 (source.x, source.y), pivot, scale);
			source.x = pos.x;
			source.y = pos.y;
			source.width = scale * source.width;
			source.height = scale * source.height;
			return source;
		}


		public static Vector2 scalePoint (Vector2 source, Vector2 pivot, float scale)
		{
			return (source - pivot) * scale + pivot;
		}

		/// <summary>
		/// Inverse of scalePoint for a nonzero scale: (30, 10) with pivot (10, 10) and scale 2 maps
		/// back to (20, 10).
		/// </summary>
		public static Vector2 descalePoint (Vector2 source, Vector2 pivot, float scale)
		{
			return (source - pivot) * (1f / scale) + pivot;
		}

		public static int getNotchOffset ()
		{			
			// The first call asks queryNotchOffset, and later calls return the cached value.
			if (initNotchOffset) {
				initNotchOffset = false;
				notchXOffset = queryNotchOffset ();
			}
			return notchXOffset;
		}


	}
}
