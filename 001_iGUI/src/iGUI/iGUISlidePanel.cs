/*
 * Hosts child panels side by side in a horizontal scroll view and slides between them one panel
 * width at a time, driven by touch drags, swipes, the mouse wheel or a row of control buttons.
 * refreshRect splits the rect into a panel area and a control strip and sizes the scroll content,
 * afterInit lays the panels across that content, and draw renders everything and claims touch
 * drags. Update runs each frame: it turns drags into a scroll offset, chooses the panel to settle
 * on, eases toward it, enables only the panels in view and raises PanelChange once it settles on a
 * new panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace iGUI
{
    /// <summary>
    /// A slideable panel that engulfs iGUIPanel inside.
    /// </summary>
    public class iGUISlidePanel : iGUIElement
    {
        #region Actions & Events

        /// <summary>
        /// Executed after <c>panelChange</c> event.
        /// </summary>
        public iGUIAction[] onPanelChange = new iGUIAction[0];

        /// <summary>
        /// Delegate that is being called within <c>panelChange</c> event.
        /// </summary>
        [NonSerialized()]
        [HideInInspector()]
        public iGUIEventCallback panelChangeCallback;

        #endregion // Actions & Events

        #region Variable Section

        /// <summary>
        /// Padding of the slide panel.
        /// Used to set outer margin/border of the panel.
        /// </summary>
        public RectOffset padding = new RectOffset();

        /// <summary>
        /// Items margin.
        /// </summary>
        public RectOffset itemsMargin = new RectOffset();

        /// <summary>
        /// Performs horizontal scrolling by wheel within specificed panel.
        /// </summary>
        public bool enableHorizontalScrollingByWheel;
        /// <summary>
        /// Use seperator style. (Defined in skin)
        /// </summary>
        public bool useSeperators = true;
        /// <summary>
        /// Size of the scroll view's content: all panels laid side by side, so refreshRect sets its
        /// width to itemCount times the panel width.
        /// </summary>
        private Rect scrollArea = new Rect(0,0,0,0);
        /// <summary>
        /// Ignore disabled panels. (Default is false)
        /// </summary>
        public bool ignoreDisabledElements = false;
        /// <summary>
        /// Active visible panel.
        /// </summary>
        public int activePanel = 0;
        /// <summary>
        /// Height of the control panel.
        /// </summary>
        public float controlPanelHeight = 15;
        /// <summary>
        /// Position of control panel.
        /// </summary>
        public iGUITabPosition controlPanelPosition = iGUITabPosition.Down;
        /// <summary>
        /// Performs Auto Scroll & Auto Lock.
        /// </summary>
        public bool autoMode = true;
        /// <summary>
        /// Minimum velocity needed to skip to another panel in auto mode.
        /// </summary>
        public float autoModeMinPanelSkipVelocity = 300;
        /// <summary>
        /// Rate of decrease within speed. (Default is 10)
        /// </summary>
        public float brakeSpeed = 10;
        /// <summary>
        /// Speed of the balance when using float mode.
        /// </summary>
        public float snapSpeed = 5;
        /// <summary>
        /// Changes the panel displacement speed.
        /// </summary>
        public float slideSpeed = 1;
        /// <summary>
        /// Let the panel skip to another panel when a certain displacement is reached.
        /// </summary>
        [Range(0, 1)]
        public float slidePanelDisplacementToAutoSkip = 0.5f;
        /// <summary>
        /// Does not use velocity to simulate slide but uses displacement.
        /// </summary>
        public bool useDisplacementToSlidePanels = false;

        /// <summary>
        /// Should the slidepanel locked by selecting panel from control panel?
        /// </summary>
        public bool isLocked = false;

        /// <summary>
        /// Custom icons of the panel control panel objects which are using selected style.
        /// </summary>
        public Texture2D[] customSelectedControlIcons;

        /// <summary>
        /// Custom icons of the panel control panel objects which are using nonselected style.
        /// </summary>
        public Texture2D[] customNonSelectedControlIcons;
        
        /// <summary>
        /// Seperator style.
        /// </summary>
        public GUIStyle seperatorStyle;

        /// <summary>
        /// Base style for selected slide panel control.
        /// </summary>
        public GUIStyle selectedStyle;

        /// <summary>
        /// Base style for non-selected non-disabled slide panel control.
        /// </summary>
        public GUIStyle nonSelectedStyle;

        /// <summary>
        /// Panel nearest to the current scroll offset, recomputed in Update by rounding
        /// scrollPosition.x to whole panel widths.
        /// </summary>
        private int currentActivePanel = 0;
        /// <summary>
        /// Neighbouring panel that is partly in view while scrolling; Update keeps both it and
        /// currentActivePanel enabled until the scroll settles.
        /// </summary>
        private int currentVisiblePanel = 0;
        /// <summary>
        /// Cleared once the scroll snaps onto a panel, so separators are drawn only while panels
        /// are moving.
        /// </summary>
        private bool drawSeperators = true;
        private Rect[] seperatorRects;
        private int seperatorCount;

        // specific to this panel
        private Vector2 scrollPosition = new Vector2(0, 0);
        /// <summary>
        /// Horizontal speed of the slide. It is taken from GestureManager during a drag, decays at
        /// brakeSpeed when autoMode is off, and is zeroed each frame when autoMode is on.
        /// </summary>
        private Vector2 velocity = new Vector2(0, 0);
        /// <summary>
        /// Pointer movement since the last frame, divided by dpiScale.
        /// </summary>
        private Vector2 diff = new Vector2(0, 0);
        private Rect panelRect;
        private Rect controlRect;
        /// <summary>
        /// One button rect per panel, evenly dividing controlRect; built in refreshRect and shifted
        /// by updatePositionDiff.
        /// </summary>
        private Rect[] controls;
        private bool hasControl = false;
        private float panelWidth;
        /// <summary>
        /// Half of panelWidth. Update adds it before dividing so that the division rounds the
        /// scroll offset to the nearest panel instead of truncating.
        /// </summary>
        private float panelWidthSemi;
        /// <summary>
        /// Panel for which PanelChange was last raised; comparing it with activePanel decides
        /// whether the event fires.
        /// </summary>
        private int lastActivePanel = 0;
        private bool isFirstRun = true;
        /// <summary>
        /// Set by setActivePanel and cleared in Update once the scroll reaches the requested panel.
        /// While it is set, Update doesn't overwrite activePanel from the scroll offset and steers
        /// straight to the requested panel.
        /// </summary>
        private bool isActivePanelSetted = false;
        /// <summary>
        /// Set when a touch starts inside this panel while an iGUIScrollView already holds the
        /// drag; Update then turns a left or right swipe into a one-panel move.
        /// </summary>
        private bool isPicked = false;
        private int customSelectedIconCount;
        private int customNonSelectedIconCount;
        #endregion

        /// <summary>
        /// Adds "PanelChange" to the event names collected by the base class, so actions can be
        /// bound to it.
        /// </summary>
        public override List<string> getEventNames()
        {
            base.getEventNames();
            eventNames.Add("PanelChange");
            return eventNames;
        }

        /// <summary>
        /// Sets the active panel.
        /// </summary>
        /// <param name="activePanel">Active panel.</param>
        public void setActivePanel(int activePanel)
        {
            // Only the callback runs here. The PanelChange event and the onPanelChange actions are
            // raised by Update when the scroll settles, because lastActivePanel is updated only
            // there.
            this.activePanel = activePanel;
            isActivePanelSetted = true;
            if (lastActivePanel != activePanel)
            {
                if (panelChangeCallback != null)
                {
                    panelChangeCallback(this);
                }
            }
        }


        /// <summary>
        /// Fills in defaults for a newly created slide panel: copies the separator and button
        /// styles, sizes the control strip, makes the element fill its container if it still has
        /// the default size, and adds two starting panels when it has no children.
        /// </summary>
        public override void onCreate()
        {
            base.onCreate();
            seperatorStyle = getCopyStyle(seperatorStyle, "SlidePanelSeperator");
            selectedStyle = getCopyStyle(selectedStyle, "SlidePanelSelected", "button");
            nonSelectedStyle = getCopyStyle(nonSelectedStyle, "SlidePanelNonSelected","button");

            if (selectedStyle != null && nonSelectedStyle != null)
            {
                // Makes the control strip twice as tall as the taller button style, which leaves
                // the button centred with equal space above and below; e.g. fixed heights 15 and
                // 12 give 30.
                controlPanelHeight = Mathf.Max(selectedStyle.fixedHeight, nonSelectedStyle.fixedHeight) * 2;
            }

            // Falls back to 30 when neither style has a fixed height.
            if (Mathf.Approximately(this.controlPanelHeight, 0))
            {
                this.controlPanelHeight = 30;
            }

            // if position and size of the element is not set
            if (Mathf.Approximately(this.positionAndSize.x, 0.5f) 
                && Mathf.Approximately(this.positionAndSize.y, 0.5f)
                && Mathf.Approximately(this.positionAndSize.width, 0.5f)
                && Mathf.Approximately(this.positionAndSize.height, 0.5f))
            {
                this.positionAndSize.width = 1;
                this.positionAndSize.height = 1;
            }

            // With no child panels yet, creates two labelled starting panels so there is something
            // to slide between, then refreshes the layout to include them.
            if (transform.childCount == 0)
            {
                iGUIPanel iguipanel = this.newPanel();
                iguipanel.label.text = "Panel 1";
                iguipanel.gameObject.name = "1-Panel";

                iGUIPanel iguipanel2 = this.newPanel();
                iguipanel2.label.text = "Panel 2";
                iguipanel2.gameObject.name = "2-Panel";

                refreshRect();
            }
        }

        #region X Y Coordinates Update

        void Update()
        {
            // A requested panel counts as reached once the rounded scroll position lands on it;
            // from then on the scroll position drives activePanel again.
            if (isActivePanelSetted)
            {
                if (activePanel == currentActivePanel)
                {
                    isActivePanelSetted = false;
                }
            }

            // Rounds to the nearest panel. With panelWidth 300, scrollPosition.x 420 gives
            // (420+150)/300 = 1.9, so panel 1, while 460 gives 610/300 = 2.03, so panel 2.
            currentActivePanel = (int)((scrollPosition.x + panelWidthSemi) / panelWidth);
            // Truncates instead, giving the panel whose left edge is at or before the offset: both
            // 420 and 460 give panel 1.
            currentVisiblePanel = (int)(scrollPosition.x / panelWidth);


            // When both values agree, the other visible panel is the one to the right; e.g. an
            // offset of 420 makes panels 1 and 2 visible.
            if (currentVisiblePanel == currentActivePanel)
            {
                currentVisiblePanel = currentActivePanel + 1;
            }
            
            if (!isActivePanelSetted)
            {
                activePanel = currentActivePanel;
            }
            // Drag branch. It runs only while this element owns the drag, with exactly one touch,
            // while unlocked, and not on the frame the touch begins.
            if (iGUIRoot._draggedElement == this && Input.touchCount == 1 && !isLocked && iGUIRoot.touch.phase != TouchPhase.Began)
            {
                // calculate the movement difference
                try
                {
                    // Dividing by dpiScale puts the movement in layout units, and a failed read
                    // counts as no movement. The offset is then reduced by this difference, so
                    // moving the finger right brings in the panel on the left.
                    diff = (iGUIRoot.mousePositionGUI2D - iGUIRoot.lastMousePositionGUI2D) / root.dpiScale;
                }
                catch
                {
                    diff = new Vector2(0, 0);
                }

                // calculate the new scroll position
                scrollPosition -= diff * slideSpeed;
                // update velocity
                velocity = GestureManager.velocityVector / root.dpiScale;

                // Raises PanelChange as soon as the drag crosses the half-panel mark, then records
                // the new panel so the event fires once per change.
                if (lastActivePanel != activePanel)
                {
                    executeEvent("PanelChange");
                    if (panelChangeCallback != null)
                    {
                        panelChangeCallback(this);
                    }
                    executeActions(onPanelChange);

                    lastActivePanel = activePanel;
                }

            }
            else
            {
                // Handles swipes when the touch began over this panel while a scroll view held the
                // drag. A left swipe moves to the next panel and a right swipe to the previous
                // one, and the drag is released; at either end the swipe is ignored and the pick
                // stays set.
                if (isPicked)
                {
                    if (GestureManager.gestureId == GestureManager.SwipeLeft)
                    {
                        if (activePanel + 1 != itemCount)
                        {
                            setActivePanel(activePanel + 1);
                            isPicked = false;
                            iGUIRoot._draggedElement = null;
                        }
                    }
                    else if (GestureManager.gestureId == GestureManager.SwipeRight)
                    {
                        if (activePanel != 0)
                        {
                            setActivePanel(activePanel - 1);
                            isPicked = false;
                            iGUIRoot._draggedElement = null;
                        }
                    }

                }
                if (autoMode)
                {
                    // Auto skip runs only after the finger lifts, and only when no panel has been
                    // requested and no change is pending.
                    if (!isActivePanelSetted && lastActivePanel == activePanel)
                    {
                        if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled))
                        {
                            // Forward skip. Either the release speed exceeds
                            // autoModeMinPanelSkipVelocity, or, in displacement mode, the offset
                            // past the current panel reaches slidePanelDisplacementToAutoSkip of a
                            // panel width. With width 300 and a fraction of 0.3 the threshold is
                            // 90, so an offset of 390 on panel 1 qualifies.
                            if (
                                ((!useDisplacementToSlidePanels && velocity.x > autoModeMinPanelSkipVelocity)
                                || (useDisplacementToSlidePanels
                                    && scrollPosition.x - currentActivePanel * panelWidth >= panelWidth * slidePanelDisplacementToAutoSkip)
                                )
                                )
                            {
                                // Never moves past the last panel, and only does so if the view
                                // has actually moved forward of the current panel; displacement
                                // mode also refuses if the release is moving backward.
                                if (currentActivePanel < itemCount - 1 && scrollPosition.x > currentActivePanel * panelWidth)
                                {
                                    if (!useDisplacementToSlidePanels || (useDisplacementToSlidePanels && velocity.x >= 0))
                                    {
                                        setActivePanel(currentActivePanel + 1);
                                    }
                                }

                            }
                            // Mirror of the forward case: a fast leftward release or a backward
                            // displacement of the same fraction steps to the previous panel, never
                            // below panel 0.
                            if (
                                (!useDisplacementToSlidePanels && velocity.x < -autoModeMinPanelSkipVelocity)
                                || (useDisplacementToSlidePanels
                                    && scrollPosition.x - currentActivePanel * panelWidth <= -panelWidth * slidePanelDisplacementToAutoSkip)
                                )
                            {
                                if (currentActivePanel > 0 && scrollPosition.x < currentActivePanel * panelWidth)
                                {
                                    if (!useDisplacementToSlidePanels || (useDisplacementToSlidePanels && velocity.x <= 0))
                                    {
                                        setActivePanel(currentActivePanel - 1);
                                    }
                                }

                            }
                        }
                    }

                    // Velocity is cleared every frame in auto mode, so getTargetPosition aims at a
                    // whole panel with no momentum added.
                    velocity = Vector2.zero;
                }
                else
                {
                    // Free mode with no drag active: velocity runs down toward zero at brakeSpeed
                    // and keeps carrying the scroll, scaled by frame time, so the view coasts.
                    if (iGUIRoot._draggedElement == null)
                    {
                        velocity = iGUIRoot.Vector2Update(velocity, Vector2.zero, brakeSpeed);
                        scrollPosition += velocity * root.deltaTime;
                    }
                }

                // Moves the offset toward getTargetPosition, with snapSpeed as the rate passed to
                // Vector2Update.
                scrollPosition = iGUIRoot.Vector2Update(scrollPosition, getTargetPosition(), snapSpeed);


            }

            // Settled: the speed is below 10 and the offset is within 4 units of the active
            // panel's origin. The offset then snaps exactly onto that panel, only that panel stays
            // enabled, and any pending PanelChange fires here, including one requested through
            // setActivePanel or the buttons.
            if (velocity.x < 10 && Mathf.Abs((activePanel * panelWidth) - scrollPosition.x) < 4)
            {
                scrollPosition.x = (activePanel * panelWidth);
                for (int i = 0; i < itemCount; i++)
                {
                    if (activePanel == i)
                    {
                        items[i].enabled = true;
                    }
                    else
                    {
                        items[i].enabled = false;
                    }
                }
                if (lastActivePanel != activePanel)
                {
                    executeEvent("PanelChange");
                    if (panelChangeCallback != null)
                    {
                        panelChangeCallback(this);
                    }
                    executeActions(onPanelChange);

                    lastActivePanel = activePanel;
                }
                drawSeperators = false;
            }
            else
            {
                // Still moving: keeps the two panels in view enabled and all the others disabled,
                // so only those two draw.
                for (int i = 0; i < itemCount; i++)
                {
                    if (currentActivePanel == i || currentVisiblePanel == i)
                    {
                        items[i].enabled = true;
                    }
                    else
                    {
                        items[i].enabled = false;
                    }
                }
                drawSeperators = true;
            }


        }

        /// <summary>
        /// Target x is the requested panel's origin when one was set; otherwise it is the nearest
        /// panel's origin plus the current velocity. y stays at the current offset.
        /// </summary>
        private Vector2 getTargetPosition()
        {
            Vector2 target = scrollPosition;


            if (isActivePanelSetted)
            {

                target.x = activePanel * panelWidth;
            }
            else
            {
                target.x = (currentActivePanel * panelWidth) + velocity.x;


            }


            return target;
        }

        /// <summary>
        /// Recomputes the panel area, the control strip and the button rects from the element's
        /// rect, then the scroll content size and the panel width. seperatorCount still holds the
        /// value from the last initItems, so the button count follows the previous layout until
        /// afterInit runs and refreshRect is called again.
        /// </summary>
        public override void refreshRect()
        {

            base.refreshRect();
            if (controlPanelHeight > 0)
            {
                hasControl = true;
                controlRect = rect;
                panelRect = rect;
                // Example: with rect height 400 and a 30-high strip at the bottom, the panels get
                // height 370 and the strip starts 370 below the top. With the strip on top, the
                // panels start 30 down instead.
                if (controlPanelPosition == iGUITabPosition.Down)
                {
                    panelRect.height -= controlPanelHeight;
                    controlRect.height = controlPanelHeight;
                    controlRect.y += panelRect.height;
                }
                else
                {
                    controlRect.height = controlPanelHeight;
                    panelRect.height -= controlPanelHeight;
                    panelRect.y += controlPanelHeight;
                }

                // The strip is one square button per panel wide and is centred under the panels: 3
                // panels and height 30 give width 90, placed (panelWidth - 90)/2 in from the left.
                controlRect.width = controlPanelHeight * (seperatorCount + 1);
                controlRect.x += ((panelRect.width - controlRect.width) * 0.5f);

                // Shrinks the strip to the taller button height and centres it vertically; with
                // the default strip of twice that height, the gap is half a button, e.g. (30 -
                // 15)/2 = 7.5.
                controlRect.y += (controlPanelHeight - Mathf.Max(selectedStyle.fixedHeight, nonSelectedStyle.fixedHeight)) * 0.5f;
                controlRect.height = Mathf.Max(selectedStyle.fixedHeight, nonSelectedStyle.fixedHeight);
            }
            else
            {
                hasControl = false;
                panelRect = rect;
            }

            // The buttons split the strip evenly: width 90 and 3 buttons give rects 30 wide at
            // offsets 0, 30 and 60.
            controls = new Rect[seperatorCount + 1];

            for (int i = 0; i < seperatorCount + 1; i++)
            {
                controls[i] = controlRect;
                controls[i].width = controlRect.width / (seperatorCount + 1);
                controls[i].x = controlRect.x + (controls[i].width * i);
            }

            // recalculate the counts, from the panels there are now (one added since the last
            // layout counts too)
            fetchItems(ignoreDisabledElements);
            // The content holds all panels side by side at the visible panel size, so panel i
            // begins at a scroll offset of i times panelWidth.
            scrollArea.width = this.itemCount * panelRect.width;
            scrollArea.height = panelRect.height;

            panelWidth = panelRect.width;
            panelWidthSemi = panelWidth * 0.5f;

            // In the editor the view jumps straight to activePanel and only that panel stays
            // enabled, so the inspector value is what is shown.
            if (!Application.isPlaying)
            {
                currentActivePanel = activePanel;
                scrollPosition.x = currentActivePanel * panelWidth;
                for (int i = 0; i < itemCount; i++)
                {
                    if (items[i] != null)
                    {
                        if (i == currentActivePanel)
                        {
                            items[i].enabled = true;
                        }
                        else
                        {
                            items[i].enabled = false;
                        }
                    }
                }
            }

            // First layout: starts on activePanel without sliding, and sets lastActivePanel to it
            // so no PanelChange fires for the initial panel.
            if (isFirstRun)
            {
                currentActivePanel = activePanel;
                lastActivePanel = currentActivePanel;
                scrollPosition.x = currentActivePanel * panelWidth;
                isFirstRun = false;
            }

            // Caches how many custom icons exist, so draw indexes only icons that are there.
            if (customSelectedControlIcons != null)
            {
                customSelectedIconCount = customSelectedControlIcons.Length;
            }
            else
            {
                customSelectedIconCount = 0;
            }

            if (customNonSelectedControlIcons != null)
            {
                customNonSelectedIconCount = customNonSelectedControlIcons.Length;
            }
            else
            {
                customNonSelectedIconCount = 0;
            }
        }

        /// <summary>
        /// Offset subtracted by the scroll position, so panels move with the scroll. With self set,
        /// the element's own rect position is left out; when the rect is not static, the
        /// container's offset is added first.
        /// </summary>
        public override Vector2 getXYDiff(bool self)
        {
            if (self)
            {
                if (this.isRectStatic)
                {
                    return (-scrollPosition);
                }
                else
                {
                    return container.getXYDiff(false) - scrollPosition;
                }
            }
            else
            {
                if (this.isRectStatic)
                {
                    return new Vector2(rect.x, rect.y) - scrollPosition;
                }
                else
                {
                    return container.getXYDiff(false) + new Vector2(rect.x, rect.y) - scrollPosition;
                }
            }
        }
        #endregion X Y Coordinates Update
        #region Extra
        /// <summary>
        /// Swaps rect for the scroll content rect while initItems runs, so the panels are laid
        /// across the whole content width. It then restores the visible rect and wires the
        /// onPanelChange actions.
        /// </summary>
        protected override void afterInit()
        {
            Rect backup = this.rect;

            this.rect = scrollArea;

            fetchItems(ignoreDisabledElements);

            this.initItems();

            this.rect = backup;

            this.initActions(onPanelChange);
        }

        public override void refreshStyle()
        {
        }

        /// <summary>
        /// After the base move, also applies the animation offset to the panel area and the
        /// buttons, since those rects are stored here and not derived from rect each frame.
        /// </summary>
        public override void updatePosition(Vector2 newPosition)
        {
            base.updatePosition(newPosition);
            this.updatePositionDiff(this.animPositionDiff);
        }

        public override void updatePositionDiff(Vector2 animPositionDiff)
        {
            base.updatePositionDiff(animPositionDiff);
            panelRect.x += animPositionDiff.x;
            panelRect.y += animPositionDiff.y;
            for (int i = 0; i < seperatorCount + 1; i++)
            {
                controls[i].x += animPositionDiff.x;
                controls[i].y += animPositionDiff.y;
            }
        }
        #endregion
        internal override void draw()
        {
            // One wheel step moves one panel: a positive wheel value goes back, a negative one
            // goes forward, and the clamp below keeps the result in range.
            if (enableHorizontalScrollingByWheel && Event.current.type == EventType.ScrollWheel)
            {
                float scrollVelocity = Input.GetAxis("Mouse ScrollWheel");
                if (scrollVelocity != 0)
                {
                    setActivePanel(activePanel + (scrollVelocity > 0 ? -1 : 1));
                }
            }
            // Keeps activePanel within the existing panels; e.g. 5 with 3 panels becomes 2.
            if (activePanel > itemCount - 1)
            {
                activePanel = itemCount - 1;
            }
            else if (activePanel < 0)
            {
                activePanel = 0;
            }
            beforeDraw();
            // The scroll view is begun under root.emptySkin, and the normal skin is restored
            // before the panels draw, so only the scroll view call itself uses the empty skin.
            GUI.skin = root.emptySkin;

            scrollPosition = GUI.BeginScrollView(panelRect, scrollPosition, scrollArea);
            GUI.skin = iGUIRoot.skin;
            drawItems();
            if (useSeperators && drawSeperators)
            {
                for (int i = 0; i < seperatorCount; i++)
                {
                    GUI.Box(seperatorRects[i], string.Empty, seperatorStyle);
                }
            }
            // Elements that defer their drawing are drawn before the scroll view ends, so they
            // stay in its scrolled coordinates; the shared list is emptied afterwards.
            foreach (iGUIElement element in iGUIRoot._itemsToDrawLater)
            {
                element.lateDraw();
            }
            iGUIRoot._itemsToDrawLater.Clear();
            GUI.EndScrollView();

            // Buttons appear only with two or more panels and a control strip. The button for the
            // nearest panel uses the selected style, and clicking any button while unlocked
            // requests that panel.
            if (seperatorCount > 0 && hasControl)
            {
                for (int i = 0; i < seperatorCount + 1; i++)
                {
                    if (i == currentActivePanel)
                    {
                        // A custom icon replaces the shared style's background for its button; a
                        // button without its own icon gets whatever background the style last
                        // held.
                        if (i < customSelectedIconCount)
                        {
                            selectedStyle.normal.background = customSelectedControlIcons[i];
                        }
                        if (GUI.Button(controls[i], string.Empty, selectedStyle) && !isLocked)
                        {
                            setActivePanel(i);
                        }
                    }
                    else
                    {
                        if (i < customNonSelectedIconCount)
                        {
                            nonSelectedStyle.normal.background = customNonSelectedControlIcons[i];
                        }
                        if (GUI.Button(controls[i], string.Empty, nonSelectedStyle) && !isLocked)
                        {
                            setActivePanel(i);
                        }
                    }
                }
            }

            // A touch starting inside this element claims the drag if nothing holds it. If an
            // iGUIScrollView holds it, this panel is only marked picked, so swipes can still
            // change panels. In both cases momentum is cleared.
            if (iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began
                    && this.getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI2D))
            {
                if (iGUIRoot._draggedElement == null)
                {
                    iGUIRoot._draggedElement = this;
                }
                else if (iGUIRoot._draggedElement.GetType() == typeof(iGUIScrollView))
                {
                    isPicked = true;
                }
                velocity = Vector2.zero;
            }

            // When the touch ends, this element releases a drag it owns; otherwise it drops any
            // pick.
            if (iGUIRoot.hasTouch && (iGUIRoot.touch.phase == TouchPhase.Ended || iGUIRoot.touch.phase == TouchPhase.Canceled))
            {
                if (iGUIRoot._draggedElement == this)
                {
                    iGUIRoot._draggedElement = null;
                }
                else
                {
                    isPicked = false;
                }
            }

            base.draw();

        }

        /// <summary>
        /// Lays the panels out across rect, which afterInit sets to the scroll content, and builds
        /// separator rects between neighbours. The content width minus padding is split evenly,
        /// then each panel's horizontal margins are taken off. Example: content 900, 3 panels, no
        /// padding and margins of 5 on each side give panels 290 wide at x 5, 305 and 605.
        /// </summary>
        protected internal override void initItems()
        {
            //run for each panel
            Rect temp = this.rect;
            temp.x = this.padding.left;
            temp.y = this.padding.top + this.itemsMargin.top;

            temp.width -= (this.padding.left + this.padding.right);
            temp.height -= (this.padding.top + this.padding.bottom);

            if (this.itemCount > 1)
            {
                temp.width = (temp.width / this.itemCount) - (this.itemsMargin.left + this.itemsMargin.right);
            }
            else
            {
                temp.width -= (this.itemsMargin.left + this.itemsMargin.right);
            }
            temp.height -= (this.itemsMargin.top + this.itemsMargin.bottom);

            // One separator between each pair of neighbouring panels.
            if (this.itemCount > 1)
            {
                this.seperatorCount = this.itemCount - 1;
                this.seperatorRects = new Rect[this.itemCount - 1];
            }
            else
            {
                this.seperatorCount = 0;
            }
            float seperatorWidth = seperatorStyle.fixedWidth;

            if (Application.isPlaying)
            {
                injectVariables();
            }
            for (int i = 0; i < this.itemCount; i++)
            {

                if (items[i] != null)
                {
                    // Each separator is centred on the left edge of panel i's slot, where temp.x
                    // stands after the previous panel's right margin (x 300 in the example above,
                    // minus half the separator width). It is stretched to cover the vertical
                    // margins.
                    if (i != 0)
                    {
                        seperatorRects[i - 1] = temp;
                        seperatorRects[i - 1].y -= this.itemsMargin.top;
                        seperatorRects[i - 1].x -= seperatorWidth * 0.5f;
                        seperatorRects[i - 1].width = seperatorWidth;
                        seperatorRects[i - 1].height += this.itemsMargin.top + this.itemsMargin.bottom;
                    }
                    temp.x += this.itemsMargin.left;
                    // Each panel is initialised with this element as its container and its slot as
                    // its rect; temp then advances past the slot and its right margin.
                    items[i].baseRect = rect;
                    items[i].isRectStatic = false;
                    items[i].init(this, temp);
                    temp.x += temp.width;
                    temp.x += this.itemsMargin.right;
                }
            }
        }
        #region Insert & Remove
        /// <summary>
        /// Creates new panel.
        /// </summary>
        /// <returns>Created panel element.</returns>
        public iGUIPanel newPanel()
        {
            // Creates a full-size panel as the last child, names it by the new child count, and
            // relayouts in the same three steps as addPanel.
            GameObject iguiPanelObject = new GameObject();
            iGUIPanel panel = iguiPanelObject.AddComponent<iGUIPanel>();

            panel.positionAndSize = new Rect(.5f, .5f, 1, 1);
            panel.onCreate();

            panel.transform.parent = this.transform;
            panel.name = this.transform.childCount.ToString() + "-Panel";

            this.refreshRect();
            this.afterInit();
            this.refreshRect();

            return panel;
        }
        /// <summary>
        /// Adds existing panel to slide panel.
        /// </summary>
        /// <param name="element">Panel that will be added to slide panel. It works like attachment to parent.
        /// You must make sure that this element is not attached to any parents before adding it to slide panel.</param>
        public void addPanel(iGUIElement element)
        {
            // Reparenting makes the element the last child; the three calls then count it, lay it
            // out and resize the control buttons.
            element.transform.parent = this.transform;
            this.refreshRect();
            this.afterInit();
            this.refreshRect();
        }
        /// <summary>
        /// Adds existing panel to slide panel without initializing or refreshing.
        /// </summary>
        /// <param name="element">Panel that will be added to slide panel. It works like attachment to parent.
        /// You must make sure that this element is not attached to any parents before adding it to slide panel.</param>
        public void addPanelBulk(iGUIElement element)
        {
            // Only reparents; the layout stays stale until addPanelBulkDone runs, so several
            // panels can be added with a single relayout.
            element.transform.parent = this.transform;
        }
        /// <summary>
        /// Finishes the adding elements bulk operation and does necassary refreshing and initiaiting.
        /// </summary>
        public void addPanelBulkDone()
        {
            this.refreshRect();
            this.afterInit();
            this.refreshRect();
        }

        /// <summary>
        /// Removes the panel from slide panel.
        /// </summary>
        /// <param name="element">Panel. Must have direct attachment to this panel.</param>
        public bool removePanel(iGUIElement element)
        {
            // Finds the element's index in items; it returns false if the element isn't there.
            // Otherwise it destroys the GameObject immediately and shifts activePanel so the same
            // panel stays selected, or the previous one if the selected panel was removed.
            // Removing panel 1 while 3 is active makes it 2. lastActivePanel follows, so no
            // PanelChange fires.
            bool result = false;
            int index = 0;
            int indexCounter = 0;
            foreach (iGUIElement controlElement in items)
            {
                if (controlElement == element)
                {
                    result = true;
                    index = indexCounter;
                }
                indexCounter++;
            }

            if (result)
            {
                DestroyImmediate(element.gameObject);
                if (activePanel == index)
                {
                    if (index > 0)
                    {
                        activePanel--;
                    }
                }
                else if (activePanel > index)
                {
                    activePanel--;
                }
                lastActivePanel = activePanel;
                this.refreshRect();
                this.afterInit();
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Asks for a refresh only when disabled panels are skipped.
        /// </summary>
        protected override bool needsRefresh()
        {
            return this.ignoreDisabledElements;
        }
    }
}
