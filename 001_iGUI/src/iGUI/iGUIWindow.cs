/*
 * A GUI window element that owns child elements as child GameObjects and arranges them inside its
 * padded area. The addElement and removeElement families change the children and then call
 * refreshRect. refreshRect recomputes the window's rect and DPI-scaled geometry, refetches the
 * children, and has initItems give each child its slot according to layout. Each frame, draw runs
 * GUI.Window with windowFunc drawing the children, applies deferred front/back requests, then
 * draws active drop-down lists queued by the root. The Silent variants skip refreshRect, so
 * callers must refresh afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace iGUI
{
	public class iGUIWindow:iGUIElement
	{
		/// <summary>
		/// When true, windowFunc consumes every event inside the window except Layout and Repaint.
		/// </summary>
		public bool isModal = true;
		/// <summary>
		/// Dragging works only in play mode, by a strip as tall as the style's top border.
		/// </summary>
		public bool isDraggable = false;
		/// <summary>
		/// When true, onCreate derives padding from the style's top border.
		/// </summary>
		public bool autoPadding = true;
		public RectOffset padding = new RectOffset ();
		/// <summary>
		/// Chooses the arrangement in initItems and the hit test in positionToChildOrder.
		/// </summary>
		public iGUILayout layout = iGUILayout.Free;
		public bool reverseOrder = false;
		/// <summary>
		/// Passed to fetchItems. Combined with a non-Free layout, it also makes needsRefresh true.
		/// </summary>
		public bool ignoreDisabledElements = false;
		
		/// <summary>
		/// Space kept around each child in the non-Free layouts.
		/// </summary>
		public RectOffset itemsMargin = new RectOffset ();
		/// <summary>
		/// Font size as a fraction of window height, applied when the root has dynamic font
		/// resizing on.
		/// </summary>
		public float dynamicFontSize = 0;
		
		/// <summary>
		/// -1 means unassigned; initItems takes an ID from the root on first use.
		/// </summary>
		[System.NonSerialized]
		public int windowId = -1;
		public GUIStyle style;
		/// <summary>
		/// Set by the Late methods and consumed in draw right after GUI.Window.
		/// </summary>
		private bool
			willBringFront = false,
			willBringBack = false;
		
		/// <summary>
		/// Drop-down lists kept across frames; draw calls lateDraw on the expanded ones after the
		/// window itself.
		/// </summary>
		private List<iGUIDropDownList>  ddlList = new List<iGUIDropDownList> ();
		
		/// <summary>
		/// Creates a GameObject with a T component, runs onCreate and parents it here. The name
		/// prefix is childCount read after parenting, so it counts the new child. Example: a first
		/// child of type iGUI.iGUIFoo becomes "1-Foo" once "iGUI" and the dots are stripped.
		/// </summary>
		private T _addElement<T> () where T:iGUIElement
		{
			GameObject go = new GameObject ();
			T e = go.AddComponent<T> ();
			e.onCreate ();
			e.transform.parent = transform;
			e.name = transform.childCount.ToString () + "-" + e.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace (".", string.Empty);
			return e;
		}
		
		public T addElement<T> () where T:iGUIElement
		{
			// Every addElement overload builds through _addElement, then calls refreshRect so the
			// child is laid out at once. The overloads differ only in the name prefix and in
			// whether positionAndSize is set first.
			T e = _addElement<T> ();
			refreshRect ();
			return e;
		}

        public T addElement<T>(string name) where T : iGUIElement
		{
			T e = _addElement<T> ();
            e.name = transform.childCount.ToString() + "-" + name;
			refreshRect ();
			return e;
		}
		
        // Adds order parameter to the name
		public T addElement<T> (int order, string name) where T:iGUIElement
		{
			T e = _addElement<T> ();
			e.name = order.ToString () + "-" + name;
			refreshRect ();
			return e;
		}
        
		// Adds order parameter to the name
		public T addElement<T>(int order) where T:iGUIElement
		{
			T e = _addElement<T> ();
			e.name = order.ToString () + "-" + e.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace (".", string.Empty);
			refreshRect ();
			return e;
		}
		
		public T addElement<T>(Rect positionAndSize) where T:iGUIElement
		{
			T e = _addElement<T> ();
			// Set before refreshRect so the layout pass uses it.
			e.positionAndSize = positionAndSize;
			refreshRect ();
			return e;
		}

        public T addElement<T>(string name, Rect positionAndSize) where T : iGUIElement
		{
			T e = _addElement<T> ();
			e.positionAndSize = positionAndSize;
            e.name = transform.childCount.ToString() + "-" + name;
			refreshRect ();
			return e;
		}

        public T addElement<T>(int order, string name, Rect positionAndSize) where T : iGUIElement
		{
			T e = _addElement<T> ();
			e.positionAndSize = positionAndSize;
			e.name = order.ToString () + "-" + name;
			refreshRect ();
			return e;
		}
		
		public T addElement<T>(int order, Rect positionAndSize) where T:iGUIElement
		{
			T e = _addElement<T> ();
			e.positionAndSize = positionAndSize;
			e.name = order.ToString () + "-" + e.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace (".", string.Empty);
			refreshRect ();
			return e;
		}
		
		/// <summary>
		/// elementTypeName must resolve through System.Type.GetType, typically namespace-qualified,
		/// and name a type derived from iGUIElement. Otherwise `as` yields null before onCreate is
		/// called.
		/// </summary>
		private iGUIElement _addElement (string elementTypeName)
		{
			GameObject go = new GameObject ();
			iGUIElement e = go.AddComponent (System.Type.GetType (elementTypeName)) as iGUIElement;
			e.onCreate ();
			e.transform.parent = transform;
			e.name = transform.childCount.ToString () + "-" + e.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace (".", string.Empty);
			return e;
		}
		
		public iGUIElement addElement (string elementTypeName)
		{
			iGUIElement e = _addElement (elementTypeName);
			refreshRect ();
			return e;
		}
		
		public iGUIElement addElement (string elementTypeName, string name)
		{
			iGUIElement e = _addElement (elementTypeName);
			e.name = transform.childCount.ToString () + "-" + name;
			refreshRect ();
			return e;
		}
		
		public iGUIElement addElement (string elementTypeName, int order, string name)
		{
			iGUIElement e = _addElement (elementTypeName);
			e.name = order.ToString () + "-" + name;
			refreshRect ();
			return e;
		}
		
		public iGUIElement addElement (string elementTypeName, int order)
		{
			iGUIElement e = _addElement (elementTypeName);
			e.name = order.ToString () + "-" + e.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace (".", string.Empty);
			refreshRect ();
			return e;
		}
		
		public iGUIElement addElement (string elementTypeName, Rect positionAndSize)
		{
			iGUIElement e = _addElement (elementTypeName);
			e.positionAndSize = positionAndSize;
			refreshRect ();
			return e;
		}
		
		public iGUIElement addElement (string elementTypeName, string name, Rect positionAndSize)
		{
			iGUIElement e = _addElement (elementTypeName);
			e.positionAndSize = positionAndSize;
			e.name = transform.childCount.ToString () + "-" + name;
			refreshRect ();
			return e;
		}
		
		public iGUIElement addElement (string elementTypeName, int order, string name, Rect positionAndSize)
		{
			iGUIElement e = _addElement (elementTypeName);
			e.positionAndSize = positionAndSize;
			e.name = order.ToString () + "-" + name;
			refreshRect ();
			return e;
		}
		
		public iGUIElement addElement (string elementTypeName, int order, Rect positionAndSize)
		{
			iGUIElement e = _addElement (elementTypeName);
			e.positionAndSize = positionAndSize;
			e.name = order.ToString () + "-" + e.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace (".", string.Empty);
			refreshRect ();
			return e;
		}
		
		/// <summary>
		/// Skips refreshRect, so call refreshRect after a batch of additions.
		/// </summary>
		public T addElementSilent<T> () where T:iGUIElement
		{
			return _addElement<T> ();
		}
		
		public iGUIElement addElementSilent (string elementTypeName)
		{
			return _addElement (elementTypeName);
		}
		
		/// <summary>
		/// Instantiates the prefab SmartObjectLoader returns, parents the copy here and returns its
		/// iGUIElement. If the copy has an iGUISmartObject, a component of the type named by
		/// codeTypeName is added and recorded on it. Returns null when no prefab is found, or,
		/// after logging an error, when anything in the try throws.
		/// </summary>
		public iGUIElement addSmartObjectSilent (string smartObjectName)
		{
			GameObject smartobject = SmartObjectLoader.getSmartObject (smartObjectName);
			iGUIElement iGUIe;
			if (smartobject != null) {
				try {
					GameObject instatiatedObject = MonoBehaviour.Instantiate (smartobject) as GameObject;
					instatiatedObject.transform.parent = transform;
					iGUIe = instatiatedObject.GetComponent<iGUIElement> ();
					iGUISmartObject ismo = instatiatedObject.GetComponent<iGUISmartObject> ();
					if (ismo) {
						ismo.variableName = "_noname_";
						ismo.codeComponent = instatiatedObject.AddComponent (System.Type.GetType (ismo.codeTypeName));
						ismo.codeType = ismo.codeComponent.GetType ();
					}
					return iGUIe;
				} catch {
					UnityEngine.Debug.LogError ("Smart object with name " + smartObjectName + " cannot created.");
				}
			}
			return null;
		}
		
		/// <summary>
		/// Destroys the element only if it is among allItems and reports whether it did; no
		/// refreshRect follows.
		/// </summary>
		public bool removeElementSilent (iGUIElement element)
		{
			bool bAdded = false;
			foreach (iGUIElement ie in allItems)
				if (ie == element)
					bAdded = true;
			if (bAdded) {
				MonoBehaviour.DestroyImmediate (element.gameObject);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Same membership check as removeElementSilent, followed by a relayout.
		/// </summary>
		public bool removeElement (iGUIElement element)
		{
			bool bAdded = false;
			foreach (iGUIElement ie in allItems)
				if (ie == element)
					bAdded = true;
			if (bAdded) {
				MonoBehaviour.DestroyImmediate (element.gameObject);
				refreshRect ();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Destroys every non-null entry of items, then relays out the now empty window.
		/// </summary>
		public void removeAll ()
		{
			foreach (iGUIElement e in items)
				if (e != null) {
					MonoBehaviour.DestroyImmediate (e.gameObject);
				}
			refreshRect ();
		}
		
		/// <summary>
		/// The rect comes from the container, and its center is scaled about root.dpiCenter.
		/// fetchItems must run before initItems so the layout sees the current children.
		/// setDynamicFontSize runs last because it reads the new rect height.
		/// </summary>
		public override void refreshRect ()
		{
            rect = generateRect(containerRect, positionAndSize, alwaysRelative);
			m_center = getRectCenter (rect);
			scaledRect = iGUIUtil.scaleRect (rect, root.dpiCenter, root.dpiScale);
			scaledCenter = iGUIUtil.scalePoint (m_center, root.dpiCenter, root.dpiScale);
			
			// For a non-static rect, scaledCenter is recomputed about the center of the root rect
			// shifted by this window's scaled origin, negated and divided by dpiScale.
			if (!isRectStatic) {
				Rect rootRect = root.containerRect;
				Vector2 origin = iGUIUtil.scalePoint (getXYDiff (false), root.dpiCenter, root.dpiScale);
				rootRect.x = -origin.x * (1 / root.dpiScale);
				rootRect.y = -origin.y * (1 / root.dpiScale);
				scaledCenter = iGUIUtil.scalePoint (m_center,
				                                                           getRectCenter (rootRect),
				                                                           root.dpiScale);
			}
			
			fetchItems (ignoreDisabledElements);
			initItems ();
			afterInit ();
			setDynamicFontSize (dynamicFontSize);
		}
		
		/// <summary>
		/// Starts from padding 10, 10, 50, 10. With autoPadding, border.top 20 instead gives sides
		/// of round(20 / 5) = 4, i.e. (4, 4, 20, 4).
		/// </summary>
		public override void onCreate ()
		{
			base.onCreate ();
			padding = new RectOffset (10, 10, 50, 10);
			style = getCopyStyle (style, "window");
			if (autoPadding) {
				int sidePadding = Mathf.RoundToInt (style.border.top / 5f);
				padding = new RectOffset (sidePadding, sidePadding, style.border.top, sidePadding);
			}
		}
		
		override protected void beforeInit ()
		{
		}
		
		/// <summary>
		/// Offset from the top level to this element, summed up the container chain. With self
		/// true, only the containers count, or zero for a static rect. With self false, this
		/// window's own rect position is added.
		/// </summary>
		public override Vector2 getXYDiff (bool self)
		{
			if (self)
				if (isRectStatic)
					return Vector2.zero;
				else
					return container.getXYDiff (false);
			else
				if (isRectStatic)
				return new Vector2 (rect.x, rect.y);
			else
				return container.getXYDiff (false) + new Vector2 (rect.x, rect.y);
		}

        protected override void beforeDraw()
        {
            base.beforeDraw();
            // While the pointer is off the window, each child is told to refuse mouse-over.
            if (isMouseOver == false)
            {
                foreach (iGUIElement e in m_items)
                {
                    e.dontAllowMouseOver();
                }
            }
        }

		internal override void draw ()
		{
			beforeDraw ();
			iGUIRoot.useLayout = true;
			// GUI.Window returns the rect after any drag, so storing it keeps rect in sync with
			// the window on screen.
			rect = GUI.Window (windowId, rect, windowFunc, label, style);
			iGUIElement.e = Event.current;
			// Deferred front/back requests are applied only after GUI.Window has run this pass.
			if (willBringFront) {
				bringToFront ();
				willBringFront = false;
			}
			if (willBringBack) {
				bringToBack ();
				willBringBack = false;
			}
			// A passive window is sent back on every draw.
			if (passive)
				bringToBack ();
			
			// Moves drop-downs queued this pass into ddlList without duplicates; a null entry
			// removes the list's null entries.
			foreach (iGUIElement e in iGUIRoot._itemsToDrawLater) {
				if (e == null) {
					ddlList.Remove ((iGUIDropDownList)e);
				} else if (!ddlList.Contains ((iGUIDropDownList)e)) {
					ddlList.Add ((iGUIDropDownList)e);
				}
			}
			// Cleared so the root queue holds only entries from the current pass.
			iGUIRoot._itemsToDrawLater.Clear ();
			foreach (iGUIDropDownList ddl in ddlList) {
				if (ddl == null) {
					// A List cannot change during foreach, so the loop stops after removing a
					// destroyed list. The remaining lists are drawn on a later pass.
					ddlList.Remove (ddl);
					break;
				}
				if (ddl.isListActive) {
					ddl.lateDraw ();
				}
			}
			base.draw ();
		}
		
		/// <summary>
		/// Coroutine that waits until delay seconds have passed on iGUIRoot.realtimeSinceStartup,
		/// then enables this component.
		/// </summary>
		IEnumerator enableWithDelay (float delay)
		{
			float start = iGUIRoot.realtimeSinceStartup;
			while (iGUIRoot.realtimeSinceStartup < start + delay) {
				yield return null;
			}
			enabled = true;
		}
		
		protected internal override void initItems ()
		{
			// If there is no root, the ID stays -1.
			if (windowId < 0) {
				if (root != null)
					windowId = root.getWindowId ();
			}
			
			// itemArea uses window-local coordinates, starting at the padding, because children
			// are drawn inside the GUI.Window callback.
			Rect itemArea = rect;
			itemArea.x = padding.left;
			itemArea.y = padding.top;
			itemArea.width -= (padding.left + padding.right);
			itemArea.height -= (padding.top + padding.bottom);
			if (Application.isPlaying)
				injectVariables ();
			// Reverses m_items in place before the slots are handed out.
			if (reverseOrder)
				System.Array.Reverse (m_items);
			switch (layout) {
			// Free: each child gets the whole padded area and positions itself within it.
			case iGUILayout.Free:
				for (int i = 0; i < itemCount; i++)
					if (items[i] != null) {
						items[i].baseRect = rect;
						items[i].isRectStatic = false;
						items[i].init (this, itemArea);
					}
				break;
			case iGUILayout.Vertical:
				itemArea.x += itemsMargin.left;
				itemArea.width -= (itemsMargin.left + itemsMargin.right);

                if (itemCount > 1)
                {
                    // Equal slots. Example: height 300, margins 5 and 5 and 3 items give (300 - 10
                    // * 3) / 3 = 90, and y advances 5 + 90 + 5 per child. A single item keeps the
                    // full height.
                    itemArea.height = (itemArea.height - (itemsMargin.top + itemsMargin.bottom) * itemCount) / itemCount;
                }

				for (int i = 0; i < itemCount; i++) {
					if (items[i] != null) {
						itemArea.y += itemsMargin.top;
						items[i].baseRect = rect;
						items[i].isRectStatic = false;
						items[i].init (this, itemArea);
						itemArea.y += itemsMargin.bottom;
						itemArea.y += itemArea.height;
					}
				}
				break;
			case iGUILayout.Horizontal:
				itemArea.y += itemsMargin.top;
				itemArea.height -= (itemsMargin.top + itemsMargin.bottom);

				// Same split as Vertical, along the width.
				if (itemCount > 1) {
					itemArea.width = (itemArea.width - (itemsMargin.left + itemsMargin.right) * itemCount) / itemCount;
				}

				for (int i = 0; i < itemCount; i++) {						
					if (items [i] != null) {
						itemArea.x += itemsMargin.left;
						items[i].baseRect = rect;
						items[i].isRectStatic = false;
						items[i].init (this, itemArea);
						itemArea.x += itemsMargin.right;
						itemArea.x += itemArea.width;
					}
				}
				break;
			// Each child starts where the previous child's resulting rect ends, so children keep
			// their own heights; the area height is not reduced.
			case iGUILayout.VerticalDense:
				itemArea.x += itemsMargin.left;
				itemArea.width -= (itemsMargin.left + itemsMargin.right);

				for (int i = 0; i < itemCount; i++) {
					if (items[i] != null) {
						itemArea.y += itemsMargin.top;
						items[i].baseRect = rect;
						items[i].isRectStatic = false;
						items[i].init (this, itemArea);
						// Continues from the child's own resulting y rather than the slot's y, so
						// a child that places itself lower also pushes the ones after it.
						itemArea.y = items[i].rect.y;
						itemArea.y += itemsMargin.bottom;
						itemArea.y += items[i].rect.height;
					}
				}
				break;
			case iGUILayout.HorizontalDense:
				itemArea.y += itemsMargin.top;
				itemArea.height -= (itemsMargin.top + itemsMargin.bottom);
				for (int i = 0; i < itemCount; i++) {						
					if (items [i] != null) {
						itemArea.x += itemsMargin.left;
						items[i].baseRect = rect;
						items[i].isRectStatic = false;
						items[i].init (this, itemArea);
						itemArea.x = items[i].rect.x;
						itemArea.x += itemsMargin.right;
						itemArea.x += items[i].rect.width;
					}
				}
				break;
			// Stacks upward: after each child, the area ends a top margin above that child's top.
			case iGUILayout.VerticalDenseFromBottom:
				itemArea.x += itemsMargin.left;
				itemArea.width -= (itemsMargin.left + itemsMargin.right);

				for (int i = 0; i < itemCount; i++) {
					if (items[i] != null) {
						itemArea.height -= itemsMargin.bottom;
						items[i].baseRect = rect;
						items[i].isRectStatic = false;
						items[i].init (this, itemArea);
						// Example: area y 50, child rect.y 210 and top margin 5 leave a height of
						// 210 - 50 - 5 = 155 for the next child.
						itemArea.height = items [i].rect.y - itemArea.y - itemsMargin.top;
					}
				}
				break;
			// Mirror of VerticalDenseFromBottom along x, filling from the right.
			case iGUILayout.HorizontalDenseFromRight:
				itemArea.y += itemsMargin.top;
				itemArea.height -= (itemsMargin.top + itemsMargin.bottom);
				for (int i = 0; i < itemCount; i++) {						
					if (items [i] != null) {
						itemArea.width -= (itemsMargin.right);
						items[i].baseRect = rect;
						items[i].isRectStatic = false;
						items[i].init (this, itemArea);
						itemArea.width = items [i].rect.x - itemArea.x - itemsMargin.left;
					}
				}
				break;
			default:
				break;
			} 
		}

		void windowFunc (int windowID)
		{
			iGUIElement.e = Event.current;
			iGUIRoot.instance = root;
			
			// Colors, opacity and enabled state are saved before drawItems and restored after, so
			// GUI code outside the window is unaffected.
			if (iGUIRoot.isUnityVersionOver4_0_1 > 0) {
				originalColor = GUI.color;
				GUI.backgroundColor = backgroundColor;
				GUI.contentColor = labelColor;
				newColor = originalColor;
				newColor.a *= opacity;
				GUI.color = newColor;
				originalGUIEnabled = GUI.enabled;
                // A passive window disables every control inside it.
                GUI.enabled = originalGUIEnabled && (passive ? false : true);
			}
			drawItems ();
			
			if (iGUIRoot.isUnityVersionOver4_0_1 > 0) {
				GUI.backgroundColor = Color.white;
				GUI.contentColor = Color.white;
				GUI.color = originalColor;
				GUI.enabled = originalGUIEnabled;
			}
			if (isDraggable && Application.isPlaying)
				GUI.DragWindow (new Rect (0, 0, 10000, style.border.top));
			// GUI.tooltip is read on Repaint only.
			if (iGUIElement.e.type == EventType.Repaint)
				root.tooltip = GUI.tooltip;

			// Marking the remaining events used makes GUI code that runs later see them as
			// consumed.
			if (iGUIElement.e.type != EventType.Repaint && iGUIElement.e.type != EventType.Layout) {
				if (isModal) {
					iGUIElement.e.Use ();
				}
			}			

			// Hides the tooltip while this window itself is under the mouse and the tooltip is not
			// the window's own.
			if (iGUIRoot.mouseOverElement == this && root.tooltip != label.tooltip)
				root.showTooltip = false;

		}

		/// <summary>
		/// Returns -1 outside the window and itemCount for Free. Otherwise it returns the first
		/// child whose absolute top (or left) is past position. Example: tops at 0, 100 and 200
		/// with position.y 150 give 2, and a position below all of them gives itemCount.
		/// </summary>
		public override int positionToChildOrder (Vector2 position)
		{
			Rect r = getAbsoluteRect ();
			int order = -1;
			if (r.Contains (position)) {
				order = itemCount;
				switch (layout) {
				case iGUILayout.Free:
					return itemCount;
				case iGUILayout.Vertical:
				case iGUILayout.VerticalDense:
				case iGUILayout.VerticalDenseFromBottom:
					for (int i = 0; i < itemCount; i++)
						if (items [i] != null) {
							if (items [i].getAbsoluteRect ().y > position.y)
								return i;
						}
					break;
				case iGUILayout.Horizontal:
				case iGUILayout.HorizontalDense:
				case iGUILayout.HorizontalDenseFromRight:
					for (int i = 0; i < itemCount; i++)
						if (items [i] != null) {
							if (items [i].getAbsoluteRect ().x > position.x)
								return i;
						}
					break;
				}
			
			}
			return order;
		}
		
		public void setDynamicFontSize (float fontSize)
		{
			// Example: with resizing on, height 200 and fontSize 0.1 give a style font size of 20.
			dynamicFontSize = fontSize;
			if (root.dynamicFontResizing) {
				style.fontSize = Mathf.RoundToInt (rect.height * fontSize);
			} else {
				if (iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1) {
					// A font size of 0 makes the GUIStyle use the font's default size.
					style.fontSize = 0;
				}
			}
		}
		
		public void bringToFront ()
		{
			GUI.BringWindowToFront (windowId);
		}
		
		public void bringToBack ()
		{
			GUI.BringWindowToBack (windowId);
		}
		
		public void bringToFrontLate ()
		{
			// Takes effect in the next draw, after GUI.Window.
			willBringFront = true;
		}
		
		public void bringToBackLate ()
		{
			willBringBack = true;
		}
		
		protected override bool needsRefresh ()
		{
			// Slots in a non-Free layout depend on which children are enabled, so only that
			// combination needs refreshing.
			return ignoreDisabledElements && layout != iGUILayout.Free;
		}
		
		public void setCustomStyle (string name)
		{
			// Copies the skin style so changes to this window's style leave the skin alone. A
			// missing name keeps the current style, with a warning only in play mode.
			GUIStyle s = getStyle (name);
			if (s != null)
				this.style = new GUIStyle (s);
			else if (Application.isPlaying)
				UnityEngine.Debug.LogWarning ("Style with name " + name + " cannot be found in current skin.");
		}
		
	}
}
