/*
 * Draws a labelled single-line text field in the iGUI element tree and reports Focus, Blur,
 * EnterKey, TabKey and ValueChange. Each is sent as a named event, then the code callback, then
 * the inspector actions. refreshRect splits rect into a vertically centred label and a field, and
 * updatePositionDiff moves both together. draw picks a read-only view, an on-screen keyboard path
 * on touch devices, or an editable TextField. Around that TextField it swaps in the field's cursor
 * colour and strips line breaks from the result. Return drops focus before EnterKey fires, and a
 * focus request from focus() is applied by a later pass after a short delay.
 */
using System;
using UnityEngine;
 
namespace iGUI{
	public class iGUITextfield : iGUIElement{
		/// <summary>
		/// Inspector actions for each event, prepared in afterInit and run after the named event
		/// and callback.
		/// </summary>
		public iGUIAction[] onFocus = new iGUIAction[0];
		public iGUIAction[] onBlur = new iGUIAction[0];
		public iGUIAction[] onEnterKey = new iGUIAction[0];
		public iGUIAction[] onTabKey = new iGUIAction[0];
		public iGUIAction[] onValueChange = new iGUIAction[0];
		
		/// <summary>
		/// Code callbacks kept out of serialization. A null callback is skipped.
		/// </summary>
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback focusCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback blurCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback enterKeyCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback tabKeyCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback valueChangeCallback;
		
		/// <summary>
		/// A value in (0, 1] is a fraction of the width, a value above 1 is pixels, and 0 or less
		/// means no label.
		/// </summary>
		public float labelWidth = 0.4f;
		public string value = string.Empty;
		public bool readOnly;
		
		/// <summary>
		/// Above 0, the TextField overload that takes a maximum length enforces this limit. At -1
		/// there is no limit.
		/// </summary>
		public int maxLength = -1;
		/// <summary>
		/// The caret colour is applied only while this field's TextField is drawn.
		/// </summary>
		public Color cursorColor = Color.black;
		public float labelDynamicFontSize;
		public float dynamicFontSize;

		public GUIStyle style;
		public GUIStyle labelStyle;
		/// <summary>
		/// The keyboard layout passed to openiPhoneKeyboard every time this field opens the
		/// on-screen keyboard.
		/// </summary>
		public TouchScreenKeyboardType keyboardType;

		string newValue;
		Rect labelRect;
		Rect textboxRect;
		bool hasLabel;

		bool lastHasFocus;

		/// <summary>
		/// isEditMode marks editing through the on-screen keyboard, and willActivate defers opening
		/// the keyboard while one is active. willFocus and focusTime delay a focus request, and
		/// willUnFocus retries unFocus().
		/// </summary>
		bool isEditMode;
		bool willActivate;
		float focusTime;
		bool willFocus;
		bool willUnFocus;
		
		/// <summary>
		/// Appends the five event names draw can raise to eventNames and returns that list.
		/// </summary>
		public override System.Collections.Generic.List<string> getEventNames(){
			base.getEventNames();
			eventNames.Add("Focus");
			eventNames.Add("Blur");
			eventNames.Add("EnterKey");
			eventNames.Add("TabKey");
			eventNames.Add("ValueChange");
			return eventNames;
		}
		
		public void setLabelWidth(float labelWidth){
			this.labelWidth = labelWidth;
			refreshRect();
		}
		
		public override void refreshStyle(){
			if (style != null && style.fixedHeight > 0){
				positionAndSize.height = style.fixedHeight;
			}
			setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
		}
		
		public override void onCreate(){
			base.onCreate();
			style = getCopyStyle(style, "textField");
			labelStyle = getCopyStyle(labelStyle, "label");
			if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f)){
				positionAndSize.width = 1.0f;
				positionAndSize.height = 1.0f;
			}
		}
		
		/// <summary>
		/// Example: with rect width 300 and labelWidth 0.4, the label is 120 pixels and the field
		/// is 180 pixels, starting 120 pixels to the right.
		/// </summary>
		public override void refreshRect(){
			base.refreshRect();

			if (labelWidth > 0){
				hasLabel = true;
				this.labelRect = rect;
				this.textboxRect = rect;
				
				float labelWidth = this.labelWidth;
				if (this.labelWidth <= 1){
					labelWidth = rect.width * this.labelWidth;
				}

				// One rounded width is used for both rects, so the label and field touch exactly.
				int labelWidthInt = Mathf.RoundToInt(labelWidth);
				labelRect.width = labelWidthInt;
				
				textboxRect.width = textboxRect.width - labelWidthInt;
				textboxRect.x = textboxRect.x + labelWidthInt;
				// Centres the label on the field. With a 30-pixel rect and labelHeight 20, y moves
				// down by 5, so both share the same centre line.
				labelRect.y -= (iGUIRoot.labelHeight - labelRect.height)*0.5f;
				labelRect.height = iGUIRoot.labelHeight;
			}else{
				hasLabel = false;
				textboxRect = rect;
			}

			setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
		}

		protected override void afterInit(){
			initActions(onFocus);
			initActions(onBlur);
			initActions(onEnterKey);
			initActions(onTabKey);
			initActions(onValueChange);
		}

		/// <summary>
		/// draw applies this request on the first pass more than 0.2 seconds later.
		/// </summary>
		public void focus(){
			focusTime = iGUIRoot.realtimeSinceStartup + 0.2f;
			willFocus = true;
		}
		
		/// <summary>
		/// If focus does not reach __root__, or the call throws, draw keeps calling this at the end
		/// of each pass.
		/// </summary>
		public void unFocus(){
			try{
	            GUI.FocusControl("__root__");
	            if (GUI.GetNameOfFocusedControl() == "__root__"){
	                willUnFocus = false;
	            }else{
					willUnFocus = true;
				}
			}catch(System.Exception){
				willUnFocus = true;
			}
		}
		
		public bool hasFocus(){
			return GUI.GetNameOfFocusedControl().Equals(variableName);
		}
		
		public override void updatePosition(Vector2 newPosition){
			base.updatePosition(newPosition);
			
			updatePositionDiff(animPositionDiff);
		}
		
		public override void updatePositionDiff(Vector2 animPositionDiff){
			base.updatePositionDiff(animPositionDiff);
			
			labelRect.x = labelRect.x + animPositionDiff.x;
			labelRect.y = labelRect.y + animPositionDiff.y;
			
			textboxRect.x = textboxRect.x + animPositionDiff.x;
			textboxRect.y = textboxRect.y + animPositionDiff.y;
		}
		internal override void draw(){
			beforeDraw();
			
			if (hasLabel){
				GUI.Label(labelRect, label, labelStyle);
			}
			
			// Read-only fields raise no events. On touch devices they are shown as a label;
			// elsewhere, a TextField's returned text is discarded.
			if (iGUIRoot.isTouchDevice){
				if (readOnly){
					GUI.Label(textboxRect, value, style);
					base.draw();
					lastHasFocus = false;
					return;
				}
			}else{
				if (readOnly){
					iGUIRoot.useLayout = true;
					GUI.SetNextControlName(variableName);
					GUI.TextField(textboxRect, value, style);
					base.draw();
					lastHasFocus = false;
					return;
				}
			}

			bool isFocus = false;
			// On devices outside the editor, a tap on the button opens the keyboard with
			// keyboardType. Edit mode then copies the keyboard text into value on each pass.
			if (iGUIRoot.isTouchDevice && !Application.isEditor){
				if (!isEditMode){
					if (willActivate && !iGUIRoot.isiPhoneKeyboardActive){
						iGUIRoot.openiPhoneKeyboard(value, keyboardType, false, false, false);
						willActivate = false;
						isEditMode = true;
					}

					if (GUI.Button(textboxRect, value, style)){
						if (isTapped){
							if (iGUIRoot.isiPhoneKeyboardActive){
								iGUIRoot.isiPhoneKeyboardActive = false;
								willActivate = true;
							}else{
								iGUIRoot.openiPhoneKeyboard(value, keyboardType, false, false, false);
								isEditMode = true;
							}
						}
					}
					base.draw();
					isFocus = false;
					lastHasFocus = false;
					return;
				}else{
					// Edit mode also ends when the keyboard is no longer active, not only when it
					// reports done.
					if (iGUIRoot.isiPhoneKeyboardDone || !iGUIRoot.isiPhoneKeyboardActive){
						isEditMode = false;
					}else{
						newValue = iGUIRoot.iPhoneKeyboardText;
						isFocus = true;
						
						if(!newValue.Equals(value)){
							value = newValue;
							executeEvent("ValueChange");
							if (valueChangeCallback != null){
								valueChangeCallback(this);
							}
							executeActions(onValueChange);
						}
					}
				}
			}
			GUI.SetNextControlName(variableName);
			
			// The skin's caret colour is shared by all controls, so it is saved, replaced for this
			// field only, and restored below.
			Color tempColor = GUI.skin.settings.cursorColor;
			GUI.skin.settings.cursorColor = cursorColor;
			iGUIRoot.useLayout = true;
			
			// On iPhone builds, a mouse-down inside the element's absolute rect also opens the
			// on-screen keyboard after the field is drawn.
			if (maxLength > 0){
				if (Application.platform == RuntimePlatform.IPhonePlayer){
					bool hasFocused = false;
					if (iGUIElement.e != null){
						if (iGUIElement.e.type == EventType.mouseDown){
							if (getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI)){
								hasFocused = true;
							}
						}
					}
					newValue = GUI.TextField(textboxRect, value, maxLength, style);
					if (hasFocused){
						iGUIRoot.openiPhoneKeyboard(value, keyboardType, false, false, false);
					}
				}else{
					newValue = GUI.TextField(textboxRect, value, maxLength, style);
				}
			}else{
				newValue = GUI.TextField(textboxRect, value, style);
			}
			
			GUI.skin.settings.cursorColor = tempColor;
			
			// Once the 0.2-second delay has passed, focus moves to the named field and the cursor
			// is moved right.
			if (willFocus && focusTime < iGUIRoot.realtimeSinceStartup){
				GUI.FocusControl(variableName);
				iGUIRoot.moveCursorRight();
				willFocus = false;
			}
			
			if (!iGUIRoot.isTouchDevice || Application.isEditor){
				isFocus = hasFocus();
			}
			
			// Environment.NewLine sequences are removed before the comparison, so pasted
			// multi-line text becomes a single line.
			newValue = newValue.Replace (Environment.NewLine, string.Empty);
				
			// In edit mode the keyboard text is also updated to match the accepted value.
			if(!newValue.Equals(value)){
				value = newValue;
				if (isEditMode){
					iGUIRoot.iPhoneKeyboardText = value;
				}
				
				executeEvent("ValueChange");
				if (valueChangeCallback != null){
					valueChangeCallback(this);
				}
				executeActions(onValueChange);
			}
			
			// On key-up while focused, Return first calls unFocus() and then raises EnterKey. Tab
			// only raises TabKey.
			if (isFocus){
				if (iGUIElement.e != null){
					if (iGUIElement.e.type == EventType.keyUp){
						if (iGUIElement.e.keyCode == KeyCode.Return){
							unFocus();
							executeEvent("EnterKey");
							if (enterKeyCallback != null){
								enterKeyCallback(this);
							}
							executeActions(onEnterKey);
						}else if (iGUIElement.e.keyCode == KeyCode.Tab){
							executeEvent("TabKey");
							if (tabKeyCallback != null){
								tabKeyCallback(this);
							}
							executeActions(onTabKey);
						}
					}
				}
			}
			
			// isFocus was read before the Return handling, so the Blur that follows Enter fires on
			// a later pass.
			if (lastHasFocus && !isFocus){
				executeEvent("Blur");
				if (blurCallback != null){
					blurCallback(this);
				}
				executeActions(onBlur);
			}else if (isFocus && !lastHasFocus){
				executeEvent("Focus");
				if (focusCallback != null){
					focusCallback(this);
				}
				executeActions(onFocus);
			}
			
			lastHasFocus = isFocus;
			if (isEditMode && !isFocus){
				focus();
			}
			
			if (willUnFocus){
				unFocus();
			}
			
			base.draw();
		}
		/// <summary>
		/// Font size is rect height times the fraction; for example, 40 pixels and 0.5 give 20.
		/// Without resizing, touch devices with isUnityVersionOver4_0_1 below 1 reset both sizes to
		/// 0.
		/// </summary>
		public void setDynamicFontSize(float labelFontSize, float fontSize){
			labelDynamicFontSize = labelFontSize;
			dynamicFontSize = fontSize;
			if (root.dynamicFontResizing){
				labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
				style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
			}else if (iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1){
				style.fontSize = 0;
				labelStyle.fontSize = 0;
			}
		}
		/// <summary>
		/// Raises ValueChange even when the text is unchanged.
		/// </summary>
		public void setValue(string value){
			this.value = value;
			executeEvent("ValueChange");
			if (valueChangeCallback != null){
				valueChangeCallback(this);
			}
			executeActions(onValueChange);
		}
		
		public string getHighlightedText(){
			if (hasFocus()){
				return iGUIRoot.getHighlightedText();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Returns false when the field is unfocused, when no TextEditor state exists for the
		/// keyboard control, or when any step throws.
		/// </summary>
		public bool selectAll(){
			try{
				if (hasFocus()){
					TextEditor teditor = (TextEditor)GUIUtility.GetStateObject(typeof(TextEditor), GUIUtility.keyboardControl);
				
					if (teditor != null){
						teditor.SelectAll();
						return true;
					}
				}
			}catch{
			}
			return false;
		}
	}
}
