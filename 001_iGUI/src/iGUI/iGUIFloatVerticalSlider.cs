using UnityEngine;
using System.Collections.Generic;

namespace iGUI
{
    /// <summary>
    /// A custom version of the unity GUI VerticalSlider.
    /// - dirty drag detection when for some reason mouseup event is missed
    /// - show label above of slider.
    /// - with iGUIAction support
    /// </summary>
    public class iGUIFloatVerticalSlider : iGUIElement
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
        /// Should we restrict value between given max and min allowed values
        /// </summary>
        public bool restrictValue;
        /// <summary>
        /// Minimum value which can be assigned to value of the slider range.
        /// </summary>
        public float allowedMin;
        /// <summary>
        /// Height ratio of the label in the bounds of the control. Should be between 0 & 1. Use 0 to hide the label.
        /// </summary>
        public float labelHeight = 25f;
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
        private Rect labelRect;
        private Rect sliderRect;
        private bool hasLabel;
        private float m_newValue;
        private float sliderValue;
        private GUIContent tipContent = new GUIContent();
        private float tipTimer = 0f;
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
        /// Returns the BitEvent names.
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
        /// Inherited from BitUIElement. Used for variable definition.
        /// </summary>
        public override void onCreate()
        {
            base.onCreate();
            // Each style is a copy, so the label changes below don't leak into the shared skin
            // styles.
            sliderStyle = getCopyStyle(sliderStyle, "verticalSlider");
            thumbStyle = getCopyStyle(thumbStyle, "verticalSliderThumb");
            labelStyle = getCopyStyle(labelStyle, "label");
            // The label sits above a narrow vertical track, so its text is centred and may
            // overflow the column width.
            labelStyle.clipping = TextClipping.Overflow;
            labelStyle.alignment = TextAnchor.UpperCenter;
            tipStyle = getCopyStyle(tipStyle, "SliderTip", "Box");

            // Upgrader
            if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
            {
                positionAndSize.width = 1;
                positionAndSize.height = 1;
            }
        }
        /// <summary>
        /// Inherited from BitUIElement. Refreshes style.
        /// </summary>
        public override void refreshStyle()
        {
            // A fixed-width slider skin overrides the layout width so the control isn't stretched.
            if (sliderStyle != null && sliderStyle.fixedWidth > 0)
                positionAndSize.width = sliderStyle.fixedWidth;
            setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
        }
        /// <summary>
        /// Inherited from BitUIElement. Refreshes rect.
        /// </summary>
        public override void refreshRect()// requires initialized root
        {
            base.refreshRect();
            setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
        }
        /// <summary>
        /// Inherited from BitUIElement. Used for definition of variables that depend on the value of other variables.
        /// </summary>
        protected override void afterInit()
        {
            if (labelHeight > 0)
            {
                hasLabel = true;
                labelRect = rect;
                sliderRect = rect;

                // Values up to 1 are a ratio of the rect height; larger values are pixels. The
                // default of 25 is therefore 25 pixels, not a ratio.
                float firstValue = labelHeight;
                if (labelHeight <= 1)
                    firstValue = rect.height * labelHeight;

                // Truncates rather than rounds, unlike the horizontal slider. For example, 0.3 on
                // a 90 high rect gives 27.
                int newLabelRectWidth = (int) firstValue;

                labelRect.height = newLabelRectWidth;
                // The slider takes the space below the label, so both together still cover the
                // whole rect.
                sliderRect.height = sliderRect.height - newLabelRectWidth;
                sliderRect.y = sliderRect.y + newLabelRectWidth;
                // Only the label moves down; the slider rect has already been placed.
                labelRect.y += 4; // some padding
            }
            else
            {
                hasLabel = false;
                labelRect.height = 0;
                sliderRect = rect;
            }

            initActions(onDragStart);
            initActions(onDragEnd);
            initActions(onValueChange);
            sliderValue = value;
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
                // root's dragged element.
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
            // The stored value is clamped before drawing, so an outside value can't put the thumb
            // past the allowed range.
            if (restrictValue)
            {
                if (value < allowedMin)
                    value = allowedMin;
                if (value > allowedMax)
                    value = allowedMax;
            }
            sliderValue = value;
            // Max is passed as the top value and min as the bottom, so dragging upward increases
            // the value.
            m_newValue = GUI.VerticalSlider(sliderRect, sliderValue, max, min, sliderStyle, thumbStyle);

            // Read-only sliders, and sliders on a touch device that don't own the current drag,
            // draw without taking the new value or firing events.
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
                // the value differs from the start of the drag.
                if (changeValueOnDragEnd && m_newValue != dragStartValue)
                {
                    value = m_newValue;
                    // In the editor the value is still stored, but events are skipped and the rest
                    // of the draw is cut short.
                    if (!Application.isPlaying)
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
                        root.prepareTooltipFixedLeft(tipContent, getRectCenter(getAbsoluteRectNonScaled()).x);
                    }
                    else
                    {
                        root.prepareTooltipFixedLeft(customTipCallback(this), getRectCenter(getAbsoluteRectNonScaled()).x);
                    }
                    // The tip stays visible until valueTipDuration seconds after the last change.
                    tipTimer = iGUIRoot.realtimeSinceStartup + valueTipDuration;
                }
            }
        }
        public void setDynamicFontSize(float labelFontSize, float tipFontSize)
        {
            labelDynamicFontSize = labelFontSize;
            tipDynamicFontSize = tipFontSize;
            if (root.dynamicFontResizing)
            {
                // The font sizes are fractions of the rect height here too, not of the width.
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
        private Rect getAbsoluteSliderRect()
        {
            Rect absoluteSliderRect = getAbsoluteRect();
            // Hit-test rect in screen space: the scaled label height is taken off the top.
            absoluteSliderRect.y += labelRect.height * root.dpiScale;
            absoluteSliderRect.height -= labelRect.height * root.dpiScale;
            return absoluteSliderRect;
        }
    }
}
