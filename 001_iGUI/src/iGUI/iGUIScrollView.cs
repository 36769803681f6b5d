/*
 * A scrollable iGUI container: child elements are laid out inside a content area larger than the
 * element's own rect, and that area is drawn through GUI.BeginScrollView at the current
 * scrollPosition. refreshRect is the hub: it sizes the content area from areaWidth/areaHeight,
 * lays out the children inside it with initItems, and computes the furthest scroll offset. Each
 * frame, draw renders the viewport and children and tracks touch begin/end to claim or release the
 * drag and hand off release velocity. Update then turns finger movement, momentum and elastic
 * overscroll into changes of scrollPosition and scrollArea, so the two methods share the drag,
 * velocity and bounce fields.
 */
using UnityEngine;
using System.Collections;
using System;

namespace iGUI
{
    public class iGUIScrollView:iGUIElement
    {
        /// <summary>
        /// Selects how initItems arranges children and how positionToChildOrder maps a point to an
        /// insertion index.
        /// </summary>
        public iGUILayout layout;
        public RectOffset padding = new RectOffset();
        public RectOffset itemsMargin = new RectOffset();
        /// <summary>
        /// When relative, areaWidth multiplies the view width (default 2 gives a 300 px view a 600
        /// px content area); otherwise it is an absolute size in pixels.
        /// </summary>
        public bool isAreaWidthRelative = true;
        public float areaWidth = 2;
        public bool isAreaHeightRelative = true;
        public float areaHeight = 2;
        /// <summary>
        /// Applied by initItems with Array.Reverse on m_items before layout, so the first fetched
        /// child is placed last.
        /// </summary>
        public bool reverseOrder;
        public bool ignoreDisabledElements;

        public bool alwaysShowHorizontalScrollbar;
        public bool alwaysShowVerticalScrollbar;
        /// <summary>
        /// Offset passed to GUI.BeginScrollView and subtracted in getXYDiff, so children's absolute
        /// positions follow the scroll.
        /// </summary>
        public Vector2 scrollPosition;
        /// <summary>
        /// While set, draw discards GUI's scroll result into tempScrollPos and Update skips
        /// dragging, momentum and bounce.
        /// </summary>
        public bool isLocked;
        public bool hideScrollBars;
        /// <summary>
        /// Like isLocked for GUI input, GUI's result goes to tempScrollPos, but touch dragging
        /// still works; Update copies tempScrollPos back only on the frame a touch on this view
        /// begins.
        /// </summary>
        public bool ignoreScrollBars;

        public float offsetOfVerticalSliderbar = 0;
        public float topShiftOfVerticalSliderbar = 0;
        public float bottomShiftOfVerticalSliderbar = 0;
        public static GUIStyle verticalSliderbarStyle;
        public static GUIStyle verticalSliderbarThumbStyle;

        public bool horizontalBounceEffect;
        public bool verticalBounceEffect;

        /// <summary>
        /// Content area in view coordinates; draw and Update enlarge or shift it, while
        /// originalScrollArea keeps the size refreshRect computed so bounce can restore it each
        /// frame.
        /// </summary>
        protected Rect scrollArea =new Rect(0,0,0,0);
        protected Rect originalScrollArea = new Rect(0, 0, 0, 0);
        /// <summary>
        /// Momentum after release, decayed toward zero in Update at brakeSpeed and added to
        /// scrollPosition scaled by deltaTime.
        /// </summary>
        protected Vector2 velocity;
        /// <summary>
        /// Current overscroll per axis: negative past the start, positive past the end, clamped to
        /// plus or minus bounceMaxDistance.
        /// </summary>
        private Vector2 bouncePosition = Vector2.zero;
        /// <summary>
        /// Largest in-range scroll offset: content size minus view size, plus the scrollbar
        /// thickness when bars are shown.
        /// </summary>
        private Vector2 maxScrollPosition = Vector2.zero;

        /// <summary>
        /// Rate given to iGUIRoot.Vector2Update when decaying velocity; bounceBreakSpeed does the
        /// same for bouncePosition.
        /// </summary>
        public float brakeSpeed = 5;
        public bool enableVerticalSliderbar = true;
        public bool isRightSideVerticalSliderbar = true;
        public float bounceBreakSpeed = 10;
        public float bounceMaxDistance = 100;

        protected bool dragged;
        /// <summary>
        /// Pointer movement since the previous frame while this view holds the drag.
        /// </summary>
        protected Vector2 dragDelta;
        /// <summary>
        /// Per-axis distance the finger must travel in one drag before that axis starts scrolling.
        /// </summary>
        public Vector2 dragDeadZone = new Vector2(10,10);
        /// <summary>
        /// Movement summed over the drag; once an axis passes the dead zone it is set to 100000 as
        /// a marker so the axis keeps scrolling and keeps its release velocity (draw zeroes
        /// velocity on axes still below 90000).
        /// </summary>
        protected Vector2 totalDragDelta = Vector2.zero;
        protected Vector2 tempScrollPos = Vector2.zero;

        //Smart Object Functions
        public iGUIElement addSmartObject(string smartObjectName){
            // Instantiates the named smart-object prefab as a child and, when it carries an
            // iGUISmartObject, attaches the code component named by codeTypeName; returns the
            // prefab's iGUIElement, or null when no prefab is found or any step throws (logged).
            GameObject sObj = SmartObjectLoader.getSmartObject(smartObjectName);
            if(sObj!=null){
                try{
                    GameObject tempObj = (GameObject) GameObject.Instantiate (sObj);
                    tempObj.transform.parent = transform;
                    iGUIElement returnGUI = tempObj.GetComponent<iGUIElement>();
                    iGUISmartObject iGUISO = tempObj.GetComponent<iGUISmartObject>();
                    if (iGUISO) {
                        iGUISO.variableName = "_noname_";
                        iGUISO.codeComponent = tempObj.AddComponent (Type.GetType (iGUISO.codeTypeName));
                        iGUISO.codeType = iGUISO.codeComponent.GetType ();
                    }
                    // Re-layout so the new child gets a rect; addSmartObjectSilent is the same
                    // without this call.
                    refreshRect ();
                    return returnGUI;
                }catch{
                    Debug.LogError("Smart object with name "+smartObjectName+" cannot created.");
                }
            }
            return null;
        }

        //Add Methods
        private T _addElement<T> () where T : iGUIElement
        {
            // Shared creator for the generic overloads: onCreate runs before parenting, then the
            // name is "<childCount>-<type>", where childCount already includes the new child.
            GameObject eObj = new GameObject ();
            T iElem = eObj.AddComponent<T> ();
            iElem.onCreate();
            iElem.transform.parent = transform;
            // Example: third child of type iGUI.iGUIButton gives "3-" plus ".Button" after
            // removing "iGUI", then "Button" after removing the dot, so "3-Button".
            iElem.name = transform.childCount.ToString () + "-" + iElem.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace(".",string.Empty);
            return iElem;
        }

        /// <summary>
        /// Every public addElement overload creates via _addElement, optionally overrides
        /// positionAndSize and the name, then calls refreshRect once so the children are laid out
        /// again.
        /// </summary>
        public T addElement<T> () where T : iGUIElement
        {
            T iElem = _addElement <T> ();
            refreshRect ();
            return iElem;
        }

        public T addElement<T> (string name) where T : iGUIElement
        {
            T iElem = _addElement <T> ();
            // Name keeps the child-count prefix but uses the caller's text, e.g. "4-Header".
            iElem.name = transform.childCount.ToString () + "-" + name;
            refreshRect ();
            return iElem;
        }

        public T addElement<T> (int order,string name) where T : iGUIElement
        {
            T iElem = _addElement <T> ();
            // The caller's order number replaces the child count as the name prefix, e.g. order 2
            // and name "Footer" give "2-Footer".
            iElem.name = order.ToString () + "-" + name;
            refreshRect ();
            return iElem;
        }

        public T addElement<T> (int order) where T : iGUIElement
        {
            T iElem = _addElement <T> ();
            iElem.name = order.ToString () + "-" + iElem.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace(".",string.Empty);
            refreshRect ();
            return iElem;
        }

        public T addElement<T> (Rect positionAndSize) where T : iGUIElement
        {
            T iElem = _addElement <T> ();
            iElem.positionAndSize = positionAndSize;
            refreshRect ();
            return iElem;
        }

        public T addElement<T> (string name, Rect positionAndSize) where T : iGUIElement
        {
            T iElem = _addElement <T> ();
            iElem.positionAndSize = positionAndSize;
            iElem.name = transform.childCount.ToString () + "-" + name;
            refreshRect ();
            return iElem;
        }

        public T addElement<T> (int order, string name, Rect positionAndSize) where T : iGUIElement
        {
            T iElem = _addElement <T> ();
            iElem.positionAndSize = positionAndSize;
            iElem.name = order.ToString () + "-" + name;
            refreshRect ();
            return iElem;
        }

        public T addElement<T> (int order, Rect positionAndSize) where T : iGUIElement
        {
            T iElem = _addElement <T> ();
            iElem.positionAndSize = positionAndSize;
            iElem.name = order.ToString () + "-" + iElem.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace(".",string.Empty);
            refreshRect ();
            return iElem;
        }

        private iGUIElement _addElement (string elementTypeName)
        {
            GameObject eObj = new GameObject ();
            // The type is resolved by name through Type.GetType, so the string must be a name that
            // call can find, such as a namespace-qualified type name in a loaded assembly.
            iGUIElement iElem = (iGUIElement)eObj.AddComponent (System.Type.GetType (elementTypeName));
            iElem.onCreate();
            iElem.transform.parent = transform;
            iElem.name = transform.childCount.ToString () + "-" + iElem.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace(".",string.Empty);
            return iElem;
        }

        public iGUIElement addElement (string elementTypeName)
        {
            iGUIElement iElem = _addElement (elementTypeName);
            refreshRect ();
            return iElem;
        }

        public iGUIElement addElement (string elementTypeName,string name)
        {
            iGUIElement iElem = _addElement (elementTypeName);
            iElem.name = transform.childCount.ToString () + "-" + name;
            refreshRect ();
            return iElem;
        }

        public iGUIElement addElement (string elementTypeName,int order, string name)
        {
            iGUIElement iElem = _addElement (elementTypeName);
            iElem.name = order.ToString () + "-" + name;
            refreshRect ();
            return iElem;
        }

        public iGUIElement addElement (string elementTypeName,int order)
        {
            iGUIElement iElem = _addElement (elementTypeName);
            iElem.name = order.ToString () + "-" + iElem.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace(".",string.Empty);
            refreshRect ();
            return iElem;
        }

        public iGUIElement addElement (string elementTypeName,Rect positionAndSize)
        {
            iGUIElement iElem = _addElement (elementTypeName);
            iElem.positionAndSize = positionAndSize;
            refreshRect ();
            return iElem;
        }

        public iGUIElement addElement (string elementTypeName,string name, Rect positionAndSize)
        {
            iGUIElement iElem = _addElement (elementTypeName);
            iElem.positionAndSize = positionAndSize;
            iElem.name = transform.childCount.ToString () + "-" + name;
            refreshRect ();
            return iElem;
        }

        public iGUIElement addElement (string elementTypeName,int order, string name, Rect positionAndSize)
        {
            iGUIElement iElem = _addElement (elementTypeName);
            iElem.positionAndSize = positionAndSize;
            iElem.name = order.ToString () + "-" + name;
            refreshRect ();
            return iElem;
        }

        public iGUIElement addElement (string elementTypeName,int order, Rect positionAndSize)
        {
            iGUIElement iElem = _addElement (elementTypeName);
            iElem.positionAndSize = positionAndSize;
            iElem.name = order.ToString () + "-" + iElem.GetType ().ToString ().Replace ("iGUI", string.Empty).Replace(".",string.Empty);
            refreshRect ();
            return iElem;
        }

        /// <summary>
        /// Silent variants skip refreshRect; after adding a batch, the caller should call
        /// refreshRect once so the children get laid out.
        /// </summary>
        public T addElementSilent<T> () where T : iGUIElement
        {
            return _addElement <T> ();
        }

        public iGUIElement addElementSilent (string elementTypeName)
        {
            return _addElement (elementTypeName);
        }

        public iGUIElement addSmartObjectSilent(string smartObjectName){
            GameObject sObj = SmartObjectLoader.getSmartObject(smartObjectName);
            if(sObj!=null){
                try{
                    GameObject tempObj = (GameObject) GameObject.Instantiate (sObj);
                    tempObj.transform.parent = transform;
                    iGUIElement returnGUI = tempObj.GetComponent<iGUIElement>();
                    iGUISmartObject iGUISO = tempObj.GetComponent<iGUISmartObject>();
                    if (iGUISO) {
                        iGUISO.variableName = "_noname_";
                        iGUISO.codeComponent = tempObj.AddComponent (Type.GetType (iGUISO.codeTypeName));
                        iGUISO.codeType = iGUISO.codeComponent.GetType ();
                    }
                    return returnGUI;
                }catch{
                    Debug.LogError("Smart object with name "+smartObjectName+" cannot created.");
                }
            }
            return null;
        }

        public bool removeElementSilent (iGUIElement element)
        {
            // Only elements found in allItems are destroyed; any other element is left alone and
            // false is returned.
            bool elementIsMine = false;
            foreach (iGUIElement elem in allItems) {
                if (elem == element)
                    elementIsMine = true;
            }

            if (elementIsMine) {
                // DestroyImmediate removes the object at once, so a following refreshRect no
                // longer sees it.
                GameObject.DestroyImmediate (element.gameObject);
                return true;
            }
            return false;
        }

        public bool removeElement (iGUIElement element)
        {
            bool elementIsMine = false;
            foreach (iGUIElement elem in allItems) {
                if (elem == element)
                    elementIsMine = true;
            }

            if (elementIsMine) {
                GameObject.DestroyImmediate (element.gameObject);
                refreshRect ();
                return true;
            }
            return false;
        }

        public void removeAll ()
        {
            // Null entries in items are skipped; one refreshRect runs after all destructions.
            foreach (iGUIElement item in items) {
                if (item != null) {
                    GameObject.DestroyImmediate (item.gameObject);
                }
            }
            refreshRect ();
        }

        public override void refreshRect ()
        {
            // Computes the visible viewport rect and its DPI-scaled copies the same way as other
            // elements before the content area is handled.
            rect = generateRect (containerRect, positionAndSize, alwaysRelative);
            m_center = getRectCenter (rect);
            scaledRect = iGUIUtil.scaleRect (rect, root.dpiCenter, root.dpiScale);
            scaledCenter = iGUIUtil.scalePoint (m_center, root.dpiCenter, root.dpiScale);

            // For a non-static rect the scaling pivot is moved by this element's accumulated
            // offset from getXYDiff(false), converted back to unscaled units by 1/dpiScale, and
            // scaledCenter is recomputed around that pivot.
            if (!isRectStatic) {
                Rect temp = root.containerRect;
                Vector2 tempXYD = iGUIUtil.scalePoint (getXYDiff (false), root.dpiCenter, root.dpiScale);
                temp.x = -tempXYD.x * (1f/root.dpiScale);
                temp.y = -tempXYD.y * (1f/root.dpiScale);
                scaledCenter = iGUIUtil.scalePoint (m_center, getRectCenter (temp), root.dpiScale);
            }

            fetchItems(ignoreDisabledElements);
            afterInit ();
            if (isAreaWidthRelative) {
                // Cast truncates: a 333 px view with areaWidth 1.5 gives 499.5, stored as 499.
                scrollArea.width = (int)(rect.width * areaWidth);
            } else {
                scrollArea.width = (int)areaWidth;
            }

            if (isAreaHeightRelative) {
                scrollArea.height = (int)(rect.height * areaHeight);
            } else {
                scrollArea.height = (int)areaHeight;
            }
            // Saved so Update's bounce can reset scrollArea to this size before growing it again.
            originalScrollArea = scrollArea;
            // rect is swapped for the content area during initItems so children are sized and
            // placed against the scrollable area; it is restored because draw uses rect as the
            // visible viewport.
            Rect bfr = rect;
            rect = scrollArea;
            initItems ();
            rect = bfr;

            // Example: content 600 x 800 in a 300 x 400 view gives 300 x 400, before scrollbar
            // thickness is added.
            maxScrollPosition.x = scrollArea.width - rect.width;
            maxScrollPosition.y = scrollArea.height - rect.height;

            if(!hideScrollBars){
                // The vertical bar's width eats horizontal space and the horizontal bar's height
                // eats vertical space, so each is added to the opposite axis.
                maxScrollPosition.x += root.guiSkin.verticalScrollbar.fixedWidth;
                maxScrollPosition.y += root.guiSkin.horizontalScrollbar.fixedHeight;
            }
        }
        public override void onCreate (){
            base.onCreate();
            // If every positionAndSize field is still 0.5 after base.onCreate, width and height
            // are widened to 1 while x and y stay at 0.5.
            if (Mathf.Approximately (positionAndSize.x, 0.5f) && Mathf.Approximately (positionAndSize.y, 0.5f) && Mathf.Approximately (positionAndSize.width, 0.5f) && Mathf.Approximately (positionAndSize.height, 0.5f)) {
                positionAndSize.width = 1f;
                positionAndSize.height = 1f;
            }
        }

        /// <summary>
        /// Offset from this element's origin to its children's coordinates: self=true leaves out
        /// this element's own x/y, self=false adds them; both subtract scrollPosition, and a static
        /// rect adds no container offset.
        /// </summary>
        public override Vector2 getXYDiff(bool self){
            if(self){
                if(isRectStatic){
                    return -scrollPosition;
                }else{
                    return container.getXYDiff(false)-scrollPosition;
                }
            }else{
                if(isRectStatic){
                    return new Vector2(rect.x,rect.y)-scrollPosition;
                }else{
                    return container.getXYDiff(false)+new Vector2(rect.x,rect.y)-scrollPosition;
                }
            }
        }

        protected override void beforeDraw(){
            base.beforeDraw();
            // While the pointer is outside the viewport, children are blocked from hover state;
            // draw re-enables it at its end when the pointer is over the view.
            if(!isMouseOver){
                foreach (iGUIElement item in m_items) {
                    item.dontAllowMouseOver();
                }
            }
        }

        internal override void draw ()
        {
            beforeDraw ();

            if(hideScrollBars){
                // The empty skin is active only around BeginScrollView, so the scrollbars get no
                // visuals while the children still draw with the normal skin.
                GUI.skin = root.emptySkin;
            }

            // When the content is smaller than the view but a bar must show, the scroll offset is
            // reset and the area is grown to the view size; this lasts until refreshRect or
            // Update's bounce resets scrollArea.
            if (alwaysShowHorizontalScrollbar && scrollArea.width<rect.width) {
                scrollPosition.x = 0;
                scrollArea.width = rect.width;
            }
            if (alwaysShowVerticalScrollbar && scrollArea.height<rect.height) {
                scrollPosition.y = 0;
                scrollArea.height = rect.height;
            }

            // GUI scrolling is discarded here (kept in tempScrollPos) so that only touch code or
            // scroll methods change scrollPosition.
            if (isLocked || ignoreScrollBars) {
                tempScrollPos = GUI.BeginScrollView (rect, scrollPosition, scrollArea, alwaysShowHorizontalScrollbar, alwaysShowVerticalScrollbar);
            } else {
                scrollPosition = GUI.BeginScrollView (rect, scrollPosition, scrollArea, alwaysShowHorizontalScrollbar, alwaysShowVerticalScrollbar);
            }

            if(hideScrollBars){
                GUI.skin = iGUIRoot.skin;
            }

            drawItems ();

            // Queued late-draw items are drawn inside this scroll view's clip, then the shared
            // queue is emptied so they are not drawn twice.
            foreach (iGUIElement item in iGUIRoot._itemsToDrawLater) {
                item.lateDraw ();
            }
            iGUIRoot._itemsToDrawLater.Clear ();

            if (iGUIRoot.hasTouch && !root.passive && !passive) {
                switch (iGUIRoot.touch.phase) {
                // A new touch stops momentum and claims the drag only if no other element holds it
                // and the touch lies inside this view's absolute rect.
                case TouchPhase.Began:
                    velocity = Vector2.zero;
                    if (iGUIRoot._draggedElement == null) {
                        if (getAbsoluteRect().Contains (iGUIRoot.mousePositionGUI2D)) {
                            iGUIRoot._draggedElement = this;
                        }
                    }
                    break;
                case TouchPhase.Canceled:
                case TouchPhase.Ended:
                    if (iGUIRoot._draggedElement == this) {
                        // Release velocity comes from GestureManager in screen units; axes whose
                        // totalDragDelta never reached the 100000 marker (below 90000) get no
                        // momentum, so a short tap does not fling.
                        velocity = GestureManager.velocityVector / root.dpiScale;
                        if (totalDragDelta.x < 90000f) {
                            velocity.x = 0;
                        }
                        if (totalDragDelta.y < 90000f) {
                            velocity.y = 0;
                        }
                        // Clearing the drag lets Update switch to its momentum and bounce branch
                        // on the next frame.
                        iGUIRoot._draggedElement = null;
                    }
                    break;
                }
                // A tap cancels any remaining momentum.
                if (isTapped) {
                    velocity = Vector2.zero;
                }
            }

            //Scroll View End
            GUI.EndScrollView ();

            // Runs after EndScrollView, so the base element's drawing is not clipped by or offset
            // into the scroll view.
            base.draw ();

            if (isMouseOver) {
                foreach (iGUIElement item in m_items) {
                    item.allowMouseOver();
                }
            }
        }
        /// <summary>
        /// Runs only when unlocked and not passive; dragging and momentum are exclusive branches,
        /// and the bounce clamp after them runs on every such frame.
        /// </summary>
        void Update(){//Momentum Scroll Engine here
            if (!isLocked && !passive) {
                if (iGUIRoot._draggedElement == this) {
                    if(iGUIRoot.touch.phase!=TouchPhase.Began){
                        // Example with a 10 px dead zone: vertical moves of 4, 4, 4 px sum to 4,
                        // 8, 12; only the third frame scrolls, by 4/dpiScale, and the first 8 px
                        // are never applied.
                        dragDelta = iGUIRoot.mousePositionGUI2D - iGUIRoot.lastMousePositionGUI2D;
                        totalDragDelta += dragDelta;
                        if(Mathf.Abs(totalDragDelta.x) > dragDeadZone.x){
                            totalDragDelta.x = 100000f;
                            // Subtracting makes content follow the finger: dragging up (negative
                            // delta) increases the scroll offset.
                            scrollPosition.x -= (dragDelta.x) / root.dpiScale;
                        }
                        if(Mathf.Abs(totalDragDelta.y) > dragDeadZone.y){
                            totalDragDelta.y = 100000f;
                            scrollPosition.y -= (dragDelta.y) / root.dpiScale;
                        }
                    } else {
                        // On the touch's first frame, the GUI result saved by draw is copied back
                        // so a scrollbar press still scrolls when ignoreScrollBars is set.
                        if(ignoreScrollBars){
                            scrollPosition = tempScrollPos;
                        }
                    }
                } else if (iGUIRoot._draggedElement == null) {
                    // Resetting here makes the next drag start its dead-zone count from zero.
                    totalDragDelta = Vector2.zero;
                    if (horizontalBounceEffect || verticalBounceEffect) {
                        // Overscroll eases back toward zero; while it is still positive (past the
                        // end) the offset is held beyond maxScrollPosition by that amount, and
                        // negative overscroll is shown by shifting scrollArea below.
                        bouncePosition = iGUIRoot.Vector2Update (bouncePosition, Vector2.zero, bounceBreakSpeed);
                        if (bouncePosition.y > 0.1f) {
                            scrollPosition.y = maxScrollPosition.y + bouncePosition.y;
                        }
                        if (bouncePosition.x > 0.1f) {
                            scrollPosition.x = maxScrollPosition.x + bouncePosition.x;
                        }
                    }
                    // Momentum decays toward zero and is applied per frame scaled by deltaTime.
                    velocity = iGUIRoot.Vector2Update (velocity, Vector2.zero, brakeSpeed);
                    scrollPosition += velocity * root.dpiScale * root.deltaTime;
                }
                if (horizontalBounceEffect || verticalBounceEffect) {
                    // Rebuilt from originalScrollArea every frame so the bounce shift and growth
                    // below never accumulate.
                    scrollArea = originalScrollArea;
                    if (scrollPosition.x < 0) {
                        // Past the start, overshoot accumulates into a non-positive bouncePosition
                        // (clamped to -bounceMaxDistance) and the offset is pinned at 0.
                        bouncePosition.x += scrollPosition.x;
                        bouncePosition.x = Mathf.Clamp (bouncePosition.x, -bounceMaxDistance, 0);
                        scrollPosition.x = 0;
                    } else if (scrollPosition.x > maxScrollPosition.x) {
                        // Past the end, bouncePosition is the overshoot itself:
                        // maxScrollPosition.y 300 and scrollPosition.y 340 give 40; 450 would give
                        // 150, clamped to 100 with the default bounceMaxDistance.
                        bouncePosition.x = scrollPosition.x - maxScrollPosition.x;
                        bouncePosition.x = Mathf.Clamp (bouncePosition.x, 0, bounceMaxDistance);
                    }

                    if (scrollPosition.y < 0) {
                        bouncePosition.y += scrollPosition.y;
                        bouncePosition.y = Mathf.Clamp (bouncePosition.y, -bounceMaxDistance, 0);
                        scrollPosition.y = 0;
                    } else if (scrollPosition.y > maxScrollPosition.y) {
                        bouncePosition.y = scrollPosition.y - maxScrollPosition.y;
                        bouncePosition.y = Mathf.Clamp (bouncePosition.y, 0, bounceMaxDistance);
                    }

                    // An axis without its bounce flag keeps no overscroll, though the clamping
                    // above still pinned a negative offset to 0.
                    if(!horizontalBounceEffect){
                        bouncePosition.x = 0;
                    }
                    if(!verticalBounceEffect){
                        bouncePosition.y = 0;
                    }

                    // Only non-positive overscroll moves the content area's origin, by the
                    // overshoot; positive overscroll is shown through scrollPosition instead.
                    if(bouncePosition.x < 0.1f){
                        scrollArea.x += bouncePosition.x;
                    }
                    if(bouncePosition.y < 0.1f){
                        scrollArea.y += bouncePosition.y;
                    }
                    // Growing the area by the overshoot keeps the displaced offset within the
                    // scrollable range.
                    scrollArea.width += Mathf.Abs(bouncePosition.x);
                    scrollArea.height += Mathf.Abs(bouncePosition.y);
                }
            }
        }

        protected internal override void initItems ()
        {
            // During refreshRect, rect here is the content area, so layout is relative to
            // scrollArea and starts inside the padding.
            Rect initRect = rect;

            initRect.x = padding.left;
            initRect.y = padding.top;
            initRect.width -= padding.left+padding.right;
            initRect.height -= padding.top+padding.bottom;

            if(Application.isPlaying){
                // Variable injection happens only in play mode, not when laying out in the editor.
                injectVariables();
            }

            if (reverseOrder) {
                Array.Reverse (m_items);
            }

            switch (layout) {
            case iGUILayout.Free:
                // Every item is given the whole padded area.
                for (int iItem = 0; iItem < itemCount; iItem++) {
                    if (items [iItem] != null) {
                        items [iItem].baseRect = rect;
                        items [iItem].isRectStatic = false;
                        items [iItem].init (this, initRect);
                    }
                }
                break;
            case iGUILayout.Vertical:
                initRect.x += itemsMargin.left;
                initRect.width -= itemsMargin.left+itemsMargin.right;
                // Equal slices: padded height 500, 4 items and 5 px top/bottom margins give (500 -
                // 10*4)/4 = 115 each; with a single item the full height is kept and margins are
                // not subtracted.
                if (itemCount > 1) {
                    initRect.height = (initRect.height - (itemsMargin.top + itemsMargin.bottom) * itemCount) / itemCount;
                }
                // Null items are skipped but still counted in itemCount, so they leave their share
                // of space unused.
                for (int iItem = 0; iItem < itemCount; iItem++) {
                    if (items [iItem] != null) {
                        initRect.y += itemsMargin.top;
                        items [iItem].baseRect = rect;
                        items [iItem].isRectStatic = false;
                        items [iItem].init (this, initRect);
                        initRect.y += itemsMargin.bottom;
                        initRect.y += initRect.height;
                    }
                }
                break;
            case iGUILayout.Horizontal:
                initRect.y += itemsMargin.top;
                initRect.height -= itemsMargin.top+itemsMargin.bottom;
                if (itemCount > 1) {
                    initRect.width = (initRect.width - (itemsMargin.left + itemsMargin.right) * itemCount) / itemCount;
                }
                for (int iItem = 0; iItem < itemCount; iItem++) {
                    if (items [iItem] != null) {
                        initRect.x += itemsMargin.left;
                        items [iItem].baseRect = rect;
                        items [iItem].isRectStatic = false;
                        items [iItem].init (this, initRect);
                        initRect.x += itemsMargin.right;
                        initRect.x += initRect.width;
                    }
                }
                break;
            // Dense layouts stack items by their actual size after init: the next start is the
            // previous item's resulting edge plus itemsMargin.bottom (or right), while the offered
            // length stays the full padded size.
            case iGUILayout.VerticalDense:
                initRect.x += itemsMargin.left;
                initRect.width -= itemsMargin.left+itemsMargin.right;
                for (int iItem = 0; iItem < itemCount; iItem++) {
                    if (items [iItem] != null) {
                        initRect.y += itemsMargin.top;
                        items [iItem].baseRect = rect;
                        items [iItem].isRectStatic = false;
                        items [iItem].init (this, initRect);
                        initRect.y = items[iItem].rect.y;
                        initRect.y += itemsMargin.bottom;
                        initRect.y += items[iItem].rect.height;
                    }
                }
                break;
            case iGUILayout.HorizontalDense:
                initRect.y += itemsMargin.top;
                initRect.height -= itemsMargin.top+itemsMargin.bottom;
                for (int iItem = 0; iItem < itemCount; iItem++) {
                    if (items [iItem] != null) {
                        initRect.x += itemsMargin.left;
                        items [iItem].baseRect = rect;
                        items [iItem].isRectStatic = false;
                        items [iItem].init (this, initRect);
                        initRect.x=items[iItem].rect.x;
                        initRect.x += itemsMargin.right;
                        initRect.x += items[iItem].rect.width;
                    }
                }
                break;
            // Stacks upward: after each item the offered region ends itemsMargin.top above that
            // item's top, and itemsMargin.bottom is taken off before the next item.
            case iGUILayout.VerticalDenseFromBottom:
                initRect.x += itemsMargin.left;
                initRect.width -= itemsMargin.left+itemsMargin.right;
                for (int iItem = 0; iItem < itemCount; iItem++) {
                    if (items [iItem] != null) {
                        initRect.height -= itemsMargin.bottom;
                        items [iItem].baseRect = rect;
                        items [iItem].isRectStatic = false;
                        items [iItem].init (this, initRect);
                        initRect.height = items [iItem].rect.y - initRect.y - itemsMargin.top;
                    }
                }
                break;
            // Same as the bottom-up case along x: the next item's region ends itemsMargin.left
            // before the previous item's left edge.
            case iGUILayout.HorizontalDenseFromRight:
                initRect.y += itemsMargin.top;
                initRect.height -= itemsMargin.top+itemsMargin.bottom;
                for (int iItem = 0; iItem < itemCount; iItem++) {
                    if (items [iItem] != null) {
                        initRect.width -= itemsMargin.right;
                        items [iItem].baseRect = rect;
                        items [iItem].isRectStatic = false;
                        items [iItem].init (this, initRect);
                        initRect.width= items[iItem].rect.x - initRect.x - itemsMargin.left;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Returns -1 when the point is outside the view, itemCount for Free layout or when no item
        /// lies beyond it, else the index of the first item whose absolute top (or left) is past
        /// the point; e.g. a point above the second item's top in a vertical list gives 1.
        /// </summary>
        public override int positionToChildOrder (Vector2 position)
        {
            Rect asRect = getAbsoluteRect ();
            int order = -1;
            if (asRect.Contains (position)) {
                order = itemCount;
                switch (layout) {
                case iGUILayout.Free:
                    return itemCount;
                case iGUILayout.Vertical:
                case iGUILayout.VerticalDense:
                case iGUILayout.VerticalDenseFromBottom:
                    for (int iItem = 0; iItem < itemCount; iItem++) {
                        if (items [iItem] != null) {
                            if (items [iItem].getAbsoluteRect ().y > position.y) {
                                return iItem;
                            }
                        }
                    }
                    break;
                case iGUILayout.Horizontal:
                case iGUILayout.HorizontalDense:
                case iGUILayout.HorizontalDenseFromRight:
                    for (int iItem = 0; iItem < itemCount; iItem++) {
                        if (items [iItem] != null) {
                            if (items [iItem].getAbsoluteRect ().x > position.x) {
                                return iItem;
                            }
                        }
                    }
                    break;
                }
            }
            return order;
        }

        public void scrollToBottom ()
        {
            scrollToBottom (1f);
        }

        public void scrollToBottom (float time)
        {
            // Targets the same end offset as maxScrollPosition.y with scrollbars shown: content
            // height minus view height plus the horizontal bar height.
            scrollToVertical (scrollArea.height - rect.height + iGUIRoot.skin.horizontalScrollbar.fixedHeight, time);
        }

        public void scrollToRight ()
        {
            scrollToRight (1f);
        }

        public void scrollToRight (float time)
        {
            scrollToHorizontal (scrollArea.width - rect.width + iGUIRoot.skin.verticalScrollbar.fixedWidth, time);
        }

        public void scrollToTop ()
        {
            scrollToTop (1f);
        }

        public void scrollToTop (float time)
        {
            scrollToVertical (0, time);
        }

        public void scrollToLeft ()
        {
            scrollToLeft (1f);
        }

        public void scrollToLeft (float time)
        {
            scrollToHorizontal (0, time);
        }

        public void scrollTo (Vector2 targetPosition)
        {
            scrollTo (targetPosition, 1f);
        }

        /// <summary>
        /// Tweens from the current offset with ease-out-quad; iTweeniGUI calls the method named by
        /// "onupdate" on this GameObject, so those strings must match the setter names below.
        /// </summary>
        public void scrollTo (Vector2 targetPosition, float time)
        {
            Hashtable args = new Hashtable ();

            args.Add ("from", scrollPosition);
            args.Add ("to", targetPosition);
            args.Add ("time", time);
            args.Add ("easetype", iTweeniGUI.EaseType.easeOutQuad);
            args.Add ("onupdate", "setScrollPosition");
            iTweeniGUI.ValueTo (gameObject, args);
        }

        public void scrollToVertical (float targetPosition, float time)
        {
            Hashtable args = new Hashtable ();

            args.Add ("from", scrollPosition.y);
            args.Add ("to", targetPosition);
            args.Add ("time", time);
            args.Add ("easetype", iTweeniGUI.EaseType.easeOutQuad);
            args.Add ("onupdate", "setVerticalScrollPosition");
            iTweeniGUI.ValueTo (gameObject, args);
        }

        public void scrollToHorizontal (float targetPosition, float time)
        {
            Hashtable args = new Hashtable ();

            args.Add ("from", scrollPosition.x);
            args.Add ("to", targetPosition);
            args.Add ("time", time);
            args.Add ("easetype", iTweeniGUI.EaseType.easeOutQuad);
            args.Add ("onupdate", "setHorizontalScrollPosition");
            iTweeniGUI.ValueTo (gameObject, args);
        }

        public void setVerticalScrollPosition (float newPosition)
        {
            scrollPosition.y = newPosition;
        }

        public void setHorizontalScrollPosition (float newPosition)
        {
            scrollPosition.x = newPosition;
        }

        public void setScrollPosition (Vector2 newPosition)
        {
            scrollPosition = newPosition;
        }

        protected override bool needsRefresh ()
        {
            // Reports that refreshing is needed only when disabled elements are skipped and the
            // layout is not Free.
            return ignoreDisabledElements && layout != iGUILayout.Free;
        }

        /// <summary>
        /// Each setter changes the area settings and immediately re-lays out via refreshRect;
        /// setAreaSize changes both axes with a single refresh.
        /// </summary>
        public void setAreaWidth (float areaWidth)
        {
            this.areaWidth = areaWidth;
            refreshRect ();
        }

        public void setAreaHeight (float areaHeight)
        {
            this.areaHeight = areaHeight;
            refreshRect ();
        }

        public void setAreaWidth (bool isRelative, float areaWidth)
        {
            this.isAreaWidthRelative = isRelative;
            this.areaWidth = areaWidth;
            refreshRect ();
        }

        public void setAreaHeight (bool isRelative, float areaHeight)
        {
            this.isAreaHeightRelative = isRelative;
            this.areaHeight = areaHeight;
            refreshRect ();
        }

        public void setAreaSize (float areaWidth, float areaHeight)
        {
            this.areaWidth = areaWidth;
            this.areaHeight = areaHeight;
            refreshRect ();
        }

        public void setAreaSize (bool isWidthRelative, bool isHeightRelative, float areaWidth, float areaHeight)
        {
            this.isAreaWidthRelative = isWidthRelative;
            this.isAreaHeightRelative = isHeightRelative;
            this.areaWidth = areaWidth;
            this.areaHeight = areaHeight;
            refreshRect ();
        }
        /// <summary>
        /// Returns the current content area, which can differ from what refreshRect computed after
        /// draw's always-show adjustment or Update's bounce growth.
        /// </summary>
        public virtual Rect GetScrollArea() {
            return this.scrollArea;
        }
    }
}
