using UnityEngine;
using System.Collections.Generic;

namespace iGUI
{
    /// <summary>
    /// A custom version of the unity GUI HorizontalSlider.
    /// - dirty drag detection when for some reason mouseup event is missed
    /// - show label left or above of slider.
    /// - with iGUIAction support
    /// </summary>
    public class iGUIFloatHorizontalSlider : iGUIElement
    {
        /// <summary>
        /// DragStart event callback.
        /// </summary>
        [System.NonSerialized]
        [HideInInspector]
        public iGUIEventCallback dragStartCallback;
        /// <summary>
        /// DragEnd event callback.
        /// </summary>
        [System.NonSerialized]
        [HideInInspector]
        public iGUIEventCallback dragEndCallback;
        /// <summary>
        /// ValueChange event callback.
        /// </summary>
        [System.NonSerialized]
        [HideInInspector]
        public iGUIEventCallback valueChangeCallback;

        /// <summary>
        /// OnDragStart event iGUIActions.
        /// </summary>
        public iGUIAction[] onDragStart = new iGUIAction[0];
        /// <summary>
        /// OnDragEnd event iGUIActions.
        /// </summary>
        public iGUIAction[] onDragEnd = new iGUIAction[0];
        /// <summary>
        /// OnValueChange event iGUIActions.
        /// </summary>
        public iGUIAction[] onValueChange = new iGUIAction[0];

        /// <summary>
        /// Change value property during dragging or after dragging.
        /// OnValueChange event and iGUIActions and callback gets executed after dragging only if this is checked.
        /// </summary>
        public bool changeValueOnDragEnd;
        /// <summary>
        /// Is handle draggable player input.
        /// </summary>
        public bool readOnly;
        /// <summary>
        /// Format of tooltip of slider.
        /// </summary>
        public string valueTipFormat = "0.00";
        /// <summary>
        /// Tip display time when slider dragged.
        /// </summary>
        public float valueTipDuration = 0.5f;
        /// <summary>
        /// Minimum value of the slider range.
        /// </summary>
        public float min;
        /// <summary>
        /// Should we restrict value between given min and max allowed values
        /// </summary>
        public bool restrictValue;
        /// <summary>
        /// Minimum value which can be assigned to value of the slider range.
        /// </summary>
        public float allowedMin;
        /// <summary>
        /// Width ratio of the label in the bounds of the control. Should be between 0 & 1. Use 0 to hide the label.
        /// </summary>
        public float labelWidth = 0.4f;
        /// <summary>
        /// Maximum value of the slider range.
        /// </summary>
        public float max = 1;
        /// <summary>
        /// Maximum value which can be assigned to value of the slider range.
        /// </summary>
        public float allowedMax = 1;
        /// <summary>
        /// The value shown
        /// </summary>
        public float value;
        /// <summary>
        /// Dynamic label font size. If dynamic font resizing is disabled in iGUIRoot this property is not used.
        /// </summary>
        public float labelDynamicFontSize;
        /// <summary>
        /// Dynamic tooltip font size. If dynamic font resizing is disabled in iGUIRoot this property is not used.
        /// </summary>
        public float tipDynamicFontSize;

        /// <summary>
        /// GUIStyle for background of dragging area of slider.
        /// </summary>
        public GUIStyle sliderStyle;
        /// <summary>
        /// GUIStyle for draggable handle on slider.
        /// </summary>
        public GUIStyle thumbStyle;
        /// <summary>
        /// GUIStyle for label on slider.
        /// </summary>
        public GUIStyle labelStyle;
        /// <summary>
        /// GUIStyle for tooltip appears when dragging the slider.
        /// Only vertical padding(top, bottom) are used. Horizontal padding are left as fixed
        /// in order to keep its width fitted to its content regardless of its padding
        /// </summary>
        public GUIStyle tipStyle;

        /// <summary>
        /// Optional callback to override tooltip content.
        /// </summary>
        public iGUICustomContent customTipCallback;

        /// <summary>
        /// Value captured when a drag begins; on drag end it decides whether changeValueOnDragEnd
        /// should raise ValueChange at all.
        /// </summary>
        private float dragStartValue;
        private float m_newValue;
        private GUIContent tipContent = new GUIContent();

        private Rect labelRect;
        private Rect sliderRect;
        private bool hasLabel;
        /// <summary>
        /// Copy of value passed into GUI.HorizontalSlider each frame, so clamping can happen before
        /// the IMGUI control sees it.
        /// </summary>
        private float sliderValue;
        private float tipTimer;
        /// <summary>
        /// True from the press inside the slider area until a release is seen; it drives
        /// DragStart/DragEnd pairing.
        /// </summary>
        private bool isPicked;

        /// <summary>
        /// Returns the value after dragging, before onDragEnd is executed.
        /// </summary>
        public float newValue
        {
            get
            {
                return m_newValue;
            }
        }
        /// <summary>
        /// Returns true if the slider is being dragged.
        /// </summary>
        public bool isDragging
        {
            get
            {
                return isPicked;
            }
        }
        /// <summary>
        /// Returns the BitEvent names, derived method of iGUIElement.
        /// DragStart, DragEnd, ValueChange
        /// </summary>
        /// <returns>iGUIElement's BitEvent names.</returns>
        public override List<string> getEventNames() // derived from element base class. So this is another Event List we look into.
        {
            // The base call refills eventNames first, so the three slider events are appended
            // after the element's own names.
            base.getEventNames();
            eventNames.Add("DragStart");
            eventNames.Add("DragEnd");
            eventNames.Add("ValueChange");
            return eventNames;
        }
        /// <summary>
        /// Changes label rect width.
        /// </summary>
        /// <param name="labelWidth">New label width, should be between 0 and 1.</param>
        public void setLabelWidth(float labelWidth)
        {
            this.labelWidth = labelWidth;
            // Label width only takes effect through the rect split in afterInit, so the rect is
            // rebuilt straight away.
            refreshRect();
        }
        /// <summary>
        /// Inherited from BitUIElement.
        /// Used for variable definition.
        /// </summary>
        public override void onCreate()
        {
            base.onCreate();
            // Each style is a copy, so edits such as font size below don't leak into the shared
            // skin styles.
            sliderStyle = getCopyStyle(sliderStyle, "horizontalSlider");
            thumbStyle = getCopyStyle(thumbStyle, "horizontalSliderThumb");
            labelStyle = getCopyStyle(labelStyle, "label");
            tipStyle = getCopyStyle(tipStyle, "SliderTip", "Box");

            // Upgrader
            if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
            {
                positionAndSize.width = 1;
                positionAndSize.height = 1;
            }
        }
        /// <summary>
        /// Refreshes style.
        /// </summary>
        public override void refreshStyle()
        {
            // A fixed-height slider skin overrides the layout height so the control isn't
            // stretched.
            if (sliderStyle != null && sliderStyle.fixedHeight > 0)
                positionAndSize.height = sliderStyle.fixedHeight;
            setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
        }
        /// <summary>
        /// Refreshes rect.
        /// </summary>
        public override void refreshRect() // requires initialized root
        {
            base.refreshRect();
            setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
        }
        /// <summary>
        /// Used for definition of variables that depend on the value of other variables.
        /// </summary>
        protected override void afterInit()
        {
            if (labelWidth > 0)
            {
                hasLabel = true;
                labelRect = rect;
                sliderRect = rect;

                // Values up to 1 are a ratio of the rect width; larger values are taken as pixels.
                // For example, 0.4 on a 300 wide rect gives 120, while 80 gives 80.
                float firstValue = labelWidth;
                if (labelWidth <= 1)
                    firstValue = rect.width * labelWidth;

                int newLabelRectWidth = Mathf.RoundToInt(firstValue);

                labelRect.width = newLabelRectWidth;
                // Centres the label vertically on the rect before giving it the root's fixed label
                // height.
                labelRect.y -= ((iGUIRoot.labelHeight - labelRect.height) * 0.5f);
                labelRect.height = iGUIRoot.labelHeight;
                // The slider takes what is left to the right of the label, so both together still
                // cover the whole rect.
                sliderRect.width = sliderRect.width - newLabelRectWidth;
                sliderRect.x = sliderRect.x + newLabelRectWidth;
            }
            else
            {
                hasLabel = false;
                labelRect.width = 0;
                sliderRect = rect;
            }

            initActions(onDragStart);
            initActions(onDragEnd);
            initActions(onValueChange);
            sliderValue = value;
        }
        private Rect getAbsoluteSliderRect()
        {
            // Hit-test rect in screen space: labelRect is in unscaled units, so it is multiplied
            // by dpiScale before it is offset.
            Rect absoluteSliderRect = getAbsoluteRect();
            absoluteSliderRect.x += labelRect.width * root.dpiScale;
            absoluteSliderRect.width -= labelRect.width * root.dpiScale;
            return absoluteSliderRect;
        }
        /// <summary>
        /// Sets the slider value.
        /// </summary>
        /// <param name="value">Value for the slider.</param>
        public void setValue(float value)
        {
            // Equal values return early, so repeated calls don't raise ValueChange again.
            if (this.value != value)
            {
                this.value = value;
                m_newValue = value;
                executeEvent("ValueChange");
                if (valueChangeCallback != null)
                    valueChangeCallback(this);
                executeActions(onValueChange);
            }

        }
        /// <summary>
        /// Updates the position of the element.
        /// </summary>
        /// <param name="newPosition">Position to set.</param>
        public override void updatePosition(Vector2 newPosition)
        {
            base.updatePosition(newPosition);
            // Re-applies the animation offset to the label and slider rects, which the base call
            // doesn't move.
            updatePositionDiff(animPositionDiff);
        }
        /// <summary>
        /// Updates the position of the element.
        /// </summary>
        /// <param name="animPositionDiff">Animation position difference.</param>
        public override void updatePositionDiff(Vector2 animPositionDiff)
        {
            base.updatePositionDiff(animPositionDiff);
            labelRect.x += animPositionDiff.x;
            labelRect.y += animPositionDiff.y;
            sliderRect.x += animPositionDiff.x;
            sliderRect.y += animPositionDiff.y;
        }

        internal override void draw()
        {
            beforeDraw();

            if (!isPicked && !readOnly)
            {
                // Touch starts are tested before mouse presses; only the touch path claims the
                // root's dragged element, which later gates input for the other sliders.
                if (iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began && getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D))
                {
                    // touch on iOS
                    iGUIRoot._draggedElement = this;
                    isPicked = true;
                    dragStartValue = value;
                    executeEvent("DragStart");
                    if (dragStartCallback != null)
                        dragStartCallback(this);
                    executeActions(onDragStart);
                }
                else if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
                {
                    if (getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D))
                    {
                        isPicked = true;
                        dragStartValue = value;
                        executeEvent("DragStart");
                        if (dragStartCallback != null)
                            dragStartCallback(this);
                        executeActions(onDragStart);
                    }
                }
            }

            if (hasLabel)
                GUI.Label(labelRect, label, labelStyle);
            // The stored value is clamped before drawing, so a value set from outside can't put
            // the thumb past the allowed range.
            if (restrictValue)
            {
                if (value < allowedMin)
                    value = allowedMin;
                if (value > allowedMax)
                    value = allowedMax;
            }
            sliderValue = value;
            m_newValue = GUI.HorizontalSlider(sliderRect, sliderValue, min, max, sliderStyle, thumbStyle);

            // Read-only sliders, and sliders on a touch device that don't own the current drag,
            // still draw and show a running tip but never take the new value or fire events.
            if (readOnly || (iGUIRoot.hasTouch && iGUIRoot._draggedElement != this))
            {
                if (iGUIRoot.realtimeSinceStartup < tipTimer)
                {
                    root.drawTooltip();
                }

                base.draw();
                return;
            }

            // The returned value is clamped as well, because the IMGUI slider only limits to min
            // and max.
            if (restrictValue)
            {
                if (m_newValue < allowedMin)
                    m_newValue = allowedMin;
                if (m_newValue > allowedMax)
                    m_newValue = allowedMax;
            }
            sliderValue = m_newValue;

            if (iGUIRoot.realtimeSinceStartup < tipTimer)
            {
                root.drawTooltip();
            }

            // touch dragend on iOS
            if (isPicked && 
                ((iGUIRoot.hasTouch && (iGUIRoot.touch.phase == TouchPhase.Ended || iGUIRoot.touch.phase == TouchPhase.Canceled)) 
                || (iGUIRoot.isTouchPlayer && !iGUIRoot.hasTouch)))
            {
                iGUIRoot._draggedElement = null;
                isPicked = false;
                executeEvent("DragEnd");
                if (dragEndCallback != null)
                    dragEndCallback(this);
                executeActions(onDragEnd);

                // With changeValueOnDragEnd, ValueChange is raised once on release and only when
                // the value differs from where the drag began.
                if (changeValueOnDragEnd && m_newValue != dragStartValue)
                {
                    value = m_newValue;

                    // In the editor the value is still stored, but events and actions are skipped
                    // and the rest of the draw is cut short.
                    if ( !Application.isPlaying )
                        return;
                    executeEvent("ValueChange");
                    if (valueChangeCallback != null)
                        valueChangeCallback(this);
                    executeActions(onValueChange);
                }
            }
            else if (isPicked && (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)))
            {
                isPicked = false;
                executeEvent("DragEnd");
                if (dragEndCallback != null)
                    dragEndCallback(this);
                executeActions(onDragEnd);

                if (changeValueOnDragEnd && m_newValue != dragStartValue)
                {
                    value = m_newValue;

                    if (!Application.isPlaying)
                        return;
                    executeEvent("ValueChange");
                    if (valueChangeCallback != null)
                        valueChangeCallback(this);
                    executeActions(onValueChange);
                }
            }

            base.draw();

            // dragging update
            if (m_newValue != value)
            {
                // When changes are deferred to drag end the value still follows the thumb; only
                // the events wait.
                if (!changeValueOnDragEnd)
                {
                    value = m_newValue;

                    if (!Application.isPlaying)
                        return;
                    executeEvent("ValueChange");
                    if (valueChangeCallback != null)
                        valueChangeCallback(this);
                    executeActions(onValueChange);
                }
                else
                {
                    value = m_newValue;
                }

                // A zero or negative valueTipDuration turns the value tip off completely.
                if (valueTipDuration > 0)
                {
                    if (customTipCallback == null)
                    {
                        tipContent.text = m_newValue.ToString(valueTipFormat);
                        root.prepareTooltipFixedBottom(tipContent, getRectCenter(getAbsoluteRectNonScaled()).y);
                    }
                    else
                    {
                        root.prepareTooltipFixedBottom(customTipCallback(this), getRectCenter(getAbsoluteRectNonScaled()).y);
                    }
                    // The tip stays visible until this time, so it lingers valueTipDuration
                    // seconds after the last change.
                    tipTimer = iGUIRoot.realtimeSinceStartup + valueTipDuration;
                }
            }
        }
        public void setDynamicFontSize(float labelFontSize, float tipFontSize)
        {
            labelDynamicFontSize = labelFontSize;
            tipDynamicFontSize = tipFontSize;
            // With dynamic resizing the font sizes are fractions of the rect height. For example,
            // 0.5 at 40 high gives 20.
            if (root.dynamicFontResizing)
            {
                labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
                tipStyle.fontSize = Mathf.RoundToInt(rect.height * tipFontSize);
            }
            else
            {
                // A font size of 0 falls back to the style's default size.
                if (iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1)
                {
                    tipStyle.fontSize = 0;
                    labelStyle.fontSize = 0;
                }
            }
        }
    }

}
