/*
 * Implements a scrollable container that creates and destroys child iGUI elements, lays them out
 * in one of several directions, and draws them inside a Unity GUI scroll view. Layout runs through
 * refreshRect, which fetches the children and then calls initItems; initItems places each child in
 * content coordinates and derives scrollArea, originalScrollArea and maxScrollPosition. draw feeds
 * these to GUI.BeginScrollView together with scrollPosition. Update moves scrollPosition by mouse
 * drag, touch drag with a dead zone, decaying inertia and an optional bounce. The static
 * iGUIRoot._draggedElement is shared by all lists, so only the list that claimed a press scrolls
 * with it. Animated scrolls go through iTweeniGUI, which calls the setter methods by name.
 */
using UnityEngine;
using System;
using System.Collections;

namespace iGUI
{
	public class iGUIListBox : iGUIElement
	{
		/// <summary>
		/// Items per row (or per column in TopToBottomAndWrap) in the wrap layouts, used as the
		/// divisor of the item index. For example, with 4 per row, index 5 lands at column 5 % 4 =
		/// 1 and row 5 / 4 = 1 in LeftToRightAndWrap.
		/// </summary>
		public int amountPerRow = 4;
		/// <summary>
		/// When set, initItems reverses the fetched item array in place before laying it out.
		/// </summary>
		public bool reverseOrder;
		#region UI Variables
		
		public iGUIListDirection direction;
		/// <summary>
		/// Inset between the list's rect and the content; layout starts at (padding.left,
		/// padding.top), and padding.right and padding.bottom are added to the end of the scroll
		/// area.
		/// </summary>
		public RectOffset 		padding 			= new RectOffset();
		/// <summary>
		/// Spacing around each item, applied on top of padding as the layout cursor advances.
		/// </summary>
		public RectOffset 		itemsMargin 		= new RectOffset();
		public bool  			ignoreDisabledElements;	
		public bool				enableHorizontalScrollingByWheel;
		public float 			mouseWheelHorizontalScrollAmount = 500f;
		
		/// <summary>
		/// Cell size for TopToBottomAndWrap. When it is zero, initItems takes it from the first
		/// item's rect, and keeps that value for later layouts.
		/// </summary>
		public Vector2 			cellItemDims  		= Vector2.zero;
		/// <summary>
		/// Content size handed to BeginScrollView, computed by initItems; Update enlarges it
		/// temporarily while the list bounces.
		/// </summary>
		protected Rect 			scrollArea  		= new Rect(0,0,0,0);
		/// <summary>
		/// Layout result kept so that Update can restore scrollArea each frame before adding the
		/// current overscroll.
		/// </summary>
		protected Rect 			originalScrollArea 	= new Rect(0,0,0,0);
		protected Vector2 		scrollPosition;
		
		/// <summary>
		/// Current overscroll: negative past the top or left edge, positive past maxScrollPosition.
		/// </summary>
		private Vector2 		bouncePosition 		= Vector2.zero;
		/// <summary>
		/// Largest in-range scroll offset, computed as content size minus view size, plus scrollbar
		/// thickness when scroll bars are shown.
		/// </summary>
		protected Vector2 		maxScrollPosition 	= Vector2.zero;

		/// <summary>
		/// Rate passed to iGUIRoot.Vector2Update to slow velocity toward zero after a drag.
		/// </summary>
		public float 			brakeSpeed 					= 5.0f;		
		/// <summary>
		/// While set, Update does nothing, and draw discards the position the scroll view returns.
		/// </summary>
		public bool 			isLocked;	
		
		public bool 			hideScrollBars;
		/// <summary>
		/// While set, draw stores the scroll view's result in tempScrollPos instead of
		/// scrollPosition, so scrollbar input does not move the list directly.
		/// </summary>
		public bool 			ignoreScrollBars;
		
		public float			offsetOfVerticalSliderbar;	
		public bool				enableVerticalSliderbar 	= true;	
		public bool				isRightSideVerticalSliderbar 	= true;
		public float			topShiftOfVerticalSliderbar;	
		public float			bottomShiftOfVerticalSliderbar;	
		public static GUIStyle	verticalSliderbarStyle;
		public static GUIStyle	verticalSliderbarThumbStyle;
		
		/// <summary>
		/// Invoked by onScrollComplete, which only the scrollTo tween triggers.
		/// </summary>
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback	scrollCompletedCallback;
		
		/// <summary>
		/// Enables overscroll past the content ends, which eases back at bounceBreakSpeed and is
		/// limited to bounceMaxDistance in GUI units.
		/// </summary>
		public bool				bounceEffect;
		public float			bounceBreakSpeed 	= 10.0f;		
		public float			bounceMaxDistance 	= 100.0f;	
		
		/// <summary>
		/// Inertial scroll speed, taken from GestureManager.velocityVector at touch release and
		/// scaled by deltaTime when it is applied.
		/// </summary>
		protected Vector2 		velocity;
		
		protected bool 			dragged;	
		/// <summary>
		/// Per-axis touch movement that must accumulate before a touch drag starts scrolling that
		/// axis.
		/// </summary>
		public Vector2 			dragDeadZone 		= new Vector2(10f, 10f);
		protected Vector2 		dragDelta;
		/// <summary>
		/// Running touch movement per axis. Once an axis exceeds the dead zone it is set to 100000,
		/// so later frames always pass the check and touch release keeps that axis's velocity.
		/// </summary>
		protected Vector2 		totalDragDelta 		= Vector2.zero;
		protected bool			draggingByMouse;
		/// <summary>
		/// Screen-space mouse position from the previous frame of a mouse drag.
		/// </summary>
		private Vector3			mouseDragPosition;
		/// <summary>
		/// Scroll view output that draw collects when it does not write scrollPosition; Update
		/// applies it at touch start when ignoreScrollBars is set.
		/// </summary>
		protected Vector2		tempScrollPos 		= Vector2.zero;
		/// <summary>
		/// Viewport rect given to BeginScrollView, reset to rect at each layout; the BottomToTop
		/// and RightToLeft layouts shrink and shift it.
		/// </summary>
		private Rect			scrollRect;
		/// <summary>
		/// Gates mouse-button drag scrolling on non-touch platforms.
		/// </summary>
		public bool				allowRepositionOnClick 	= true;

		/// <summary>
		/// Raised from Update on frames where this list is being dragged, or on any frame where the
		/// scroll wheel moves.
		/// </summary>
		public Action			OnDrag;
		#endregion
		#region Add/Remove
		/// <summary>
		/// Looks up a prefab through SmartObjectLoader, instantiates it under this list, and
		/// attaches the code component its iGUISmartObject names by type. Returns null when the
		/// lookup fails, or when any step throws; in the second case it also logs the error. A
		/// successful add relays out the list.
		/// </summary>
		public iGUIElement addSmartObject(string smartObjectName) {
			GameObject smartObject = SmartObjectLoader.getSmartObject(smartObjectName);
			if(smartObject!=null) {
				try {
					GameObject newElement = Instantiate(smartObject) as GameObject;
					newElement.transform.parent = this.transform;
					iGUIElement newScript = newElement.GetComponent<iGUIElement>();
					iGUISmartObject soScript = newElement.GetComponent<iGUISmartObject>();
					if(soScript != null) {
						soScript.variableName = "_noname_";
						soScript.codeComponent = newElement.AddComponent(Type.GetType(soScript.codeTypeName));
						soScript.codeType = soScript.codeComponent.GetType();
					}
					refreshRect();
					return newScript;
				}
				catch {
					Debug.LogError("Smart object with name " + smartObjectName + " cannot created.");
				}
			}
			return null;
		}
		
		/// <summary>
		/// Shared creation step: onCreate runs before parenting, and the name is
		/// "&lt;childCount&gt;-&lt;type name without iGUI or dots&gt;". For example, a third child
		/// of type iGUI.iGUIButton becomes "3-Button", because childCount already includes the new
		/// child.
		/// </summary>
		private T _addElement<T>() where T : iGUIElement {
			GameObject newElement = new GameObject();
			T newScript = newElement.AddComponent<T>();
			
			newScript.onCreate();
			newScript.transform.parent = this.transform;
			newScript.name = this.transform.childCount.ToString() + "-" + newScript.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
			
			return newScript;
		}
		
		/// <summary>
		/// The public overloads call refreshRect so that the new child is included in the layout,
		/// while the Silent variants skip it so that a batch of adds can refresh once.
		/// </summary>
		public T addElement<T>() where T : iGUIElement {
			T c = _addElement<T>();
			
			this.refreshRect();
			return c;
		}

		public T addElement<T>(string name) where T : iGUIElement {
			T c = _addElement<T>();
			c.name = this.transform.childCount.ToString() + "-" + name;
			
			this.refreshRect();
			return c;
		}

		/// <summary>
		/// A caller-given order replaces the child count as the name prefix.
		/// </summary>
		public T addElement<T>(int order, string name) where T : iGUIElement {
			T c = _addElement<T>();
			c.name = order.ToString() + "-" + name;
			
			this.refreshRect();
			return c;
		}

		public T addElement<T>(int order) where T : iGUIElement {
			T c = _addElement<T>();
			c.name = order.ToString() + "-" + c.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
			
			this.refreshRect();
			return c;
		}

		/// <summary>
		/// The rect is assigned before refreshRect so that the first layout already uses it.
		/// </summary>
		public T addElement<T>(Rect positionAndSize) where T : iGUIElement {
			T c = _addElement<T>();
			c.positionAndSize = positionAndSize;
			
			this.refreshRect();
			return c;
		}

		public T addElement<T>(string name, Rect positionAndSize) where T : iGUIElement {
			T c = _addElement<T>();
			c.positionAndSize = positionAndSize;
			c.name = this.transform.childCount.ToString() + "-" + name;
			
			this.refreshRect();
			return c;
		}

		public T addElement<T>(int order, string name, Rect positionAndSize) where T : iGUIElement {
			T c = _addElement<T>();
			c.positionAndSize = positionAndSize;
			c.name = order.ToString() + "-" + name;
			
			this.refreshRect();
			return c;
		}

		public T addElement<T>(int order, Rect positionAndSize) where T : iGUIElement {
			T c = _addElement<T>();
			c.positionAndSize = positionAndSize;
			c.name = order.ToString() + "-" + c.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
			
			this.refreshRect();
			return c;
		}
		
		/// <summary>
		/// Resolves the component type from its name with Type.GetType and casts it to iGUIElement;
		/// otherwise follows the same steps as the generic version.
		/// </summary>
		private iGUIElement _addElement(string elementTypeName) {
			var newElement = new GameObject();
			
			var newScript = (iGUIElement)newElement.AddComponent(Type.GetType(elementTypeName));
			newScript.onCreate();
			newScript.transform.parent = this.transform;
			
			newScript.name = this.transform.childCount + "-" + newScript.GetType().ToString().Replace("iGUI","").Replace(".","");
			return newScript;
		}
		
		public iGUIElement addElement(string elementTypeName) {
			var c = _addElement(elementTypeName);
			
			this.refreshRect();
			return c;
		}
		
		public iGUIElement addElement(string elementTypeName, string name) {
			var c = _addElement(elementTypeName);
			c.name = this.transform.childCount + "-" + name;
			
			this.refreshRect();
			return c;
		}
		
		public iGUIElement addElement(string elementTypeName, int order, string name) {
			var c = _addElement(elementTypeName);
			c.name = order + "-" + name;
			
			this.refreshRect();
			return c;
		}
		
		public iGUIElement addElement(string elementTypeName, int order) {
			var c = _addElement(elementTypeName);
			c.name = order + "-" + c.GetType().ToString().Replace("iGUI","").Replace(".","");
			
			this.refreshRect();
			return c;
		}
		
		public iGUIElement addElement(string elementTypeName, Rect positionAndSize) {
			var c = _addElement(elementTypeName);
			c.positionAndSize = positionAndSize;
			
			this.refreshRect();
			return c;
		}
		
		public iGUIElement addElement(string elementTypeName, string name, Rect positionAndSize) {
			var c = _addElement(elementTypeName);
			c.positionAndSize = positionAndSize;
			c.name = this.transform.childCount + "-" + name;
			
			this.refreshRect();
			return c;
		}
		
		public iGUIElement addElement(string elementTypeName, int order, string name, Rect positionAndSize) {
			var c = _addElement(elementTypeName);
			c.positionAndSize = positionAndSize;
			c.name = order + "-" + name;
			
			this.refreshRect();
			return c;
		}
		
		public iGUIElement addElement(string elementTypeName, int order, Rect positionAndSize) {
			var c = _addElement(elementTypeName);
			c.positionAndSize = positionAndSize;
			c.name = order + "-" + c.GetType().ToString().Replace("iGUI","").Replace(".","");
			
			this.refreshRect();
			return c;
		}
		
		public T addElementSilent<T>() where T : iGUIElement {
			return _addElement<T>();
		}
		
		public iGUIElement addElementSilent(string elementTypeName) {
			return _addElement(elementTypeName);
		}
		
		/// <summary>
		/// Same steps as addSmartObject, without the refreshRect call.
		/// </summary>
		public iGUIElement addSmartObjectSilent(string smartObjectName) {
			GameObject smartObject = SmartObjectLoader.getSmartObject(smartObjectName);
			if (smartObject != null)
			{
			  try
			  {
			    GameObject newElement = Instantiate(smartObject) as GameObject;
			    newElement.transform.parent = this.transform;
			    iGUIElement newScript = newElement.GetComponent<iGUIElement>();
			    iGUISmartObject soScript = newElement.GetComponent<iGUISmartObject>();
			    if (soScript != null)
			    {
			      soScript.variableName = "_noname_";
			      soScript.codeComponent = newElement.AddComponent(Type.GetType(soScript.codeTypeName));
			      soScript.codeType = soScript.codeComponent.GetType();
			    }
			    return newScript;
			  }
			  catch
			  {
			    Debug.LogError("Smart object with name " + smartObjectName + " cannot created.");
			  }
			}
			return null;
		}

		/// <summary>
		/// Destroys the element at once, but only if it is among allItems. Returns false, and
		/// touches nothing, for an element that is not a child.
		/// </summary>
		public bool removeElementSilent(iGUIElement element)
		{
		  bool found = false;
		  foreach (iGUIElement item in this.allItems)
		  {
		    if (item == element)
		    {
		      found = true;
		      break;
		    }
		  }
		  if (found)
		  {
		    DestroyImmediate(element.gameObject);
		    return true;
		  }
		  return false;
		}

		public bool removeElement(iGUIElement element)
		{
		  bool found = false;
		  foreach (iGUIElement item in this.allItems)
		  {
		    if (item == element)
		    {
		      found = true;
		      break;
		    }
		  }
		  if (found)
		  {
		    DestroyImmediate(element.gameObject);
		    this.refreshRect();
		    return true;
		  }
		  return false;
		}

		/// <summary>
		/// Destroys every child in items, skipping null entries, then relays out once.
		/// </summary>
		public void removeAll()
		{
		  foreach (iGUIElement item in this.items)
		  {
		    if (item != null)
		      DestroyImmediate(item.gameObject);
		  }
		  this.refreshRect();
		}

		public void removeAllSilent()
		{
		  foreach (iGUIElement item in this.items)
		  {
		    if (item != null)
		      DestroyImmediate(item.gameObject);
		  }
		}
		#endregion

		/// <summary>
		/// Offset from content coordinates to the coordinate space of the caller. Scrolling
		/// subtracts scrollPosition, and the non-self form also adds the viewport origin. For
		/// example, a static list with scrollRect at (20,40) and scrollPosition (0,100) returns
		/// (20,-60).
		/// </summary>
		public override Vector2 getXYDiff(bool self)
		{
		  if (self)
		  {
		    if (isRectStatic)
		      return this.scrollPosition * -1f;
		    return this.container.getXYDiff(false) - this.scrollPosition;
		  }
		  if (this.isRectStatic)
		    return new Vector2(this.scrollRect.x, this.scrollRect.y) - this.scrollPosition;
		  return this.container.getXYDiff(false) + new Vector2(this.scrollRect.x, this.scrollRect.y) - this.scrollPosition;
		}

		 /// <summary>
		 /// The order matters: the rect and its DPI-scaled forms are computed first, then the
		 /// children are fetched, and initItems lays them out against that rect.
		 /// </summary>
		 public override void refreshRect() {
		  this.rect = this.generateRect(this.containerRect, this.positionAndSize, this.alwaysRelative);
		  this.m_center = getRectCenter(this.rect);
		  this.scaledRect = iGUIUtil.scaleRect(this.rect, this.root.dpiCenter, this.root.dpiScale);
		  this.scaledCenter = iGUIUtil.scalePoint(this.m_center, this.root.dpiCenter, this.root.dpiScale);
		  // Non-static lists recompute scaledCenter around the root rect shifted by the
		  // scroll-adjusted offset, so that DPI scaling pivots correctly inside the scroll view.
		  if (!this.isRectStatic)
		  {
		    Rect rootRect = this.root.containerRect;
		    Vector2 xyDiff = iGUIUtil.scalePoint(this.getXYDiff(false), this.root.dpiCenter, this.root.dpiScale);
		    rootRect.x = -xyDiff.x * (1f / this.root.dpiScale);
		    rootRect.y = -xyDiff.y * (1f / this.root.dpiScale);
		    this.scaledCenter = iGUIUtil.scalePoint(this.m_center, getRectCenter(rootRect), this.root.dpiScale);
		  }
		  this.fetchItems(this.ignoreDisabledElements);
		  this.afterInit();
		  this.initItems();
		}

		/// <summary>
		/// Places each child in content coordinates and derives the scrollArea and
		/// maxScrollPosition that draw and Update rely on.
		/// </summary>
		protected internal override void initItems() {
		  this.scrollRect = this.rect;
		  Rect rectangle = this.rect;
		  // The cursor rect starts at the padding corner and not at rect.x or rect.y, because
		  // items are positioned inside the scroll view's content space.
		  rectangle.x = padding.left;
		  rectangle.y = padding.top;
		  rectangle.width -= padding.left + padding.right;
		  rectangle.height -= padding.top + padding.bottom;

		  if(Application.isPlaying)
		  	this.injectVariables();
		  
		  if (this.reverseOrder)
		    Array.Reverse(this.m_items);
		  switch (this.direction)
		  {
		    // Stacks items downward, reserving the vertical scrollbar's width plus 2. For example,
		    // with padding.top 5, margins top 2 and bottom 3, and heights 40 and 50, the items
		    // land at y = 7 and y = 52, and scrollArea.height becomes 105 before padding.bottom is
		    // added.
		    case iGUIListDirection.TopToBottom:
		      rectangle.width -= this.root.guiSkin.verticalScrollbar.fixedWidth + 2f;
		      rectangle.x += this.itemsMargin.left;
		      rectangle.width -= this.itemsMargin.left + this.itemsMargin.right;
		      for (int i = 0; i < this.itemCount; ++i)
		      {
		        if (this.items[i] != null)
		        {
		          rectangle.y += this.itemsMargin.top;
		          this.items[i].baseRect = this.rect;
		          this.items[i].isRectStatic = false;
		          this.items[i].positionAndSize.y = 0.0f;
		          this.items[i].init(this, rectangle);
		          rectangle.y += this.itemsMargin.bottom;
		          rectangle.y += this.items[i].rect.height;
		        }
		      }
		      this.scrollArea.height = rectangle.y;
		      this.scrollArea.width = rectangle.width;
		      break;
		    // Gives every item the same rect without advancing a cursor, so the items overlap.
		    case iGUIListDirection.None:
		      rectangle.height -= this.root.guiSkin.horizontalScrollbar.fixedHeight + 2f;
		      rectangle.height -= this.itemsMargin.top + this.itemsMargin.bottom;
		      for (int i = 0; i < this.itemCount; ++i)
		      {
		        if (this.items[i] != null)
		        {
		          this.items[i].baseRect = this.rect;
		          this.items[i].isRectStatic = this.isRectStatic;
		          this.items[i].init(this, rectangle);
		        }
		      }
		      this.scrollArea.width = rectangle.x;
		      this.scrollArea.height = rectangle.height;
		      break;
		    // Grid layout by index: the column is i % amountPerRow and the row is i /
		    // amountPerRow, each multiplied by the item's own size.
		    case iGUIListDirection.LeftToRightAndWrap:
		      if (!this.hideScrollBars)
		        rectangle.height -= this.root.guiSkin.horizontalScrollbar.fixedHeight + 2f;
		      rectangle.height -= this.itemsMargin.top + this.itemsMargin.bottom;
		      for (int i = 0; i < this.itemCount; ++i)
		      {
		        if (this.items[i] != null)
		        {
		          rectangle.x += this.itemsMargin.left;
		          this.items[i].baseRect = this.rect;
		          this.items[i].isRectStatic = false;
		          rectangle.x = (i % this.amountPerRow) * this.items[i].rect.width;
		          rectangle.y = (i / this.amountPerRow) * this.items[i].rect.height;
		          this.items[i].init(this, rectangle);
		          rectangle.x += this.itemsMargin.right;
		          rectangle.y += this.itemsMargin.top;
		        }
		      }
		      this.scrollArea.width = rectangle.x;
		      this.scrollArea.height = rectangle.height;
		      break;
		    // Stacks items rightward; each item's positionAndSize.x is zeroed so that the cursor
		    // alone sets its x.
		    case iGUIListDirection.LeftToRight:
		      if (!this.hideScrollBars)
		        rectangle.height -= this.root.guiSkin.horizontalScrollbar.fixedHeight + 2f;
		      rectangle.y += this.itemsMargin.top;
		      rectangle.height -= this.itemsMargin.top + this.itemsMargin.bottom;
		      for (int i = 0; i < this.itemCount; ++i)
		      {
		        if (this.items[i] != null)
		        {
		          rectangle.x += this.itemsMargin.left;
		          this.items[i].baseRect = this.rect;
		          this.items[i].isRectStatic = false;
		          this.items[i].positionAndSize.x = 0.0f;
		          this.items[i].init(this, rectangle);
		          rectangle.x += this.itemsMargin.right;
		          rectangle.x += this.items[i].rect.width;
		        }
		      }
		      this.scrollArea.width = rectangle.x;
		      this.scrollArea.height = rectangle.height;
		      break;
		    // Iterates from the last item, so the last item sits at the top of the content and
		    // item 0 at the bottom.
		    case iGUIListDirection.BottomToTop:
		      rectangle.width -= this.root.guiSkin.verticalScrollbar.fixedWidth + 2f;
		      rectangle.x += this.itemsMargin.left;
		      rectangle.width -= this.itemsMargin.left + this.itemsMargin.right;
		      for (int i = this.itemCount - 1; i >= 0; --i)
		      {
		        if (this.items[i] != null)
		        {
		          rectangle.y += this.itemsMargin.top;
		          this.items[i].baseRect = this.rect;
		          this.items[i].isRectStatic = false;
		          this.items[i].positionAndSize.y = 0.0f;
		          this.items[i].init(this, rectangle);
		          rectangle.y += this.itemsMargin.bottom;
		          rectangle.y += this.items[i].rect.height;
		        }
		      }
		      this.scrollArea.height = rectangle.y;
		      this.scrollArea.width = rectangle.width;
		      // When the content is shorter than the view, the viewport shrinks and moves down so
		      // the items rest on the bottom edge. For example, with rect height 300 and content
		      // 200, scrollRect.y grows by 100 and its height becomes 200.
		      if (this.scrollArea.height < this.rect.height)
		      {
		        this.scrollRect.height -= this.rect.height - this.scrollArea.height;
		        this.scrollRect.y += this.rect.height - this.scrollArea.height;
		      }
		      break;
		    // Mirror of BottomToTop along x: the last item comes first, and short content is
		    // pushed against the right edge.
		    case iGUIListDirection.RightToLeft:
		      rectangle.height -= this.root.guiSkin.horizontalScrollbar.fixedHeight + 2f;
		      rectangle.y += this.itemsMargin.top;
		      rectangle.height -= this.itemsMargin.top + this.itemsMargin.bottom;
		      for (int i = this.itemCount - 1; i >= 0; --i)
		      {
		        if (this.items[i] != null)
		        {
		          rectangle.x += this.itemsMargin.left;
		          this.items[i].baseRect = this.rect;
		          this.items[i].isRectStatic = false;
		          this.items[i].positionAndSize.x = 0.0f;
		          this.items[i].init(this, rectangle);
		          rectangle.x += this.itemsMargin.right;
		          rectangle.x += this.items[i].rect.width;
		        }
		      }
		      this.scrollArea.width = rectangle.x;
		      this.scrollArea.height = rectangle.height;
		      if (this.scrollArea.width < this.rect.width)
		      {
		        this.scrollRect.width -= this.rect.width - this.scrollArea.width;
		        this.scrollRect.x += this.rect.width - this.scrollArea.width;
		      }
		      break;
		    // Column-major grid: the column is i / amountPerRow and the row is i % amountPerRow,
		    // both sized by cellItemDims.
		    case iGUIListDirection.TopToBottomAndWrap:
		      if (!this.hideScrollBars)
		        rectangle.width -= this.root.guiSkin.horizontalScrollbar.fixedHeight + 2f;
		      rectangle.x += this.itemsMargin.left;
		      rectangle.width -= this.itemsMargin.left + this.itemsMargin.right;
		      if (this.cellItemDims == Vector2.zero && this.itemCount != 0)
		        this.cellItemDims = new Vector2(this.items[0].rect.width, this.items[0].rect.height);
		      for (int i = 0; i < this.itemCount; ++i)
		      {
		        if (this.items[i] != null)
		        {
		          this.items[i].baseRect = this.rect;
		          this.items[i].isRectStatic = false;
		          rectangle.x = (i / this.amountPerRow) * this.cellItemDims.x;
		          rectangle.y = (i % this.amountPerRow) * this.cellItemDims.y;
		          rectangle.y += this.itemsMargin.top;
		          this.items[i].init(this, rectangle);
		          rectangle.y += this.itemsMargin.bottom;
		          rectangle.y += this.cellItemDims.y;
		        }
		      }
		      this.scrollArea.height = rectangle.y;
		      this.scrollArea.width = rectangle.width;
		      break;
		  }
		  // Trailing padding is added after every layout mode, so content ends a padding away from
		  // the last item.
		  this.scrollArea.height += this.padding.bottom;
		  this.scrollArea.width += this.padding.right;
		  this.originalScrollArea = this.scrollArea;
		  Debug.Log("scrollArea height: " + scrollArea.height + " width " + scrollArea.width);
		  // For example, with content height 800, view height 300 and a horizontal scrollbar 15
		  // high, maxScrollPosition.y is 800 - 300 + 15 = 515.
		  maxScrollPosition.x = scrollArea.width - rect.width;
		  maxScrollPosition.y = scrollArea.height - rect.height;
		  if(!hideScrollBars) {
		  	maxScrollPosition.x += root.guiSkin.verticalScrollbar.fixedWidth;
			maxScrollPosition.y += root.guiSkin.horizontalScrollbar.fixedHeight;
		  }
		}


		/// <summary>
		/// When the pointer is outside the list, every child is told to ignore mouse-over, so
		/// hidden or clipped items do not react to hover.
		/// </summary>
		protected override void beforeDraw() {
		  base.beforeDraw();
		  if (this.isMouseOver)
		    return;
		  foreach (iGUIElement item in this.m_items)
		    item.dontAllowMouseOver();
		}

		internal override void draw()
		{
		  this.beforeDraw();
		  // Swapping to emptySkin around BeginScrollView draws the scroll view without visible
		  // bars, and iGUIRoot.skin is restored right after.
		  if (this.hideScrollBars)
		    GUI.skin = this.root.emptySkin;
		  if (!this.isLocked && !this.ignoreScrollBars)
		    this.scrollPosition = GUI.BeginScrollView(this.scrollRect, this.scrollPosition, this.scrollArea);
		  else
		    this.tempScrollPos = GUI.BeginScrollView(this.scrollRect, this.scrollPosition, this.scrollArea);
		  if (this.hideScrollBars)
		    GUI.skin = iGUIRoot.skin;
		  this.drawItems();
		  // Items deferred during drawItems are drawn here, still inside the scroll view, and the
		  // shared static list is then emptied.
		  foreach (iGUIElement lateItem in iGUIRoot._itemsToDrawLater)
		    lateItem.lateDraw();
		  iGUIRoot._itemsToDrawLater.Clear();
		  // Touch Began stops inertia and claims the drag for this list if the touch lies inside
		  // it and no other element holds the drag.
		  if (iGUIRoot.hasTouch && !this.root.passive && !this.passive) {
		    switch (iGUIRoot.touch.phase)
		    {
		      case TouchPhase.Began:
		        this.velocity = Vector2.zero;

		        if(iGUIRoot._draggedElement==null) {
			        if(getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI2D)) {
				        iGUIRoot._draggedElement = this;
				    }
				}
				
		        break;
		      case TouchPhase.Ended:
		      case TouchPhase.Canceled:
		        if (iGUIRoot._draggedElement==this) {
		          // On release, only the list that owned the drag takes the gesture velocity,
		          // converted to GUI units by dividing by dpiScale.
		          this.velocity = GestureManager.velocityVector / this.root.dpiScale;

				  // Omit one dimension if too small
				  if(totalDragDelta.x<90000f)
				    this.velocity.x = 0f; 
				  
				  if(totalDragDelta.y<90000f)
				    this.velocity.y = 0f; 
		          
		          iGUIRoot._draggedElement = null;
		        }
		        break;
		    }
			if(isTapped)
				velocity = Vector2.zero;
		  }
		  // The wheel is read only on the Layout event so that each frame scrolls once. A positive
		  // axis value scrolls left by mouseWheelHorizontalScrollAmount over one second.
		  if (UnityEngine.Event.current.type == EventType.Layout && (iGUIRoot.skin != null && this.enableHorizontalScrollingByWheel) && (this.direction == iGUIListDirection.RightToLeft || this.direction == iGUIListDirection.LeftToRight)) {
		  	float axisValue = UnityEngine.Input.GetAxis("Mouse ScrollWheel");
		  	if(axisValue!=0f) {
				int dir = axisValue>0 ? -1 : 1;
				this.scrollToHorizontal(scrollPosition.x+mouseWheelHorizontalScrollAmount*dir, 1.0f);
			}
		  }
		  // Must pair with the BeginScrollView above; base.draw runs only after the scroll view is
		  // closed.
		  GUI.EndScrollView();
		  base.draw();
		}

		/// <summary>
		/// Each frame, handles either mouse dragging (no touch), the touch drag this list owns, or,
		/// when nothing is dragged, inertia and bounce, followed by bounce bookkeeping.
		/// </summary>
		protected virtual void Update() {
		  if (this.isLocked || this.passive)
		    return;
		  if (!iGUIRoot.hasTouch) {

		    if (this.allowRepositionOnClick && (Input.GetMouseButton(0) || Input.GetMouseButton(1)))
		    {
		      if (!this.draggingByMouse)
		      {
		        // On the first pressed frame, the position is recorded and the drag is claimed if
		        // the pointer is inside this list and no element already holds it.
		        this.mouseDragPosition = Input.mousePosition;
		        
		        if(iGUIRoot._draggedElement==null) {
			        if(getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI2D)) {
				        iGUIRoot._draggedElement = this;
				    }
				}
		        this.draggingByMouse = true;
		      }
		      else
		      {
		        if (iGUIRoot._draggedElement==this) {
		          // The delta is in screen pixels with y up, and dividing by dpiScale converts it
		          // to GUI units before it is subtracted from scrollPosition.
		          this.dragDelta.x = Input.mousePosition.x - this.mouseDragPosition.x;
		          this.dragDelta.y = Input.mousePosition.y - this.mouseDragPosition.y;

		          if (this.dragDelta.x!=0)
		            this.setHorizontalScrollPosition(this.scrollPosition.x - this.dragDelta.x / this.root.dpiScale);

		          if (this.dragDelta.y!=0)
		            this.setVerticalScrollPosition(this.scrollPosition.y - this.dragDelta.y / this.root.dpiScale);

		          this.mouseDragPosition = Input.mousePosition;
		        }
		      }
		    }
		    else if (this.draggingByMouse)
		    {
		      if (iGUIRoot._draggedElement==this)
		        iGUIRoot._draggedElement = null;
		      this.draggingByMouse = false;
		    }

		  }
		  else if (iGUIRoot._draggedElement==this) {
		  	if (iGUIRoot.touch.phase != TouchPhase.Began) {
			    // The touch delta is measured in GUI space between the current and the last
			    // pointer position.
			    this.dragDelta = iGUIRoot.mousePositionGUI2D - iGUIRoot.lastMousePositionGUI2D;
			  
			    this.totalDragDelta += dragDelta;
			  
			    // For example, with a dead zone of 10 and deltas of 4 per frame, the third frame
			    // totals 12, so only that frame's 4 scrolls the list; afterward the marker makes
			    // every frame scroll.
			    if(Mathf.Abs(this.totalDragDelta.x) > this.dragDeadZone.x) {
			      this.totalDragDelta.x = 100000f;
	              this.setHorizontalScrollPosition(this.scrollPosition.x - this.dragDelta.x / this.root.dpiScale);
			    }

			    if(Mathf.Abs(this.totalDragDelta.y) > this.dragDeadZone.y) {
			      this.totalDragDelta.y = 100000f;
	              this.setVerticalScrollPosition(this.scrollPosition.y - this.dragDelta.y / this.root.dpiScale);
			    }
			}
			else {
				// At touch start with ignoreScrollBars set, the position the scroll view produced
				// is applied here instead of in draw.
				if(ignoreScrollBars) {
					this.setScrollPosition(tempScrollPos);
				}
			}
		  }
		  else if(iGUIRoot._draggedElement==null) {
		    // With no drag active, the accumulated movement resets so the next touch starts inside
		    // the dead zone again.
		    this.totalDragDelta = Vector2.zero;
		    if (this.bounceEffect)
		    {
		      // Positive overscroll decays toward zero, and while it stays above 0.1 the list is
		      // pinned at max plus the remaining bounce, which eases it back.
		      this.bouncePosition = iGUIRoot.Vector2Update(this.bouncePosition, Vector2.zero, this.bounceBreakSpeed);
		      switch (this.direction)
		      {
		        case iGUIListDirection.TopToBottom:
		        case iGUIListDirection.BottomToTop:
		          if (bouncePosition.y > 0.1f) {
		            this.setVerticalScrollPosition(this.maxScrollPosition.y + bouncePosition.y);
		          }
		          break;
		        case iGUIListDirection.LeftToRight:
		        case iGUIListDirection.RightToLeft:
		          if (bouncePosition.x > 0.1f) {
		            this.setHorizontalScrollPosition(this.maxScrollPosition.x + this.bouncePosition.x);
		          }
		          break;
		      }
		    }

		    // Velocity decays toward zero and is integrated into the position each frame, without
		    // clamping.
		    this.velocity = iGUIRoot.Vector2Update(this.velocity, Vector2.zero, this.brakeSpeed);
		    this.setScrollPosition(this.scrollPosition + this.velocity * this.root.deltaTime);
		  }

		  // This check is grouped as (touch or mouse drag) and owner, or wheel, so wheel motion
		  // fires OnDrag on every list that reaches it.
		  if ((iGUIRoot.hasTouch || this.draggingByMouse) && iGUIRoot._draggedElement==this || Input.GetAxis("Mouse ScrollWheel") != 0) {
			  if (this.OnDrag != null)
			    this.OnDrag();
			}
		
		  if (!this.bounceEffect)
		    return;
		  // The content area is reset to the layout size each frame and then stretched by the
		  // current overscroll, so the scroll view accepts positions outside the normal range.
		  this.scrollArea = this.originalScrollArea;
		  switch (this.direction)
		  {
		    case iGUIListDirection.TopToBottom:
		    case iGUIListDirection.BottomToTop:
		      // Overscroll above the top is accumulated as a negative value clamped to
		      // -bounceMaxDistance, and the position itself is held at 0.
		      if (scrollPosition.y < 0)
		      {
		        this.bouncePosition.y += this.scrollPosition.y;
		        this.bouncePosition.y = Mathf.Clamp(this.bouncePosition.y, -this.bounceMaxDistance, 0.0f);
		        this.setVerticalScrollPosition(0.0f);
		      }
		      else if (scrollPosition.y > this.maxScrollPosition.y)
		      {
		        this.bouncePosition.y = scrollPosition.y - this.maxScrollPosition.y;
		        this.bouncePosition.y = Mathf.Clamp(this.bouncePosition.y, 0.0f, this.bounceMaxDistance);
		      }

		      // Negative overscroll shifts the content area up by that amount, and in both
		      // directions the area grows by its size.
		      if (this.bouncePosition.y < 0.1f)
		        this.scrollArea.y += this.bouncePosition.y;

		      this.scrollArea.height += Mathf.Abs(this.bouncePosition.y);
		      break;
		    case iGUIListDirection.LeftToRight:
		    case iGUIListDirection.RightToLeft:
		      if (scrollPosition.x < 0)
		      {
		        this.bouncePosition.x += this.scrollPosition.x;
		        this.bouncePosition.x = Mathf.Clamp(this.bouncePosition.x, -this.bounceMaxDistance, 0.0f);
		        this.setHorizontalScrollPosition(0.0f);
		      }
		      else if (scrollPosition.x > this.maxScrollPosition.x)
		      {
		        this.bouncePosition.x = scrollPosition.x - this.maxScrollPosition.x;
		        this.bouncePosition.x = Mathf.Clamp(this.bouncePosition.x, 0.0f, this.bounceMaxDistance);
		      }
		      if (this.bouncePosition.x < 0.1f)
		        this.scrollArea.x += this.bouncePosition.x;
		      this.scrollArea.width += Mathf.Abs(this.bouncePosition.x);
		      break;
		  }
		}

		/// <summary>
		/// A new list whose positionAndSize is 0.5 on all four fields, compared approximately, has
		/// its width and height enlarged to 1; any other value is left alone.
		/// </summary>
		public override void onCreate()
		{
		  base.onCreate();
		  if (!Mathf.Approximately(this.positionAndSize.x, 0.5f) || !Mathf.Approximately(this.positionAndSize.y, 0.5f) || (!Mathf.Approximately(this.positionAndSize.width, 0.5f) || !Mathf.Approximately(this.positionAndSize.height, 0.5f)))
		    return;
		  this.positionAndSize.width = 1f;
		  this.positionAndSize.height = 1f;
		}

		/// <summary>
		/// Returns -1 for a point outside the list. Otherwise it returns the first item whose
		/// midpoint lies past the point in the layout direction, or itemCount if none does. For
		/// example, with TopToBottom item centers at 30 and 90 and a point at y 60, it returns 1.
		/// </summary>
		public override int positionToChildOrder(Vector2 position) {
		  Rect rectangle = this.getAbsoluteRect();
		  int order = -1;
		  if (rectangle.Contains(position)) {
		    order = this.itemCount;
		    switch (this.direction) {
		      // Items are stacked bottom-up here, so the comparison is reversed.
		      case iGUIListDirection.BottomToTop:
		        for (int i = 0; i < this.itemCount; ++i) {
		          if (this.items[i] != null) {
		            Rect itemRect = this.items[i].getAbsoluteRect();
		            if (itemRect.y + itemRect.height * 0.5f < position.y) {
		              return i;
		            }
		          }
		        }
		        break;
		      case iGUIListDirection.TopToBottom:
		        for (int i = 0; i < this.itemCount; ++i) {
		          if (this.items[i] != null) {
		            Rect itemRect = this.items[i].getAbsoluteRect();
		            if (itemRect.y + itemRect.height * 0.5f > position.y) {
		              return i;
		            }
		          }
		        }
		        break;
		      case iGUIListDirection.LeftToRight:
		        for (int i = 0; i < this.itemCount; ++i) {
		          if (this.items[i] != null) {
		            Rect itemRect = this.items[i].getAbsoluteRect();
		            if (itemRect.x + itemRect.width * 0.5f > position.x) {
		              return i;
		            }
		          }
		        }
		        break;
		      case iGUIListDirection.RightToLeft:
		        for (int i = 0; i < this.itemCount; ++i) {
		          if (this.items[i] != null) {
		            Rect itemRect = this.items[i].getAbsoluteRect();
		            if (itemRect.x + itemRect.width * 0.5f < position.x) {
		              return i;
		            }
		          }
		        }
		        break;
		    }
		  }
		  return order;
		}
 

 		public void scrollToBottom() {
		  this.scrollToBottom(1f);
		}

		/// <summary>
		/// The target is content height minus viewport height plus the scrollbar height. Nothing
		/// happens when iGUIRoot.skin is null.
		/// </summary>
		public void scrollToBottom(float time) {
		  if (iGUIRoot.skin == null) 
		  	return;
		  this.scrollToVertical(this.scrollArea.height - this.scrollRect.height + iGUIRoot.skin.horizontalScrollbar.fixedHeight, time);
		}

		public void scrollToRight()
		{
		  this.scrollToRight(1f);
		}

		public void scrollToRight(float time)
		{
		  if (iGUIRoot.skin == null)
		    return;
		  // The target is content width minus viewport width plus the scrollbar width, the
		  // horizontal mirror of scrollToBottom.
		  this.scrollToHorizontal(this.scrollArea.width - this.scrollRect.width + iGUIRoot.skin.verticalScrollbar.fixedWidth, time);
		}

		public void scrollToTop()
		{
		  this.scrollToTop(1f);
		}

		public void scrollToTop(float time)
		{
		  this.scrollToVertical(0.0f, time);
		}

		public void scrollToLeft()
		{
		  this.scrollToLeft(1f);
		}

		public void scrollToLeft(float time)
		{
		  this.scrollToHorizontal(0.0f, time);
		}

		public void scrollTo(Vector2 targetPosition)
		{
		  this.scrollTo(targetPosition, 1f);
		}

		/// <summary>
		/// Tweens from the current position with easeOutQuad. The tween calls setScrollPosition by
		/// name each update and onScrollComplete at the end, and of the tween methods only this one
		/// reports completion.
		/// </summary>
		public virtual void scrollTo(Vector2 targetPosition, float time)
		{
		  Hashtable tweenArgs = new Hashtable();
		  tweenArgs.Add("from", this.scrollPosition);
		  tweenArgs.Add("to", targetPosition);
		  tweenArgs.Add("time", time);
		  tweenArgs.Add("easetype", iTweeniGUI.EaseType.easeOutQuad);
		  tweenArgs.Add("onupdate", "setScrollPosition");
		  tweenArgs.Add("oncomplete", "onScrollComplete");
		  iTweeniGUI.ValueTo(this.gameObject, tweenArgs);
		}

		/// <summary>
		/// No completion handler is given, so scrollCompletedCallback is not raised for
		/// vertical-only scrolls.
		/// </summary>
		public virtual void scrollToVertical(float targetPosition, float time)
		{
		  Hashtable tweenArgs = new Hashtable();
		  tweenArgs.Add("from", this.scrollPosition.y);
		  tweenArgs.Add("to", targetPosition);
		  tweenArgs.Add("time", time);
		  tweenArgs.Add("easetype", iTweeniGUI.EaseType.easeOutQuad);
		  tweenArgs.Add("onupdate", "setVerticalScrollPosition");
		  iTweeniGUI.ValueTo(this.gameObject, tweenArgs);
		}

		public virtual void scrollToHorizontal(float targetPosition, float time)
		{
		  Hashtable tweenArgs = new Hashtable();
		  tweenArgs.Add("from", this.scrollPosition.x);
		  tweenArgs.Add("to", targetPosition);
		  tweenArgs.Add("time", time);
		  tweenArgs.Add("easetype", iTweeniGUI.EaseType.easeOutQuad);
		  tweenArgs.Add("onupdate", "setHorizontalScrollPosition");
		  iTweeniGUI.ValueTo(this.gameObject, tweenArgs);
		}

		/// <summary>
		/// Plain assignments with no clamping; drags, inertia, bounce and tweens all write the
		/// position through these overridable setters.
		/// </summary>
		public virtual void setVerticalScrollPosition(float newPosition)
		{
		  this.scrollPosition.y = newPosition;
		}

		public virtual void setHorizontalScrollPosition(float newPosition)
		{
		  this.scrollPosition.x = newPosition;
		}

		public virtual void setScrollPosition(Vector2 newPosition)
		{
		  this.scrollPosition = newPosition;
		}

		public virtual void onScrollComplete()
		{
		  if (this.scrollCompletedCallback == null)
		    return;
		  this.scrollCompletedCallback(this);
		}

		public float getVerticalScrollPosition()
		{
		  return this.getScrollPosition().y;
		}

		public float getHorizontalScrollPosition()
		{
		  return this.getScrollPosition().x;
		}

		public virtual Vector2 getScrollPosition()
		{
		  return this.scrollPosition;
		}

		public virtual Rect getScrollRect()
		{
		  return this.scrollRect;
		}
		
		/// <summary>
		/// Tied only to ignoreDisabledElements, the same flag refreshRect passes to fetchItems.
		/// </summary>
		protected override bool needsRefresh()
		{
		  return this.ignoreDisabledElements;
		}

		public virtual Rect GetScrollArea()
		{
		  return this.scrollArea;
		}

		/// <summary>
		/// Sets the same target as scrollToBottom immediately, without a tween.
		/// </summary>
		public void jumpToBottom()
		{
		  if (iGUIRoot.skin == null)
		    return;
		  this.setVerticalScrollPosition(this.scrollArea.height - this.scrollRect.height + iGUIRoot.skin.horizontalScrollbar.fixedHeight);
		}

		public Vector2 GetMaxScrollPosition()
		{
		  return this.maxScrollPosition;
		}
	}
}
