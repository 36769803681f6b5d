/*
 * Draws an integer horizontal slider with an optional label on its left, and turns mouse or touch
 * drags into integer value changes. afterInit splits the element rect into a label area and a
 * slider area. draw runs once per GUI pass and does the following in order: it detects a drag
 * start inside the slider area, draws the label and the Unity slider, rounds and optionally clamps
 * the result, and handles release. It then commits the value either at once or on drag end. Every
 * notification goes first to executeEvent by name, then to the delegate if set, then to the action
 * array.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace iGUI{
public class iGUIIntHorizontalSlider : iGUIElement{
  [NonSerialized] [HideInInspector]
  public iGUIEventCallback dragStartCallback;
  [NonSerialized] [HideInInspector]
  public iGUIEventCallback dragEndCallback;
  [NonSerialized] [HideInInspector]
  public iGUIEventCallback valueChangeCallback;
  /// <summary>
  /// When true, a drag only updates newValue, and value plus ValueChange are committed on release;
  /// when false, they are committed in the pass the thumb moves.
  /// </summary>
  public bool changeValueOnDragEnd = false;
  public bool readOnly = false;
  public iGUIAction[] onDragStart = new iGUIAction[0];
  public iGUIAction[] onDragEnd = new iGUIAction[0];
  public iGUIAction[] onValueChange = new iGUIAction[0];
  
  public float valueTipDuration = 0.5f;
  /// <summary>
  /// Values up to 1 are a fraction of the element width, larger values are pixels, and 0 or less
  /// means no label; for example, a width of 200 with 0.4 gives 80 pixels, while 60 gives 60
  /// pixels.
  /// </summary>
  public float labelWidth = 0.4f;
  public int min = 0;
  public int max = 20;
  /// <summary>
  /// When set, the rounded value is clamped to allowedMin..allowedMax, which can be narrower than
  /// min..max; the thumb snaps back because sliderValue takes the clamped value.
  /// </summary>
  public bool restrictValue = false;
  public int allowedMin = 0;
  public int allowedMax = 20;
  public int value = 0;
  public float labelDynamicFontSize;
  public float tipDynamicFontSize;
  public GUIStyle sliderStyle;
  public GUIStyle thumbStyle;
  public GUIStyle labelStyle;
  public GUIStyle tipStyle;
  private GUIContent tipContent = new GUIContent();
  /// <summary>
  /// Holds the rounded and clamped value from the latest draw pass; it differs from value during a
  /// drag when changeValueOnDragEnd is set.
  /// </summary>
  public int newValue{
    get{
      return m_newValue;
    }
  }
  private int m_newValue;
  private Rect labelRect;
  private Rect sliderRect;
  private bool hasLabel;
  /// <summary>
  /// The integer thumb position fed to the slider each pass; comparing it with m_newValue detects
  /// movement for the value tip.
  /// </summary>
  private int sliderValue;
  private float newFloatValue;
  private float lastFloatValue;
  /// <summary>
  /// The realtimeSinceStartup deadline up to which the tooltip keeps being drawn.
  /// </summary>
  private float tipTimer;
  private bool isPicked;
  
  public iGUICustomContent customTipCallback;
  
  /// <summary>
  /// The base call's return value is ignored; the three names are appended to the inherited
  /// eventNames list, and that list is returned.
  /// </summary>
  public override List<string> getEventNames(){
    base.getEventNames();
    eventNames.Add("DragStart");
    eventNames.Add("DragEnd");
    eventNames.Add("ValueChange");
    return eventNames;
  }
  public void setLabelWidth(float labelWidth){
    this.labelWidth = labelWidth;
    refreshRect();
  }
  public override void onCreate(){
    base.onCreate();
    
    sliderStyle = getCopyStyle(sliderStyle, "horizontalSlider");
    thumbStyle = getCopyStyle(thumbStyle, "horizontalSliderThumb");
    labelStyle = getCopyStyle(labelStyle, "label");
    tipStyle = getCopyStyle(tipStyle, "SliderTip", "Box");
    // A positionAndSize of exactly 0.5 in all four fields has its width and height replaced by 1;
    // any other value is left as is.
    if(Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && 
       Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f)){
      positionAndSize.width = 1;
      positionAndSize.height = 1;
    }
  }
  public override void refreshStyle(){
    // A slider style with a fixed height overrides the element height so the element matches the
    // style.
    if(sliderStyle != null && sliderStyle.fixedHeight > 0){
      positionAndSize.height = sliderStyle.fixedHeight;
    }
    setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
  }
  public override void refreshRect(){
    base.refreshRect();
    setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
  }
  protected override void afterInit(){
    if(labelWidth > 0){
      hasLabel = true;
      labelRect = rect;
      sliderRect = rect;
      float labelWidthPixel = labelWidth;
      if(labelWidth <= 1){
        labelWidthPixel = rect.width * labelWidth;
      }
      // Truncation keeps the split on whole pixels: 200 × 0.4 = 80, so the label is 80 wide and
      // the slider starts 80 to the right.
      int labelWidthInt = (int)labelWidthPixel;
      labelRect.width = labelWidthInt;
      // Centres the label vertically on the slider row at the root label height; for example, a
      // row height of 20 and a label height of 30 move the label up by 5.
      labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
      labelRect.height = iGUIRoot.labelHeight;
      sliderRect.width -= labelWidthInt;
      sliderRect.x += labelWidthInt;
    }else{
      hasLabel = false;
      labelRect.width = 0;
      sliderRect = rect;
    }
    initActions(onDragStart);
    initActions(onDragEnd);
    initActions(onValueChange);
    // Starting at value means the first draw reads back the same number, so no event or tip fires.
    sliderValue = value;
  }

  /// <summary>
  /// All cached copies are set to the new value so the next draw sees no movement and fires nothing
  /// again; it notifies only when the value actually differs.
  /// </summary>
  public void setValue(int value){
    if(this.value != value){
      this.value = value;
      m_newValue = value;
      newFloatValue = value;
      sliderValue = value;
      lastFloatValue = value;
      executeEvent("ValueChange");
      if(valueChangeCallback != null){
        valueChangeCallback(this);
      }
      executeActions(onValueChange);
    }
  }

  public void setValueSilent(int value){
    if(this.value != value){
      this.value = value;
      m_newValue = value;
      newFloatValue = value;
      sliderValue = value;
      lastFloatValue = value;
    }
  }
  /// <summary>
  /// The label and slider rects are separate copies made in afterInit, so they need the same
  /// position shift as the element.
  /// </summary>
  public override void updatePosition(Vector2 newPosition){
    base.updatePosition(newPosition);
    updatePositionDiff(animPositionDiff);
  }
  public override void updatePositionDiff(Vector2 animPositionDiff)
  {
    base.updatePositionDiff(animPositionDiff);
    labelRect.x += animPositionDiff.x;
    labelRect.y += animPositionDiff.y;
    sliderRect.x += animPositionDiff.x;
    sliderRect.y += animPositionDiff.y;
  }
  internal override void draw(){
			beforeDraw();
    // A drag starts only when nothing is already picked: a touch that begins inside the slider
    // area also claims _draggedElement, and a mouse press with either button only sets isPicked.
    if(!isPicked && !readOnly){
      if(iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began &&
         getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D)){
        iGUIRoot._draggedElement = this;
        isPicked = true;
        executeEvent("DragStart");
        if(dragStartCallback != null){
          dragStartCallback(this);
        }
        executeActions(onDragStart);
      }else{
        if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)){
          if(getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D)){
            isPicked = true;
            executeEvent("DragStart");
            if(dragStartCallback != null){
              dragStartCallback(this);
            }
            executeActions(onDragStart);
          }
        }
      }
    }
    if(hasLabel){
      GUI.Label(labelRect, label, labelStyle);
    }
    newFloatValue = GUI.HorizontalSlider(sliderRect, sliderValue, min, max, sliderStyle, thumbStyle);
    // When read-only, or when a touch drag belongs to another element, the slider result is
    // discarded before rounding, so the thumb returns to sliderValue on the next pass.
    if(readOnly || (iGUIRoot.hasTouch && iGUIRoot._draggedElement != this)){
      if (iGUIRoot.realtimeSinceStartup < tipTimer)
      {
        root.drawTooltip();
      }
      base.draw();
      return;
    }
    // For example, 7.6 rounds to 8, and with a restriction of 0..5 it becomes 5.
    m_newValue = Mathf.RoundToInt(newFloatValue);
    if(restrictValue){
      if(m_newValue < allowedMin){
        m_newValue = allowedMin;
      }
      if(m_newValue > allowedMax){
        m_newValue = allowedMax;
      }
    }
    if (iGUIRoot.realtimeSinceStartup < tipTimer)
    {
      root.drawTooltip();
    }
    if(lastFloatValue != newFloatValue){
      lastFloatValue = newFloatValue;
    }
    if(isPicked){
      // Release counts as a touch Ended or Canceled, or isTouchPlayer with no touch; otherwise a
      // mouse button going up. Only the touch path clears _draggedElement.
      if((iGUIRoot.hasTouch && 
          (iGUIRoot.touch.phase == TouchPhase.Ended || iGUIRoot.touch.phase == TouchPhase.Canceled)) 
        || (iGUIRoot.isTouchPlayer && !iGUIRoot.hasTouch)){
        iGUIRoot._draggedElement = null;
        isPicked = false;
        executeEvent("DragEnd");
        if(dragEndCallback != null){
          dragEndCallback(this);
        }
        executeActions(onDragEnd);
        if(changeValueOnDragEnd){
          if(m_newValue != value){
            value = m_newValue;
            if(!Application.isPlaying)
              return;
            executeEvent("ValueChange");
            if(valueChangeCallback != null){
              valueChangeCallback(this);
            }
            executeActions(onValueChange);
          }
        }
      }else{
        if(Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1)){
          isPicked = false;
          executeEvent("DragEnd");
          if(dragEndCallback != null){
            dragEndCallback(this);
          }
          executeActions(onDragEnd);
          if(changeValueOnDragEnd){
            if(m_newValue != value){
              value = m_newValue;
              if(!Application.isPlaying)
                return;
              executeEvent("ValueChange");
              if(valueChangeCallback != null){
                valueChangeCallback(this);
              }
              executeActions(onValueChange);
            }
          }
        }
      }
    }
    base.draw();

    // This is the immediate-commit mode, so any movement updates value and notifies in the same
    // pass.
    if(m_newValue != value && !changeValueOnDragEnd){
      value = m_newValue;
      if(!Application.isPlaying)
        return;
      executeEvent("ValueChange");
      if(valueChangeCallback != null){
        valueChangeCallback(this);
      }
      executeActions(onValueChange);
    }

    // The tip is shown only when the rounded value moved since the last pass. For example, at
    // realtime 10 with a duration of 0.5, it stays visible until 10.5.
    if(sliderValue != m_newValue && valueTipDuration > 0){
      if(customTipCallback == null){
        tipContent.text = m_newValue.ToString();
        root.prepareTooltipFixedBottom(tipContent, getRectCenter(getAbsoluteRectNonScaled()).y);
      }
      else{
        root.prepareTooltipFixedBottom(customTipCallback(this),getRectCenter(getAbsoluteRectNonScaled()).y);
      }
      tipTimer = iGUIRoot.realtimeSinceStartup + valueTipDuration;
    }
    sliderValue = m_newValue;
  }

  public void setDynamicFontSize(float labelFontSize, float tipFontSize){
    labelDynamicFontSize = labelFontSize;
    tipDynamicFontSize = tipFontSize;
    // With dynamic resizing, font sizes are fractions of the element height: a height of 30 × 0.5
    // = 15.
    if(root.dynamicFontResizing){
      labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
      tipStyle.fontSize = Mathf.RoundToInt(rect.height * tipFontSize);
    }
    else{
      if(iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1){//Unity 4.0
        tipStyle.fontSize = 0;
        labelStyle.fontSize = 0;
      }
    }
  }
  /// <summary>
  /// This is the hit-test area: the absolute rect minus the label width, scaled by dpiScale. For
  /// example, a label of 80 at dpiScale 2 shifts the left edge by 160.
  /// </summary>
  private Rect getAbsoluteSliderRect(){
    Rect result = getAbsoluteRect();
    result.x += labelRect.width * root.dpiScale;
    result.width -= labelRect.width * root.dpiScale;
    return result;
  }
}
}
