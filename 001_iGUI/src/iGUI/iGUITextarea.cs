/*
 * Draws a labelled multi-line text box in the iGUI element tree and turns edits, focus changes and
 * the Tab key into Focus, Blur, TabKey and ValueChange notifications. Each notification goes out
 * as a named event, then the code callback, then the inspector actions. refreshRect splits the
 * element's rect into a label strip and a box strip, and updatePositionDiff shifts both by the
 * element's own offset. draw runs on every GUI pass and takes one of three paths: a read-only
 * view, a button that opens the on-screen keyboard on touch devices, or an editable TextArea whose
 * returned text is compared with value. focus() only schedules a delayed focus, while unFocus() is
 * retried from draw until the root control holds focus.
 */
using UnityEngine;
 
namespace iGUI{
	public class iGUITextarea : iGUIElement{
		/// <summary>
		/// Inspector-configured actions for each event. afterInit passes each list to initActions,
		/// and draw runs them through executeActions after the matching named event and callback.
		/// </summary>
		public iGUIAction[] onFocus = new iGUIAction[0];
		public iGUIAction[] onBlur = new iGUIAction[0];
		public iGUIAction[] onTabKey = new iGUIAction[0];
		public iGUIAction[] onValueChange = new iGUIAction[0];
		
		/// <summary>
		/// Callbacks assigned from code and kept out of serialization. Each is called with this
		/// element when its event fires, and a null callback is skipped.
		/// </summary>
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback focusCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback blurCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback tabKeyCallback;
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback valueChangeCallback;
		
		/// <summary>
		/// A value in (0, 1] is a fraction of the element width, a value above 1 is a pixel width,
		/// and 0 or less means no label is drawn.
		/// </summary>
		public float labelWidth = 0.4f;
		public string value = string.Empty;
		public bool readOnly;
		
		/// <summary>
		/// Only values above 0 limit the text, so the default of -1 means there is no limit.
		/// </summary>
		public int maxLength = -1;
		/// <summary>
		/// Font sizes as fractions of rect height. They are used only while the root has
		/// dynamicFontResizing on.
		/// </summary>
		public float labelDynamicFontSize;
		public float dynamicFontSize;

		public GUIStyle style;
		public GUIStyle labelStyle;

		/// <summary>
		/// newValue holds the text the control returned on this pass until it is compared with
		/// value. labelRect and textboxRect are the two parts of rect built by refreshRect.
		/// </summary>
		string newValue;
		Rect labelRect;
		Rect textboxRect;
		bool hasLabel;
		
		/// <summary>
		/// The focus state from the previous draw pass. draw compares it with the current state so
		/// that Focus and Blur fire once per change.
		/// </summary>
		bool lastHasFocus;
		
		/// <summary>
		/// isEditMode is true while this box is being edited through the on-screen keyboard.
		/// willActivate asks a later pass to open the keyboard once iGUIRoot no longer reports an
		/// active keyboard.
		/// </summary>
		bool isEditMode;
		bool willActivate;
		/// <summary>
		/// focus() sets willFocus, and draw applies it only after realtimeSinceStartup passes
		/// focusTime. willUnFocus makes draw call unFocus() again.
		/// </summary>
		float focusTime;
		bool willFocus;
		bool willUnFocus;

		/// <summary>
		/// Appends the four names draw can raise to eventNames after the base call, and returns
		/// that same list.
		/// </summary>
		public override System.Collections.Generic.List<string> getEventNames(){
			base.getEventNames();
			eventNames.Add("Focus");
			eventNames.Add("Blur");
			eventNames.Add("TabKey");
			eventNames.Add("ValueChange");
			return eventNames;
		}
		
		/// <summary>
		/// Rebuilds both rects immediately so that the next draw uses the new split.
		/// </summary>
		public void setLabelWidth(float labelWidth){
			this.labelWidth = labelWidth;
			refreshRect();
		}
		
		/// <summary>
		/// A style with a fixed height overrides the element height. Font sizes are then reapplied
		/// from the stored fractions.
		/// </summary>
		public override void refreshStyle(){
			if (style != null && style.fixedHeight > 0){
				positionAndSize.height = style.fixedHeight;
			}
			setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
		}
		
		/// <summary>
		/// Styles come from getCopyStyle with the skin names textArea and label. If positionAndSize
		/// is exactly (0.5, 0.5, 0.5, 0.5), the size becomes 1 x 1 and the position is kept.
		/// </summary>
		public override void onCreate(){
			base.onCreate();
			style = getCopyStyle(style, "textArea");
			labelStyle = getCopyStyle(labelStyle, "label");
			if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f)){
				positionAndSize.width = 1.0f;
				positionAndSize.height = 1.0f;
			}
		}
		
		/// <summary>
		/// Example: with rect width 300 and labelWidth 0.4, the label is 120 pixels wide and the
		/// box is 180 pixels wide, starting 120 pixels to the right. With labelWidth 150, the label
		/// is 150 pixels wide. The label height becomes iGUIRoot.labelHeight, while the box keeps
		/// the full height.
		/// </summary>
		public override void refreshRect(){
			base.refreshRect();
			
			if (labelWidth > 0){
				hasLabel = true;
				this.labelRect = rect;
				this.textboxRect = rect;
				
				// This local shadows the field, so the fraction is converted to pixels without
				// changing the stored setting.
				float labelWidth = this.labelWidth;
				if (this.labelWidth <= 1){
					labelWidth = rect.width * this.labelWidth;
				}
				
				// Rounding once and using the same integer for both rects keeps the label and box
				// touching, with no gap or overlap.
				int labelWidthInt = Mathf.RoundToInt(labelWidth);
				labelRect.width = labelWidthInt;
				
				textboxRect.width = textboxRect.width - labelWidthInt;
				textboxRect.x = textboxRect.x + labelWidthInt;
				
				labelRect.height = iGUIRoot.labelHeight;
			}else{
				hasLabel = false;
				textboxRect = rect;
			}
			
			// Font sizes are reapplied after every rebuild because dynamic sizes are computed from
			// rect.height.
			setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
		}
		
		protected override void afterInit(){
			initActions(onFocus);
			initActions(onBlur);
			initActions(onTabKey);
			initActions(onValueChange);
		}
		
		/// <summary>
		/// Does not focus right away. draw applies the request on the first pass more than 0.2
		/// seconds later and then calls iGUIRoot.moveCursorRight.
		/// </summary>
		public void focus(){
			focusTime = iGUIRoot.realtimeSinceStartup + 0.2f;
			willFocus = true;
		}
		
		/// <summary>
		/// Moves keyboard focus to the control named __root__. If focus did not move there, or the
		/// call throws, willUnFocus stays set, and draw calls this again at the end of each pass.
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
		
		/// <summary>
		/// draw names the text control with variableName, so this is true only while that named
		/// control holds keyboard focus.
		/// </summary>
		public bool hasFocus(){
			return GUI.GetNameOfFocusedControl().Equals(variableName);
		}
		
		/// <summary>
		/// After the base moves the element, the label and box are shifted by the base's
		/// animPositionDiff. This keeps them aligned without recomputing the split.
		/// </summary>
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
		/// <summary>
		/// Read-only mode draws the value, clears lastHasFocus and returns without raising any
		/// event.
		/// </summary>
		internal override void draw(){
			beforeDraw();
			
			if (hasLabel){
				GUI.Label(labelRect, label, labelStyle);
			}

			// On touch devices a read-only value is shown as a plain label. Elsewhere it is shown
			// in a TextArea whose returned text is discarded, so value does not change.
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
					GUI.TextArea(textboxRect, value, style);
					base.draw();
					lastHasFocus = false;
					return;
				}
			}
			
			bool isFocus = false;
			// On real touch devices outside the editor, editing goes through the on-screen
			// keyboard. Outside edit mode the box is a button. A tap opens the keyboard, or, if a
			// keyboard is already active, marks it inactive and sets willActivate so that a later
			// pass opens it for this box.
			if (iGUIRoot.isTouchDevice && !Application.isEditor){
				if (!isEditMode){
					if (willActivate && !iGUIRoot.isiPhoneKeyboardActive){
						iGUIRoot.openiPhoneKeyboard(value, false, true, false);
						willActivate = false;
						isEditMode = true;
					}
					
					if (GUI.Button(textboxRect, value, style)){
						if (isTapped){
							if (iGUIRoot.isiPhoneKeyboardActive){
								iGUIRoot.isiPhoneKeyboardActive = false;
								willActivate = true;
							}else{
								iGUIRoot.openiPhoneKeyboard(value, false, true, false);
								isEditMode = true;
							}
						}
					}
					// Outside edit mode this pass ends here, reporting no focus and raising no
					// Focus or Blur.
					base.draw();
					isFocus = false;
					lastHasFocus = false;
					return;
				}else{
					// In edit mode the keyboard text is copied into value on each pass and counts
					// as focus. Once the keyboard reports done, edit mode ends and the pass falls
					// through with isFocus false, so Blur fires.
					if (iGUIRoot.isiPhoneKeyboardDone){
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
			
			// The name must be set right before the TextArea so that hasFocus and GUI.FocusControl
			// can find the control by variableName.
			GUI.SetNextControlName(variableName);
			iGUIRoot.useLayout = true;
			// If an edit would exceed maxLength, the old value is kept, cut to maxLength if it was
			// already longer, and the event is consumed. Example: with maxLength 5 and value
			// abcde, typing f returns abcdef, so newValue stays abcde.
			if (maxLength > 0){
				newValue = GUI.TextArea(textboxRect, value, style);
				if (newValue.Length > maxLength) {
			        if (value.Length > maxLength){
			            newValue = value.Substring(0, maxLength);
			        }else{
						newValue = value;
					}
					iGUIElement.e.Use();
			    }
			}else{
				newValue = GUI.TextArea(textboxRect, value, style);
			}
			
			// Until the 0.2-second delay passes, willFocus stays set and is checked again on every
			// pass.
			if (willFocus && focusTime < iGUIRoot.realtimeSinceStartup){
				GUI.FocusControl(variableName);
				iGUIRoot.moveCursorRight();
				willFocus = false;
			}
			
			// Outside real touch devices, focus is read from the focused control's name. On
			// devices, isFocus keeps the value set by the keyboard branch.
			if (!iGUIRoot.isTouchDevice || Application.isEditor){
				isFocus = hasFocus();
			}			
			
			// Any difference raises ValueChange once. In edit mode the keyboard text is also
			// updated so that it matches value.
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
			
			// Tab is detected on key-up, and only while the box is focused.
			if (isFocus){
				if (iGUIElement.e != null){
					if (iGUIElement.e.type == EventType.keyUp){
						if (iGUIElement.e.keyCode == KeyCode.Tab){
							executeEvent("TabKey");
							if (tabKeyCallback != null){
								tabKeyCallback(this);
							}
							executeActions(onTabKey);
						}
					}
				}
			}
			
			// Blur fires on a change from true to false and Focus on a change from false to true.
			// Nothing fires while focus stays the same.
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
			
			// Retries a failed unFocus() at the end of every pass.
			if (willUnFocus){
				unFocus();
			}
			
			base.draw();
		}
		/// <summary>
		/// With dynamic resizing, each font size is rect height times its fraction; for example, a
		/// 40-pixel rect and 0.5 give 20. Otherwise, on touch devices with isUnityVersionOver4_0_1
		/// below 1, both sizes are set to 0, which is the style's default size.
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
		/// Raises ValueChange even if the text is unchanged, whereas draw raises it only when the
		/// text differs.
		/// </summary>
		public void setValue(string value){
			this.value = value;
			executeEvent("ValueChange");
			if (valueChangeCallback != null){
				valueChangeCallback(this);
			}
			executeActions(onValueChange);
		}
		
		/// <summary>
		/// Returns the selected text only while this box has focus, and an empty string otherwise.
		/// </summary>
		public string getHighlightedText(){
			if (hasFocus()){
				return iGUIRoot.getHighlightedText();
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Returns false when the box is not focused, when no TextEditor state is found for the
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
