/*
 * A labelled password input that draws an optional label beside a masked text box and raises
 * Focus, Blur, EnterKey, TabKey and ValueChange as named events, callbacks and action arrays.
 * refreshRect splits the element's rect into labelRect and textboxRect, and draw runs on each GUI
 * pass. Read-only fields are drawn masked and cannot be edited. On touch devices outside the
 * editor, the box is a button that opens the on-screen keyboard, and the keyboard's text is copied
 * back into value. Everywhere else, GUI.PasswordField edits value directly. Focus changes are
 * found by comparing this pass's focus with lastHasFocus, and focus() and unFocus() take effect
 * through flags that later draws read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI {
	public class iGUIPasswordField : iGUIElement {
		[NonSerialized, HideInInspector]
		public iGUIEventCallback focusCallback;
		[NonSerialized, HideInInspector]
		public iGUIEventCallback blurCallback;
		[NonSerialized, HideInInspector]
		public iGUIEventCallback enterKeyCallback;
		[NonSerialized, HideInInspector]
		public iGUIEventCallback tabKeyCallback;
		[NonSerialized, HideInInspector]
		public iGUIEventCallback valueChangeCallback;
		public bool readOnly;
		
		public float labelDynamicFontSize;
		public float dynamicFontSize;
		public GUIStyle style;
		public GUIStyle labelStyle;
		
		private Rect labelRect;
		private Rect textboxRect;
		private bool hasLabel;
		private string newValue;
		private bool lastHasFocus;
		
		private bool isEditMode;
		private bool willActivate;
		private float focusTime;
		private bool willFocus;
		private bool willUnFocus;
		
		public iGUIAction[] onFocus = new iGUIAction[0];
		public iGUIAction[] onBlur = new iGUIAction[0];
		public iGUIAction[] onEnterKey = new iGUIAction[0];
		public iGUIAction[] onTabKey = new iGUIAction[0];
		public iGUIAction[] onValueChange = new iGUIAction[0];
		public float labelWidth = 0.4f;
		public string value = string.Empty;
		public int maxLength = -1;
		public string maskCharacter = "*";
		private string visibleValue = string.Empty;
		private char maskChar;

		/// <summary>
		/// The base call fills eventNames first; the five names added here are the ones draw and
		/// setValue pass to executeEvent.
		/// </summary>
		public override List<string> getEventNames () {
			base.getEventNames();
			eventNames.Add("Focus");
			eventNames.Add("Blur");
			eventNames.Add("EnterKey");
			eventNames.Add("TabKey");
			eventNames.Add("ValueChange");
			
			return eventNames;
		}
		
		public void setLabelWidth(float labelWidth) {
			this.labelWidth = labelWidth;
			refreshRect();
		}
		
		public override void refreshStyle() {
			// A style with a fixedHeight overrides the element's height, so the layout matches the
			// height the text box will be drawn at.
			if(style != null && style.fixedHeight > 0) {
				positionAndSize.height = style.fixedHeight;
			}
			setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
		}
		
		public override void onCreate() {
			base.onCreate();
			
			style = getCopyStyle(style, "textField");
			labelStyle = getCopyStyle(labelStyle, "label");
			
			// The size is replaced only when all four values are about 0.5; an element with any
			// other position or size keeps what it has.
			if(Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f)) {
				//Set the default size
				positionAndSize.width = 1f;
				positionAndSize.height = 1f;
			}
		}
		
		public override void refreshRect() {
			base.refreshRect();
			
			if(labelWidth > 0f) {
				hasLabel = true;
				labelRect = rect;
				textboxRect = rect;
				
				// A labelWidth up to 1 is a fraction of the rect width, and a larger one is
				// pixels. For example, a 300-wide rect with 0.4 gives a 120 px label and a 180 px
				// box starting 120 px to the right, while 150 gives 150 px.
				float labelWidthInPixels = labelWidth;
				if(labelWidth <= 1f) {
					labelWidthInPixels = rect.width * labelWidth;
				}
				int roundedLabelWidth = Mathf.RoundToInt(labelWidthInPixels);
				labelRect.width = roundedLabelWidth;
				
				textboxRect.width -= roundedLabelWidth;
				textboxRect.x += roundedLabelWidth;
				
				//The following code centers the label vertically
				labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
				// The height is set after the y shift because the shift uses the old height. With
				// a rect height of 30 and labelHeight 20, y moves down 5, which centres the
				// 20-pixel label.
				labelRect.height = iGUIRoot.labelHeight;
			} else {
				// With a zero or negative labelWidth there is no label, and the text box takes the
				// whole rect.
				hasLabel = false;
				textboxRect = rect;
			}
			// Font sizes are fractions of the rect height, so they are recomputed after every rect
			// change.
			setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
		}
		
		protected override void afterInit () {
			initActions(onFocus);
			initActions(onBlur);
			initActions(onEnterKey);
			initActions(onTabKey);
			initActions(onValueChange);
		}
		
		public void focus() {
			// The focus is deferred: draw applies it only once real time passes this moment, 0.2
			// seconds ahead.
			focusTime = iGUIRoot.realtimeSinceStartup + 0.2f;
			willFocus = true;
		}
		
		public void unFocus() {
			try {
				// If focus does not land on the control named "__root__", or the GUI call throws,
				// willUnFocus stays set and draw calls unFocus again on later passes.
				GUI.FocusControl("__root__");
				if(GUI.GetNameOfFocusedControl() == "__root__") {
					willUnFocus = false;
				} else {
					willUnFocus = true;
				}
			} catch(Exception) {
				willUnFocus = true;
			}
		}
		
		public bool hasFocus() {
			// draw registers the text box under variableName with SetNextControlName, so focus is
			// checked by that name.
			return GUI.GetNameOfFocusedControl().Equals(variableName);
		}
		
		public override void updatePosition (Vector2 newPosition) {
			base.updatePosition (newPosition);
			// After the base update, the label and box rects are shifted by the same
			// animPositionDiff as the element.
			updatePositionDiff(animPositionDiff);
		}
		
		public override void updatePositionDiff (Vector2 animPositionDiff) {
			base.updatePositionDiff(animPositionDiff);
			// labelRect and textboxRect are only rebuilt in refreshRect, so they are offset by
			// hand here to follow the element.
			labelRect.x += animPositionDiff.x;
			labelRect.y += animPositionDiff.y;
			textboxRect.x += animPositionDiff.x;
			textboxRect.y += animPositionDiff.y;
		}
		
		internal override void draw() {
			beforeDraw();
			
			if(hasLabel) {
				GUI.Label(labelRect, label, labelStyle);
			}
			
			// Only the first character of maskCharacter is used, and an empty string masks with a
			// space.
			if(maskCharacter.Length > 0) {
				maskChar = maskCharacter[0];
			} else {
				maskChar = ' ';
			}

			#region Handle Touch Devices
			// On touch devices, a read-only field is a plain label with one maskChar per character
			// of value. Clearing lastHasFocus keeps these passes counted as unfocused.
			if(iGUIRoot.isTouchDevice) {
				if(readOnly == true) {
					visibleValue = string.Empty;
					for(int i = 0; i < value.Length; i++) {
						visibleValue += maskChar;
					}
					GUI.Label(textboxRect, visibleValue, style);
					base.draw ();
					lastHasFocus = false;
					return;
				}
			#endregion
			#region Handle Standalone devices
			} else {
				// The returned text is ignored here, so typing into a read-only field never
				// changes value.
				if(readOnly == true) {
					iGUIRoot.useLayout = true;
					GUI.SetNextControlName(variableName);
					GUI.PasswordField(textboxRect, value, maskChar, style);
					base.draw();
					lastHasFocus = false;
					return;
				}
			}
			#endregion
			
			bool hasFocus = false;
			// Real touch builds edit through the on-screen keyboard. isEditMode is true while the
			// keyboard is feeding this field.
			if(iGUIRoot.isTouchDevice && Application.isEditor == false) {
				if(isEditMode == false) {
					// willActivate is a pending open, set by a tap that arrived while a keyboard
					// was already active. The keyboard is opened on a later pass, once iGUIRoot
					// reports no active keyboard.
					if(willActivate == true && iGUIRoot.isiPhoneKeyboardActive == false) {
						iGUIRoot.openiPhoneKeyboard(value, false, false, true);
						iGUIRoot.iPhoneKeyboardText = value;
						willActivate = false;
						isEditMode = true;
					}
					visibleValue = string.Empty;
					for(int i = 0; i < value.Length; i++) {
						visibleValue += maskChar;
					}
					// A tap while a keyboard is active closes it and defers reopening through
					// willActivate; otherwise the keyboard opens at once with the current value.
					if(GUI.Button(textboxRect, visibleValue, style)) {
						if(isTapped == true) {
							if(iGUIRoot.isiPhoneKeyboardActive) {
								iGUIRoot.isiPhoneKeyboardActive = false;
								willActivate = true;
							} else {
								iGUIRoot.openiPhoneKeyboard(value, false, false, true);
								iGUIRoot.iPhoneKeyboardText = value;
								isEditMode = true;
							}
						}
					}
					base.draw ();
					lastHasFocus = false;
					return;
				}
				
				// When the keyboard reports done, edit mode ends and hasFocus stays false, so Blur
				// fires below. Until then, the keyboard text is copied into value on each pass and
				// cut to maxLength: maxLength 4 turns "abcdef" into "abcd".
				if(iGUIRoot.isiPhoneKeyboardDone) {
					isEditMode = false;
					unFocus();
				} else {
					if(maxLength > 0 && iGUIRoot.iPhoneKeyboardText.Length > maxLength) {
						newValue = iGUIRoot.iPhoneKeyboardText.Substring(0, maxLength);
					} else {
						newValue = iGUIRoot.iPhoneKeyboardText;
					}
					hasFocus = true;
					if(newValue.Equals(value) == false) {
						value = newValue;
						executeEvent("ValueChange");
						if(valueChangeCallback != null) {
							valueChangeCallback(this);
						}
						executeActions(onValueChange);
					}
				}
			}
			
			// The name must be set immediately before PasswordField, so that focus() and
			// hasFocus() find this control.
			GUI.SetNextControlName(variableName);
			iGUIRoot.useLayout = true;
			
			// A maxLength of 0 or less means no length limit.
			if(maxLength > 0) {
				newValue = GUI.PasswordField(textboxRect, value, maskChar, maxLength, style);
			} else {
				newValue = GUI.PasswordField(textboxRect, value, maskChar, style);
			}

			// This applies a deferred focus() once its delay has passed, and then calls
			// iGUIRoot.moveCursorRight.
			if(willFocus == true && focusTime < iGUIRoot.realtimeSinceStartup) {
				GUI.FocusControl(variableName);
				iGUIRoot.moveCursorRight();
				willFocus = false;
			}
			
			// On desktop and in the editor, focus is read from GUI focus; on a device it stays as
			// the keyboard branch set it.
			if(!iGUIRoot.isTouchDevice || Application.isEditor == true) {
				hasFocus = this.hasFocus();
			}
			
			// Events fire only when the text actually changed.
			if(newValue.Equals(value) == false) {
				value = newValue;
				executeEvent("ValueChange");
				if(valueChangeCallback != null) {
					valueChangeCallback(this);
				}
				executeActions(onValueChange);
			}
			
			// Return, on key release, drops focus before EnterKey is raised. Tab raises TabKey and
			// leaves focus as it is.
			if(hasFocus == true && e != null) {
				if(e.type == EventType.KeyUp) {
					if(e.keyCode == KeyCode.Return) {
						unFocus();
						executeEvent("EnterKey");
						if(enterKeyCallback != null) {
							enterKeyCallback(this);
						}
						executeActions(onEnterKey);
					} else if(e.keyCode == KeyCode.Tab) {
						executeEvent("TabKey");
						if(tabKeyCallback != null) {
							tabKeyCallback(this);
						}
						executeActions(onTabKey);
					}
				}
			}
			
			// Focus and Blur fire on transitions only, by comparing with the previous pass, so
			// each fires once per change.
			if(lastHasFocus == true && hasFocus == false) {
				executeEvent("Blur");
				if(blurCallback != null) {
					blurCallback(this);
				}
				executeActions(onBlur);
			} else if(hasFocus == true && lastHasFocus == false) {
				executeEvent("Focus");
				if(focusCallback != null) {
					focusCallback(this);
				}
				executeActions(onFocus);
			}
			lastHasFocus = hasFocus;
			
			// During keyboard editing, focus is requested again whenever it is lost, taking effect
			// after focus()'s delay.
			if(isEditMode == true && hasFocus == false) {
				focus ();
			}
			
			// A failed unFocus is retried on each pass until focus reaches "__root__".
			if(willUnFocus == true) {
				unFocus();
			}

			
			base.draw();
		}

		/// <summary>
		/// The sizes are kept as fractions of the rect height so refreshRect can apply them again;
		/// a height of 40 with fontSize 0.5 gives 20.
		/// </summary>
		public void setDynamicFontSize(float labelFontSize, float fontSize) {
			this.labelDynamicFontSize = labelFontSize;
			this.dynamicFontSize = fontSize;
			
			if(root.dynamicFontResizing) {
				labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
				style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
			} else {
				// Without dynamic resizing, touch devices where isUnityVersionOver4_0_1 is below 1
				// get fontSize 0, which Unity treats as the font's default size.
				if(iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1) {
					style.fontSize = 0;
					labelStyle.fontSize = 0;
				}
			}
		}
		
		/// <summary>
		/// Unlike draw, this raises ValueChange even when the new value equals the old one, and it
		/// does not apply maxLength.
		/// </summary>
		public void setValue(string value) {
			this.value = value;
			executeEvent("ValueChange");
			if(valueChangeCallback != null) {
				valueChangeCallback(this);
			}
			executeActions(onValueChange);
		}
		
		/// <summary>
		/// This works only while this field has keyboard focus, by taking the TextEditor state of
		/// the focused control. It returns false if the field is not focused or if anything throws.
		/// </summary>
		public bool selectAll() {
			try {
				if(hasFocus() == true) {
					TextEditor te = (TextEditor) GUIUtility.GetStateObject(typeof(TextEditor), GUIUtility.keyboardControl);
					if(te != null) {
						te.SelectAll();
						return true;
					}
				}
			} catch {
			}
			return false;
		}
	}
}
