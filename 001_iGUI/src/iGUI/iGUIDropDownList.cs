/*
 * Draws a labelled drop-down: an optional label beside a button showing the selected option and,
 * while the list is open, a popup window with a scrollable column of option buttons. refreshRect
 * splits the element rect into label and combo parts and sizes the visible popup and its full
 * scroll content from the item height. draw renders the label and button and opens or closes the
 * list. lateDraw hosts listWindow in a GUI window so the popup paints above other elements, and
 * Update scrolls it by touch drag or by decaying fling velocity. The static activeDDL records the
 * open list so opening one can close another, and option edits shift selectedIndex so it keeps
 * pointing at the same item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIDropDownList : iGUIElement
	{
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback listActivateCallback;

		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback listDeactivateCallback;

		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback valueChangeCallback;

		public bool readOnly;

		/// <summary>
		/// Down puts the popup under the combo button; any other value puts it above (see
		/// getAbsoluteListRect).
		/// </summary>
		public iGUIDropDownListDirection listPopupDirection;

		public float dynamicFontSize;

		public float listItemDynamicFontSize;

		public float labelDynamicFontSize;

		public iGUIAction[] onListActivate = new iGUIAction[0];

		public iGUIAction[] onListDeactivate = new iGUIAction[0];

		public iGUIAction[] onValueChange = new iGUIAction[0];

		/// <summary>
		/// Values up to 1 are a fraction of the element width, larger values are pixels, and zero
		/// or less means no label; width 200 with 0.4 gives an 80 px label and a 120 px combo.
		/// </summary>
		public float labelWidth = 0.4f;

		public int visibleListItemCount = 3;

		public bool deactivateOthers = true;

		public GUIContent emptyText = new GUIContent("Select...");

		/// <summary>
		/// A value of -1, or any index outside options, shows emptyText on the button.
		/// </summary>
		public int selectedIndex = -1;

		public List<GUIContent> options = new List<GUIContent>();

		public bool hideScrollBars;

		/// <summary>
		/// Passed to Vector2Update to ease the fling velocity toward zero each Update.
		/// </summary>
		public float scrollBrakeSpeed = 5f;

		/// <summary>
		/// A default GUIStyle for the popup window, so only the list contents are drawn.
		/// </summary>
		private GUIStyle emptyStyle = new GUIStyle();

		private GUIContent content = new GUIContent();

		public GUIStyle style;

		public GUIStyle listItemStyle;

		public GUIStyle labelStyle;

		private Vector2 scrollPosition = Vector2.zero;

		/// <summary>
		/// lateMatrix is captured by beforeDraw only while isLateDraw is set, so it is not applied
		/// on the first lateDraw.
		/// </summary>
		private bool isFirstLateDraw = true;

		/// <summary>
		/// Shared by all instances: the list that is currently open, or null.
		/// </summary>
		internal static iGUIDropDownList activeDDL;

		private bool isPressed;

		private Rect labelRect;

		private Rect comboRect;

		private Rect listRect;

		private Rect listArea;

		private Rect itemRect;

		private bool hasLabel;

		internal bool isListActive;

		/// <summary>
		/// Previous frame's isListActive, used in draw to detect opening and closing.
		/// </summary>
		private bool lastIsListActive;

		private int numOfItems;

		private Vector2 velocity;

		/// <summary>
		/// Seconds since activateList, advanced in Update; deactivateList needs more than 0.3 and
		/// window focus is forced below 0.2.
		/// </summary>
		private float activeSince;

		private int windowId = -1;

		/// <summary>
		/// Tap state for events inside the popup window, kept apart from the lastTouchDownTime pair
		/// that beforeDraw uses.
		/// </summary>
		private float lastTouchDownTimeLate;

		private Vector2 lastTouchDownPositionLate = Vector2.zero;

		private Rect winListRect;

		/// <summary>
		/// Places the popup in unscaled absolute coordinates, shifted right past any label; for an
		/// element at y 100 with height 30 and a 75 px list, Down gives y 130 and Up gives y 25.
		/// </summary>
		private Rect getAbsoluteListRect()
		{
			Rect rect = getAbsoluteRectNonScaled();
			if (listPopupDirection == iGUIDropDownListDirection.Down)
			{
				if (hasLabel)
				{
					rect.x += labelRect.width;
				}
				rect.y += rect.height;
				rect.height = listRect.height;
				rect.width = listRect.width;
			}
			else
			{
				if (hasLabel)
				{
					rect.x += labelRect.width;
				}
				rect.y -= listRect.height;
				rect.height = listRect.height;
				rect.width = listRect.width;
			}
			return rect;
		}

		public void setLabelWidth(float labelWidth)
		{
			this.labelWidth = labelWidth;
			refreshRect();
		}

		public override List<string> getEventNames()
		{
			base.getEventNames();
			eventNames.Add("ListActivate");
			eventNames.Add("ListDeactivate");
			eventNames.Add("ValueChange");
			return eventNames;
		}

		public override void refreshStyle()
		{
			if (style != null && style.fixedHeight > 0f)
			{
				positionAndSize.height = style.fixedHeight;
			}
			setDynamicFontSize(dynamicFontSize, listItemDynamicFontSize, labelDynamicFontSize);
		}

		/// <summary>
		/// Derives the label, combo, list viewport, scroll content and item rects from the base
		/// rect; every option edit calls this again.
		/// </summary>
		public override void refreshRect()
		{
			base.refreshRect();
			if (labelWidth > 0f)
			{
				hasLabel = true;
				labelRect = rect;
				comboRect = rect;
				float labelPixels = labelWidth;
				if (labelWidth <= 1f)
				{
					labelPixels = rect.width * labelWidth;
				}
				int labelPixelWidth = Mathf.RoundToInt(labelPixels);
				labelRect.width = labelPixelWidth;
				comboRect.width -= labelPixelWidth;
				comboRect.x += labelPixelWidth;
				// Centres the label vertically on a fixed root label height: rect height 30 with
				// labelHeight 20 moves y down by 5.
				labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
				labelRect.height = iGUIRoot.labelHeight;
			}
			else
			{
				hasLabel = false;
				comboRect = rect;
			}
			if (options != null)
			{
				numOfItems = options.Count;
			}
			setDynamicFontSize(dynamicFontSize, listItemDynamicFontSize, labelDynamicFontSize);
			float itemHeight = 0f;
			// onCreate sets a 25 px fixed height when the style has none; otherwise items take the
			// element's own height.
			if (listItemStyle.fixedHeight > 0f)
			{
				itemHeight = listItemStyle.fixedHeight;
			}
			else
			{
				itemHeight = rect.height;
			}
			// The viewport shows visibleListItemCount items while listArea holds all of them: 3
			// visible at 25 px gives 75 px; 10 options give 250 px of content to scroll.
			listRect = new Rect(comboRect.x, comboRect.y + comboRect.height, comboRect.width, visibleListItemCount * itemHeight);
			listRect.width -= 3f;
			listArea = listRect;
			listArea.height = numOfItems * itemHeight;
			// If reading the skin's scrollbar width throws, the exception is swallowed and the
			// content keeps the viewport width.
			try
			{
				listArea.width -= root.guiSkin.verticalScrollbar.fixedWidth + 2f;
			}
			catch
			{
			}
			// listArea and itemRect are scroll-view-local, so they start at the origin.
			listArea.x = 0f;
			listArea.y = 0f;
			itemRect = listArea;
			itemRect.height = itemHeight;
			itemRect.width -= 3f;
		}

		/// <summary>
		/// The window id is fetched once and reused for every GUI.Window call.
		/// </summary>
		protected override void afterInit()
		{
			if (windowId < 0 && root != null)
			{
				windowId = root.getWindowId();
			}
			initActions(onListActivate);
			initActions(onListDeactivate);
			initActions(onValueChange);
		}

		public override void onCreate()
		{
			base.onCreate();
			style = getCopyStyle(style, "DropDown", "button");
			listItemStyle = getCopyStyle(listItemStyle, "ListItem", "button");
			labelStyle = getCopyStyle(labelStyle, "label");
			// Zero fixed height becomes 25 so list items get a fixed row height.
			if (listItemStyle.fixedHeight == 0f)
			{
				listItemStyle.fixedHeight = 25f;
			}
			// An element whose position and size are all 0.5 gets width and height 1.
			if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				positionAndSize.width = 1f;
				positionAndSize.height = 1f;
			}
			// Outside play mode an empty list gets three placeholder options.
			if (!Application.isPlaying && options.Count == 0)
			{
				options.Add(new GUIContent("Option 1"));
				options.Add(new GUIContent("Option 2"));
				options.Add(new GUIContent("Option 3"));
			}
		}

		public override void updatePosition(Vector2 newPosition)
		{
			base.updatePosition(newPosition);
			updatePositionDiff(animPositionDiff);
		}

		/// <summary>
		/// Moves the sub-rects by the same offset as the base so they follow animation without a
		/// refreshRect.
		/// </summary>
		public override void updatePositionDiff(Vector2 animPositionDiff)
		{
			base.updatePositionDiff(animPositionDiff);
			labelRect.x += animPositionDiff.x;
			labelRect.y += animPositionDiff.y;
			comboRect.x += animPositionDiff.x;
			comboRect.y += animPositionDiff.y;
			listRect.x += animPositionDiff.x;
			listRect.y += animPositionDiff.y;
		}

		internal override void draw()
		{
			beforeDraw();
			if (isListActive)
			{
				iGUIRoot.useLayout = true;
			}
			// The open or closed look lives in the style itself: opening stores normal in focused
			// and shows active as normal, and closing reverses this.
			if (lastIsListActive != isListActive)
			{
				if (isListActive)
				{
					style.focused = style.normal;
					style.normal = style.active;
				}
				else
				{
					style.active = style.normal;
					style.normal = style.focused;
				}
			}
			lastIsListActive = isListActive;
			content.tooltip = label.tooltip;
			if (hasLabel)
			{
				GUI.Label(labelRect, label, labelStyle);
			}
			if (options == null)
			{
				options = new List<GUIContent>();
			}
			if (selectedIndex < 0 || options.Count <= selectedIndex)
			{
				content = emptyText;
			}
			else
			{
				content = options[selectedIndex];
			}
			content.tooltip = label.tooltip;
			// In play mode a closed list opens only on a tap, or on any press without touch; a
			// press while open calls deactivateList, which the 0.3 s guard may ignore.
			if (!isListActive)
			{
				isPressed = GUI.Button(comboRect, content, style);
				if (Application.isPlaying && isPressed && (isTapped || !iGUIRoot.hasTouch))
				{
					activateList();
				}
			}
			else
			{
				isPressed = GUI.Button(comboRect, content, style);
				if (isPressed)
				{
					deactivateList();
				}
			}
			// A touch that begins inside the popup claims the drag and stops any fling; on end or
			// cancel the gesture velocity, divided by dpiScale, becomes the fling velocity.
			if (isListActive && iGUIRoot.hasTouch)
			{
				switch (iGUIRoot.touch.phase)
				{
				case TouchPhase.Began:
					if (iGUIRoot._draggedElement == null && getAbsoluteListRect().Contains(iGUIRoot.mousePositionGUI2D))
					{
						iGUIRoot._draggedElement = this;
						velocity = Vector2.zero;
					}
					break;
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					if (iGUIRoot._draggedElement == this)
					{
						velocity = GestureManager.velocityVector / root.dpiScale;
						iGUIRoot._draggedElement = null;
					}
					break;
				}
			}
			// beforeDraw captures the late colours and matrix only while isLateDraw is set.
			isLateDraw = isListActive;
			base.draw();
		}

		private void Update()
		{
			activeSince += root.deltaTime;
			if (iGUIRoot._draggedElement == this)
			{
				if (iGUIRoot.touch.phase != TouchPhase.Began)
				{
					// Subtracting the pointer delta moves the content with the finger; the Began
					// frame is skipped.
					scrollPosition -= (iGUIRoot.mousePositionGUI2D - iGUIRoot.lastMousePositionGUI2D) / root.dpiScale;
				}
			}
			else
			{
				// Without a drag, the fling velocity moves the scroll position and decays toward
				// zero.
				scrollPosition += velocity * root.deltaTime;
				velocity = iGUIRoot.Vector2Update(velocity, Vector2.zero, scrollBrakeSpeed);
			}
		}

		/// <summary>
		/// Saves the GUI state, applies the captured late state, shows the popup on top, and
		/// restores everything afterwards.
		/// </summary>
		protected internal override void lateDraw()
		{
			if (isListActive)
			{
				Matrix4x4 matrix = GUI.matrix;
				Color color = GUI.color;
				Color backgroundColor = GUI.backgroundColor;
				Color contentColor = GUI.contentColor;
				if (!isFirstLateDraw)
				{
					GUI.matrix = lateMatrix;
				}
				GUI.backgroundColor = lateBackgroundColor;
				GUI.contentColor = lateLabelColor;
				GUI.color = lateColor;
				GUI.Window(windowId, getAbsoluteListRect(), listWindow, string.Empty, emptyStyle);
				GUI.BringWindowToFront(windowId);
				// Focus is forced only during the first 0.2 s after opening.
				if (activeSince < 0.2f)
				{
					GUI.FocusWindow(windowId);
				}
				GUI.matrix = matrix;
				GUI.color = color;
				GUI.backgroundColor = backgroundColor;
				GUI.contentColor = contentColor;
				isFirstLateDraw = false;
			}
		}

		private void listWindow(int id)
		{
			// A tap is a press and release under 0.5 s apart that moves less than 0.15 of the dpi
			// clamped to 150–300; at 400 dpi the limit is 45 px of combined x and y travel.
			if (iGUIRoot.isTouchDevice && !Application.isEditor)
			{
				isTapped = false;
				if (Event.current.type == EventType.MouseDown)
				{
					lastTouchDownTimeLate = iGUIRoot.realtimeSinceStartup;
					lastTouchDownPositionLate = Event.current.mousePosition;
				}
				else if (Event.current.type == EventType.MouseUp && iGUIRoot.realtimeSinceStartup - lastTouchDownTimeLate < 0.5f)
				{
					Vector2 vector = Event.current.mousePosition - lastTouchDownPositionLate;
					if (Mathf.Abs(vector.x) + Mathf.Abs(vector.y) < 0.15f * Mathf.Clamp(iGUIRoot.dpi, 150f, 300f))
					{
						isTapped = true;
					}
				}
			}
			// Hovering the popup claims mouseOverElement and hides the tooltip.
			if (isParentAllowsMouseOver && getAbsoluteListRect().Contains(iGUIRoot.mousePositionGUI))
			{
				iGUIRoot.mouseOverElement = this;
				root.showTooltip = false;
			}
			winListRect = listRect;
			winListRect.x = 0f;
			winListRect.y = 0f;
			// The empty skin is in effect only while BeginScrollView draws the scrollbars; items
			// use the normal skin.
			if (hideScrollBars)
			{
				GUI.skin = root.emptySkin;
			}
			scrollPosition = GUI.BeginScrollView(winListRect, scrollPosition, listArea);
			if (hideScrollBars)
			{
				GUI.skin = iGUIRoot.skin;
			}
			itemRect.x = 0f;
			itemRect.y = 0f;
			// Items are stacked one itemRect height apart; a click changes the value only when not
			// readOnly and the index differs, and always asks the list to close.
			for (int i = 0; i < numOfItems; i++)
			{
				if (GUI.Button(itemRect, options[i], listItemStyle) && (isTapped || !iGUIRoot.hasTouch))
				{
					if (!readOnly && selectedIndex != i)
					{
						selectedIndex = i;
						executeEvent("ValueChange");
						if (valueChangeCallback != null)
						{
							valueChangeCallback(this);
						}
						executeActions(onValueChange);
					}
					deactivateList();
				}
				itemRect.y += itemRect.height;
			}
			GUI.EndScrollView();
		}

		/// <summary>
		/// Returns the index of the appended option.
		/// </summary>
		public int addOption(GUIContent option)
		{
			options.Add(option);
			refreshRect();
			return options.Count - 1;
		}

		public int addOption(string label)
		{
			return addOption(new GUIContent(label));
		}

		public GUIContent removeOption(int index)
		{
			// An index at or past the end returns null and leaves the list unchanged.
			if (index >= options.Count)
			{
				return null;
			}
			GUIContent result = options[index];
			options.Remove(options[index]);
			// Removing an item before the selection keeps the same item selected: selected 3,
			// remove 1, selected becomes 2.
			if (index < selectedIndex)
			{
				selectedIndex--;
			}
			refreshRect();
			return result;
		}

		public bool removeOption(GUIContent option)
		{
			if (options.Contains(option))
			{
				int index = options.IndexOf(option);
				options.RemoveAt(index);
				if (index < selectedIndex)
				{
					selectedIndex--;
				}
				refreshRect();
				return true;
			}
			return false;
		}

		/// <summary>
		/// selectedIndex is left as is; with no options, draw shows emptyText.
		/// </summary>
		public void removeAll()
		{
			options.Clear();
			refreshRect();
		}

		public void insertOption(int index, GUIContent option)
		{
			options.Insert(index, option);
			// Inserting at or before the selection shifts it up: selected 2, insert at 2, selected
			// becomes 3.
			if (index <= selectedIndex)
			{
				selectedIndex++;
			}
			refreshRect();
		}

		public void insertOption(int index, string label)
		{
			insertOption(index, new GUIContent(label));
		}

		/// <summary>
		/// Stores the three factors; with dynamic resizing each font size is element height times
		/// its factor, so height 40 and 0.5 give 20.
		/// </summary>
		public void setDynamicFontSize(float fontSize, float listItemFontSize, float labelFontSize)
		{
			dynamicFontSize = fontSize;
			listItemDynamicFontSize = listItemFontSize;
			labelDynamicFontSize = labelFontSize;
			if (root.dynamicFontResizing)
			{
				style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
				listItemStyle.fontSize = Mathf.RoundToInt(rect.height * listItemFontSize);
				labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
			}
			else if (iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1)
			{
				style.fontSize = 0;
				listItemStyle.fontSize = 0;
				labelStyle.fontSize = 0;
			}
		}

		public void activateList()
		{
			// With deactivateOthers, any other open list is closed first.
			if (deactivateOthers && activeDDL != null && activeDDL != this)
			{
				activeDDL.deactivateList();
			}
			isListActive = true;
			// Resetting the timer starts the 0.3 s window in which deactivateList does nothing.
			activeSince = 0f;
			activeDDL = this;
			executeEvent("ListActivate");
			if (listActivateCallback != null)
			{
				listActivateCallback(this);
			}
			executeActions(onListActivate);
		}

		public void deactivateList()
		{
			// Calls within 0.3 s of activation leave the list open and fire no events.
			if (activeSince > 0.3f)
			{
				isListActive = false;
				activeDDL = null;
				executeEvent("ListDeactivate");
				if (listDeactivateCallback != null)
				{
					listDeactivateCallback(this);
				}
				executeActions(onListDeactivate);
			}
		}

		/// <summary>
		/// Applies colour, opacity, enabled state, scale and rotation before drawing, then tracks
		/// hover on desktop or in the editor and taps on touch devices.
		/// </summary>
		protected override void beforeDraw()
		{
			originalColor = GUI.color;
			originalMatrix = GUI.matrix;
			GUI.backgroundColor = backgroundColor;
			GUI.contentColor = labelColor;
			newColor = originalColor;
			newColor.a *= opacity;
			GUI.color = newColor;
			originalGUIEnabled = GUI.enabled;
			GUI.enabled = (originalGUIEnabled && !passive);
			if (isScaled)
			{
				GUIUtility.ScaleAroundPivot(scale, scaledCenter);
			}
			if (!Mathf.Approximately(rotation, 0f))
			{
				rotation %= 360f;
				GUIUtility.RotateAroundPivot(rotation, scaledCenter);
				isRotated = true;
			}
			if (isLateDraw)
			{
				lateBackgroundColor = backgroundColor;
				lateLabelColor = labelColor;
				lateColor = newColor;
				lateMatrix = GUI.matrix;
			}
			// MouseOver and MouseOut fire only when the hover state changes and the element is not
			// passive.
			if (!iGUIRoot.isTouchDevice || Application.isEditor)
			{
				m_isMouseOver = false;
				if (isParentAllowsMouseOver && getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI))
				{
					m_isMouseOver = true;
					iGUIRoot.mouseOverElement = this;
				}
				if (!passive)
				{
					if (!lastIsMouseOver && m_isMouseOver)
					{
						executeEvent("MouseOver");
						if (mouseOverCallback != null)
						{
							mouseOverCallback(this);
						}
						executeActions(onMouseOver);
					}
					else if (lastIsMouseOver && !m_isMouseOver)
					{
						executeEvent("MouseOut");
						if (mouseOutCallback != null)
						{
							mouseOutCallback(this);
						}
						executeActions(onMouseOut);
					}
				}
				lastIsMouseOver = m_isMouseOver;
			}
			else
			{
				// isTapped is cleared on each Repaint, so a tap set on MouseUp lasts only until
				// the next repaint.
				if (Event.current.type == EventType.Repaint)
				{
					isTapped = false;
				}
				if (Event.current.type == EventType.MouseDown)
				{
					lastTouchDownTime = iGUIRoot.realtimeSinceStartup;
					lastTouchDownPosition = Event.current.mousePosition;
				}
				else if (Event.current.type == EventType.MouseUp)
				{
					isTapped = false;
					if (iGUIRoot.realtimeSinceStartup - lastTouchDownTime < 0.5f)
					{
						Vector2 vector = Event.current.mousePosition - lastTouchDownPosition;
						if (Mathf.Abs(vector.x) + Mathf.Abs(vector.y) < 0.15f * Mathf.Clamp(iGUIRoot.dpi, 150f, 300f))
						{
							isTapped = true;
						}
					}
				}
			}
		}
	}
}
