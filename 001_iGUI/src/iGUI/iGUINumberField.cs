using UnityEngine;
using System;
using System.Collections.Generic;

namespace iGUI
{
	/// <summary>
	/// A numeric textbox that serves as input for parts of the program that expects numeric values.
	/// </summary>
	public class iGUINumberField : iGUIElement
	{
		/// <summary>
		/// Events that will occur when the iGUINumberField is focused.
		/// </summary>
		public iGUIAction[] onFocus = new iGUIAction[ 0 ];
		/// <summary>
		/// Events that will occur when the iGUINumberField is unfocused.
		/// </summary>
		public iGUIAction[] onBlur = new iGUIAction[ 0 ];
		/// <summary>
		/// Events that will occur when the Enter key is pressed while iGUINumberField is focused.
		/// </summary>
		public iGUIAction[] onEnterKey = new iGUIAction[ 0 ];
		/// <summary>
		/// Events that will occur when the Tab key is pressed while iGUINumberField is focused.
		/// </summary>
		public iGUIAction[] onTabKey = new iGUIAction[ 0 ];
		/// <summary>
		/// Events that will occur when the current value is changed.
		/// </summary>
		public iGUIAction[] onValueChange = new iGUIAction[ 0 ];
		
		/// <summary>
		/// iGUIEventCallback that will occur when the iGUINumberField is focused.
		/// This property is not serialized, so you need to set it through script.
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback focusCallback;
		
		/// <summary>
		/// iGUIEventCallback that will occur when the iGUINumberField is unfocused.
		/// This property is not serialized, so you need to set it through script.
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback blurCallback;
		
		/// <summary>
		/// iGUIEventCallback that will occur when the Enter key is pressed while iGUINumberField is focused.
		/// This property is not serialized, so you need to set it through script.
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback enterKeyCallback;
		
		/// <summary>
		/// iGUIEventCallback that will occur when the Tab key is pressed while iGUINumberField is focused.
		/// This property is not serialized, so you need to set it through script.
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback tabKeyCallback;
		
		/// <summary>
		/// iGUIEventCallback that will occur when the current value is changed.
		/// This property is not serialized, so you need to set it through script.
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback valueChangeCallback;
		
		/// <summary>
		/// Width of the label. This is a percentage of the element width if specified value is between 0f..1f, otherwise it is the width in pixels.
		/// </summary>
		public float labelWidth = 0.4f;
		
		/// <summary>
		/// The max length of numberField input.
		/// </summary>
		public int maxLength = -1;
		
		/// <summary>
		/// Maximum editable value.
		/// </summary>
		public float maxValue = 32000;
		
		/// <summary>
		/// Minimum editable value.
		/// </summary>
		public float minValue = -32000;
		
		/// <summary>
		/// Whether to allow decimals.
		/// </summary>
		public bool allowDecimals = true;
		
		/// <summary>
		/// Whether the numberField will not accept input.
		/// </summary>
		public bool readOnly;
		
		/// <summary>
		/// The numeric format of the input. (Such as 0.00)
		/// </summary>
		public string format = "0.00";
		
		/// <summary>
		/// Decimal separator.
		/// </summary>
		public string decimalSeparator = ".";
		
		/// <summary>
		/// Thousand separator.
		/// </summary>
		public string thousandSeparator = ",";
		
		/// <summary>
		/// Current numeric value.
		/// </summary>
		public float value;
		
		/// <summary>
		/// The font size of numberField label text when dynamic font resizing is turned on.
		/// </summary>
		public float labelDynamicFontSize;
		
		/// <summary>
		/// The font size of numberField text when dynamic font resizing is turned on.
		/// </summary>
		public float dynamicFontSize;
		
		// numberField style
		public GUIStyle style;
		
		// label style
		public GUIStyle labelStyle;
		
		/// <summary>
		/// Parsed value from the current frame's text; committed to value only when it differs.
		/// </summary>
		private float newValue;
		
		private Rect labelRect;
		private Rect textboxRect;
		private bool hasLabel;
		private bool isEditMode;
		private bool willActivate;
		private float focusTime;
		private bool willFocus;
		private bool willUnFocus;
		private bool focused;
		private bool lastHasFocus;
		private int decimalPlaces;
		private float lastValue;
		/// <summary>
		/// True only on a touch device outside the editor, so editor runs use the keyboard path.
		/// </summary>
		private bool isTouchDevice;
		private char decimalSeparatorChar;
		/// <summary>
		/// Separators are held as single characters; strings of any other length fall back to '.'
		/// and ','.
		/// </summary>
		private char thousandSeparatorChar;
		/// <summary>
		/// The editable string. Read-only.
		/// </summary>
		[NonSerialized]
		public string strValue = string.Empty;
		/// <summary>
		/// Text from the start of the frame, restored when new input fails to parse or is out of
		/// range.
		/// </summary>
		private string originalStrValue = string.Empty;
		
		/// <summary>
		/// A numeric textbox that serves as input for parts of the program that expects numeric values.
		/// </summary>
		public iGUINumberField ()
		{
		}

		void Start ()
		{
			isTouchDevice = iGUIRoot.isTouchDevice && !Application.isEditor;
		}
		
		/// <summary>
		/// Gets the event names.
		/// </summary>
		/// <returns>
		/// The event names.
		/// </returns>
		public override List<string> getEventNames ()
		{
			base.getEventNames ();
			eventNames.Add ("Focus");
			eventNames.Add ("Blur");
			eventNames.Add ("EnterKey");
			eventNames.Add ("TabKey");
			eventNames.Add ("ValueChange");

			return eventNames;
		}
		
		/// <summary>
		/// Sets label width of numberField.
		/// </summary>
		/// <param name='labelWidth'>
		/// New label width.
		/// </param>
		public void setLabelWidth (float labelWidth)
		{
			this.labelWidth = labelWidth;
			refreshRect ();
		}
		
		/// <summary>
		/// Refreshes the style.
		/// </summary>
		public override void refreshStyle ()
		{
			if (style != null && style.fixedHeight > 0f) {
				positionAndSize.height = style.fixedHeight;
			}
			// Without decimals the format is forced to whole numbers, overriding any set format.
			if (!allowDecimals) {
				format = "0";
			}
			
			setDynamicFontSize (labelDynamicFontSize, dynamicFontSize);
		}
		
		/// <summary>
		/// Called when created in Editor.
		/// </summary>
		public override void onCreate ()
		{
			base.onCreate ();
			style = getCopyStyle (style, "textField");
			labelStyle = getCopyStyle (labelStyle, "label");
			// A new element still at the default 0.5 size is enlarged to full size.
			if (Mathf.Approximately (positionAndSize.x, 0.5f) && Mathf.Approximately (positionAndSize.y, 0.5f) && Mathf.Approximately (positionAndSize.width, 0.5f) && Mathf.Approximately (positionAndSize.height, 0.5f)) {
				positionAndSize.width = 1f;
				positionAndSize.height = 1f;
			}
		}
		
		/// <summary>
		/// Refreshes the rect.
		/// </summary>
		public override void refreshRect ()
		{
			base.refreshRect ();
			if (labelWidth > 0f) {
				hasLabel = true;
				labelRect = rect;
				textboxRect = rect;
				float w = labelWidth;
				// Values up to 1 are a fraction of the width; larger ones are pixels. Example:
				// width 300 and 0.4 gives a 120-pixel label and a 180-pixel box.
				if (labelWidth <= 1f) {
					w = rect.width * labelWidth;
				}
				int w1 = Mathf.RoundToInt (w);
				labelRect.width = w1;
				textboxRect.width -= w1;
				textboxRect.x += w1;
				// Centres a fixed-height label vertically on the row.
				labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
				labelRect.height = iGUIRoot.labelHeight;
			} else {
				hasLabel = false;
				textboxRect = rect;
			}
			
			setDynamicFontSize (labelDynamicFontSize, dynamicFontSize);
		}
		
		protected override void afterInit ()
		{
			initActions (onFocus);
			initActions (onBlur);
			initActions (onEnterKey);
			initActions (onTabKey);
			initActions (onValueChange);

			// Must run before the first ToString so decimalPlaces and the separators match the
			// format.
			setFormat (format);
			setDecimalSeparator (decimalSeparator);
			setThousandSeparator (thousandSeparator);
			
			strValue = value.ToString (format);
			originalStrValue = strValue;
			lastValue = value;
		}

		/// <summary>
		/// Gives this numberField focus, making it ready for keyboard input.
		/// </summary>
		public void focus ()
		{
			// Focus is delayed by 0.2 seconds and applied in draw once the time has passed.
			focusTime = iGUIRoot.realtimeSinceStartup + 0.2f; // let it be complete
			willFocus = true;
		}
		
		/// <summary>
		/// Unfocus the numberField.
		/// </summary>
		public void unFocus ()
		{
			try {
				// Focus moves to a control named "__root__"; if it does not take, the attempt is
				// repeated on the next draw.
				GUI.FocusControl ("__root__");
				if (GUI.GetNameOfFocusedControl () == "__root__") {
					willUnFocus = false;
				} else {
					willUnFocus = true;
				}
			} catch (Exception) {
				willUnFocus = true;
			}
		}
		
		/// <summary>
		/// Determines whether this instance has focus.
		/// </summary>
		/// <returns>
		/// <c>true</c> if this instance has focus; otherwise, <c>false</c>. 
		/// </returns>
		public bool hasFocus ()
		{
			// The focused control is matched by variableName, which draw sets as the control name.
			return GUI.GetNameOfFocusedControl ().Equals (variableName);
		}
		
		/// <summary>
		/// Updates the position.
		/// </summary>
		/// <param name='newPosition'>
		/// New position.
		/// </param>
		public override void updatePosition (Vector2 newPosition)
		{
			base.updatePosition (newPosition);
			updatePositionDiff (animPositionDiff);
		}

		/// <summary>
		/// Updates the position diff.
		/// </summary>
		/// <param name='animPositionDiff'>
		/// Anim position diff.
		/// </param>
		public override void updatePositionDiff (Vector2 animPositionDiff)
		{
			base.updatePositionDiff (animPositionDiff);
			labelRect.x += animPositionDiff.x;
			labelRect.y += animPositionDiff.y;
			textboxRect.x += animPositionDiff.x;
			textboxRect.y += animPositionDiff.y;
		}

		/// <summary>
		/// Set decimal separator.
		/// </summary>
		/// <param name='separator'>
		/// Separator.
		/// </param>
		public void setDecimalSeparator (string separator)
		{
			if (separator.Length == 1) {
				decimalSeparatorChar = separator [0];
			} else {
				decimalSeparatorChar = '.';
			}
		}
		
		/// <summary>
		/// Set thousand separator.
		/// </summary>
		/// <param name='separator'>
		/// Separator.
		/// </param>
		public void setThousandSeparator (string separator)
		{
			if (separator.Length == 1) {
				thousandSeparatorChar = separator [0];
			} else {
				thousandSeparatorChar = ',';
			}
		}

		/// <summary>
		/// Draws the element
		/// </summary>
		internal override void draw ()
		{
			beforeDraw ();
			
			// The text is rebuilt only when value was changed from outside since the last draw, so
			// typing in progress is kept.
			if (lastValue != value) {
				strValue = value.ToString (format);
			}
			// strValue is stored in invariant form ('.' decimal, ',' thousands) between frames and
			// only shown with the chosen separators during draw.
			strValue = formatStr (strValue);
			originalStrValue = strValue;
			
			// Read-only
			if (iGUIRoot.isTouchDevice) {
				if (readOnly) {
					if (hasLabel) {
						GUI.Label (labelRect, label, labelStyle);
					}
					GUI.Label (textboxRect, strValue, style);
					
					base.draw ();
					lastHasFocus = false;
					// Every exit path returns strValue to invariant form.
					strValue = unFormatStr (strValue);
					return;
				}
			} else {
				if (readOnly) {
					iGUIRoot.useLayout = true;
					if (hasLabel) {
						GUI.Label (labelRect, label, labelStyle);
					}
					GUI.SetNextControlName (variableName);
					GUI.TextField (textboxRect, strValue, style);
					
					base.draw ();
					lastHasFocus = false;
					strValue = unFormatStr (strValue);
					return;
				}
			}
			
			// Check if this element has focus
			if (!isTouchDevice) {
				focused = hasFocus ();
				if (allowDecimals) {
					if (focused && e.isKey) {
						// Letters and the thousand separator are discarded before the text field
						// sees them.
						if ((e.character >= 'a' && e.character <= 'z') || (e.character >= 'A' && e.character <= 'Z') ||
							e.character == thousandSeparatorChar) {
							e.Use ();
						}
					}
				} else {
					if (focused && e.isKey) {
						if ((e.character >= 'a' && e.character <= 'z') || (e.character >= 'A' && e.character <= 'Z') ||
							e.character == thousandSeparatorChar || e.character == decimalSeparatorChar) {
							e.Use ();
						}
					}
				}
			} else {
				if (!isEditMode) {
					// If another keyboard was open, the numeric keyboard opens on the frame after
					// it has closed.
					if (willActivate && !iGUIRoot.isiPhoneKeyboardActive) {
						iGUIRoot.openiPhoneNumericKeyboard (strValue);
						willActivate = false;
						isEditMode = true;
					}
					
					if (hasLabel) {
						GUI.Label (labelRect, label, labelStyle);
					}
					if (GUI.Button (textboxRect, strValue, style)) {
						if (isTapped) {
							if (iGUIRoot.isiPhoneKeyboardActive) {
								iGUIRoot.isiPhoneKeyboardActive = false;
								willActivate = true;
							} else {
								iGUIRoot.openiPhoneNumericKeyboard (strValue);
								isEditMode = true;
							}
						}
					}
					
					base.draw ();
					focused = false;
					lastHasFocus = false;
					strValue = unFormatStr (strValue);
					return;
				} else {
					if (iGUIRoot.isiPhoneKeyboardDone) {
						isEditMode = false;
						// When the touch keyboard finishes, the text is rebuilt from the committed
						// value.
						strValue = formatStr (value.ToString (format));
					} else {
						strValue = iGUIRoot.iPhoneKeyboardText;
						focused = true;
					}
				}
			}
			
			if (hasLabel) {
				GUI.Label (labelRect, label, labelStyle);
			}
			GUI.SetNextControlName (variableName);
			iGUIRoot.useLayout = true;
			if (maxLength > 0) {
				strValue = GUI.TextField (textboxRect, strValue, maxLength, style);
			} else {
				strValue = GUI.TextField (textboxRect, strValue, style);
			}
			
			// Applied only after the TextField has been drawn, since focus goes to a named control
			// that must exist.
			if (willFocus && focusTime < iGUIRoot.realtimeSinceStartup) {
				GUI.FocusControl (variableName);
				iGUIRoot.moveCursorRight ();
				willFocus = false;
				
				if (isTouchDevice) {
					isEditMode = true;
					iGUIRoot.openiPhoneNumericKeyboard (strValue);
				}
			}
			
			// Check again and update lastHasFocus
			if (!isTouchDevice) {
				focused = hasFocus ();
			}
			
			strValue = strValue.Replace (" ", string.Empty);
			// Only one leading zero is removed per frame.
			if (strValue.StartsWith ("00")) {
				strValue = strValue.Remove (0, 1);
			}
			// An empty field or a lone minus sign reads as zero so the user can keep typing.
			if (strValue == string.Empty || strValue == "-") { // zero thing is annoying
				newValue = 0;
			} else if (!allowDecimals) {
				int intVal;
				// Commas are thousand marks after unFormatStr and are removed before parsing.
				if (Int32.TryParse (unFormatStr (strValue).Replace (",", string.Empty), out intVal)) {
					if (intVal >= minValue && intVal <= maxValue) {
						newValue = intVal;
						strValue = newValue.ToString (format);
						strValue = formatStr (strValue);
					} else {
						// Out-of-range or unparsable input is reverted to the start-of-frame text
						// and value is left as it was.
						strValue = originalStrValue;
					}
				} else {
					strValue = originalStrValue;
				}
			} else {
				float floatVal;
				string fullstrValue = unFormatStr (strValue);
				int decimalPos = fullstrValue.IndexOf ('.');
				// Allows the text only while its length after the '.' is within decimalPlaces.
				if (decimalPos < 0 || ((fullstrValue.Length - decimalPos) <= decimalPlaces)) {
					if (float.TryParse (fullstrValue.Replace (",", string.Empty), out floatVal)) {
						if (floatVal >= minValue && floatVal <= maxValue) {
							newValue = floatVal;
						} else {
							strValue = originalStrValue;
						}
					} else {
						strValue = originalStrValue;
					}
				} else {
					strValue = originalStrValue;
				}
			}
			
			if (isEditMode) {
				iGUIRoot.iPhoneKeyboardText = strValue;
			}
			
			// Change events fire at most once per draw, only when the parsed value differs.
			if (newValue != value) {
				value = newValue;
				executeEvent ("ValueChange");
				if (valueChangeCallback != null) {
					valueChangeCallback (this);
				}
				executeActions (onValueChange);
			}
			
			if (focused && e != null) {
				if (e.type == EventType.KeyUp) {
					// Enter removes focus before its events run.
					if (e.keyCode == KeyCode.Return) {
						unFocus ();
						executeEvent ("EnterKey");
						if (enterKeyCallback != null) {
							enterKeyCallback (this);
						}
						executeActions (onEnterKey);
					} else if (e.keyCode == KeyCode.Tab) {
						executeEvent ("TabKey");
						if (tabKeyCallback != null) {
							tabKeyCallback (this);
						}
						executeActions (onTabKey);
					}
				}
			}
			
			if (lastHasFocus && !focused) {
				// On blur the text is rebuilt from value, dropping any partial or reverted input.
				strValue = formatStr (value.ToString (format));
				executeEvent ("Blur");
				if (blurCallback != null) {
					blurCallback (this);
				}
				executeActions (onBlur);
			} else if (focused && !lastHasFocus) {
				executeEvent ("Focus");
				if (focusCallback != null) {
					focusCallback (this);
				}
				executeActions (onFocus);
			}
			lastHasFocus = focused;
			
			// While the touch keyboard is in use the field keeps asking for focus.
			if (isEditMode && !focused) {
				focus ();
			}
			
			if (willUnFocus) {
				unFocus ();
			}
			
			strValue = unFormatStr (strValue);
			lastValue = value;
			base.draw ();
		}
		
		private string formatStr (string str)
		{
			// '_' is a temporary marker so swapping '.' and ',' does not collide; this breaks if
			// '_' is used as a separator or appears in the text.
			return str.Replace (',', '_').Replace ('.', decimalSeparatorChar).Replace ('_', thousandSeparatorChar);
		}
		
		private string unFormatStr (string str)
		{
			return str.Replace (thousandSeparatorChar, '_').Replace (decimalSeparatorChar, '.').Replace ('_', ',');
		}

		/// <summary>
		/// Sets the format.
		/// </summary>
		/// <param name='format'>
		/// Format.
		/// </param>
		public void setFormat (string format)
		{
			this.format = format;
			if (allowDecimals) {
				int decimalPos = format.IndexOf ('.');
				// Counts the '.' as well as the digits after it. Example: "0.00" gives 2, matching
				// the length-minus-position test in draw; a format with no '.' gives its length
				// plus one.
				decimalPlaces = format.Length - decimalPos;
			} else {
				decimalPlaces = 0;
			}
		}
		
		/// <summary>
		/// Sets the size of the dynamic font.
		/// </summary>
		/// <param name='labelFontSize'>
		/// Label font size.
		/// </param>
		/// <param name='fontSize'>
		/// Font size.
		/// </param>
		public void setDynamicFontSize (float labelFontSize, float fontSize)
		{
			labelDynamicFontSize = labelFontSize;
			dynamicFontSize = fontSize;
			if (root.dynamicFontResizing) {
				labelStyle.fontSize = Mathf.RoundToInt (rect.height * labelFontSize);
				style.fontSize = Mathf.RoundToInt (rect.height * fontSize);
			} else if (iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1) {
				// use font size zero for touch devices
				style.fontSize = 0;
				labelStyle.fontSize = 0;
			}
		}
		
		/// <summary>
		/// Sets the value.
		/// </summary>
		/// <param name='value'>
		/// Value.
		/// </param>
		public void setValue (float value)
		{
			// Change events fire even when the new value equals the old one.
			this.value = value;
			executeEvent ("ValueChange");
			if (valueChangeCallback != null) {
				valueChangeCallback (this);
			}
			executeActions (onValueChange);
		}

		/// <summary>
		/// Get highlighted text if any is highlighted.
		/// </summary>
		/// <returns>
		/// Highlighted text.
		/// </returns>
		public string getHighlightedText ()
		{
			if (hasFocus ()) {
				return iGUIRoot.getHighlightedText ();
			}
			return string.Empty;
		}

		/// <summary>
		/// Selects all text in this field.
		/// </summary>
		/// <returns>
		/// True if selects text, otherwise false.
		/// </returns>
		public bool selectAll ()
		{
			TextEditor te;

			try {
				if (hasFocus ()) {
				// Reads the IMGUI text editor state of the keyboard control; any failure returns
				// false.
				te = (TextEditor)(GUIUtility.GetStateObject (typeof(TextEditor), GUIUtility.keyboardControl));
				if (te != null) {
					te.SelectAll ();
					return true;
				}
			}
			} catch {
			}
			return false;
		}
	}
}
