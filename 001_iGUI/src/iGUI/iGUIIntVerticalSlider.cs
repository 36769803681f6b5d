/*
 * Draws an integer vertical slider with an optional label above it, and turns mouse or touch drags
 * into integer value changes. afterInit splits the element rect into a label strip and a slider
 * area below it. draw, run each GUI pass, detects a drag start, draws the slider with max at the
 * top, rounds and optionally clamps the result, and handles release. It then commits value at once
 * or on drag end, notifying through executeEvent, the delegate if set, and the action array. A
 * left-fixed tooltip shows the value while it differs from the committed one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace iGUI{

public class iGUIIntVerticalSlider : iGUIElement{
  [NonSerialized] [HideInInspector]
  public iGUIEventCallback dragStartCallback;
  [NonSerialized] [HideInInspector]
  public iGUIEventCallback dragEndCallback;
  [NonSerialized] [HideInInspector]
  public iGUIEventCallback valueChangeCallback;
  public bool changeValueOnDragEnd = false;
  public bool readOnly = false;
  public iGUIAction[] onDragStart = new iGUIAction[0];
  public iGUIAction[] onDragEnd = new iGUIAction[0];
  public iGUIAction[] onValueChange = new iGUIAction[0];
  
  /// <summary>
  /// The number of seconds the value tip stays visible after a change; 0 or less disables the tip.
  /// </summary>
  public float valueTipDuration = 0.5f;
  /// <summary>
  /// Values up to 1 are a fraction of the element height, larger values are pixels, and 0 or less
  /// means no label; for example, 25 gives 25 pixels, and 0.2 of 150 gives 30.
  /// </summary>
  public float labelHeight = 25;
  public int min = 0;
  public int max = 20;
  /// <summary>
  /// When set, the rounded value is clamped to allowedMin..allowedMax, and the thumb snaps back
  /// because sliderValue takes the clamped value.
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
  /// Holds the rounded and clamped value from the latest pass; during a drag in
  /// changeValueOnDragEnd mode it runs ahead of value.
  /// </summary>
  public int newValue{
    get{
      return m_newValue;
    }
  }
  private Rect labelRect;
  private Rect sliderRect;
  private bool hasLabel;
  private int m_newValue;
  private int sliderValue;
  private float newFloatValue;
  private float lastFloatValue;
  private float tipTimer;
  private bool isPicked;
  
  public iGUICustomContent customTipCallback;
  
  /// <summary>
  /// The three names are appended to the inherited eventNames list, which is returned; the base
  /// call's return value is ignored.
  /// </summary>
  public override List<string> getEventNames(){
    base.getEventNames();
    eventNames.Add("DragStart");
    eventNames.Add("DragEnd");
    eventNames.Add("ValueChange");
    return eventNames;
  }
  public override void onCreate()
  {
    base.onCreate();
    sliderStyle = getCopyStyle(sliderStyle, "verticalSlider");
    thumbStyle = getCopyStyle(thumbStyle, "verticalSliderThumb");
    labelStyle = getCopyStyle(labelStyle, "label");
    // The label is centred at the top and may draw past its rect, because the strip is narrow in a
    // vertical slider.
    labelStyle.clipping = TextClipping.Overflow;
    labelStyle.alignment = TextAnchor.UpperCenter;
    tipStyle = getCopyStyle(tipStyle, "SliderTip", "Box");
    // A positionAndSize of exactly 0.5 in all four fields has its width and height replaced by 1.
    if(Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && 
      Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
    {
      positionAndSize.width = 1;
      positionAndSize.height = 1;
    }
  }
  public override void refreshStyle()
  {
    // A slider style with a fixed width overrides the element width.
    if (sliderStyle != null && sliderStyle.fixedWidth > 0)
    {
      positionAndSize.width = sliderStyle.fixedWidth;
    }
    setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
  }
  public override void refreshRect(){
    base.refreshRect();
    setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
  }
  protected override void afterInit(){
    if(labelHeight > 0){
      hasLabel = true;
      labelRect = rect;
      sliderRect = rect;
      float labelHeightPixel = labelHeight;
      if(labelHeight <= 1){
        labelHeightPixel = rect.height * labelHeight;
      }
      // Truncation keeps the split on whole pixels; the slider then starts below the label strip,
      // and the label text is nudged down by 4.
      int labelHeightInt = (int)labelHeightPixel;
      labelRect.height = labelHeightInt;
      sliderRect.height -= labelHeightInt;
      sliderRect.y += labelHeightInt;
      labelRect.y += 4;
    }else{
      hasLabel = false;
      labelRect.height = 0;
      sliderRect = rect;
    }
    initActions(onDragStart);
    initActions(onDragEnd);
    initActions(onValueChange);
    // Seeding the thumb with value means the first pass reads back the same number and fires
    // nothing.
    sliderValue = value;
  }

  /// <summary>
  /// It updates every cached copy so the next draw sees no movement, then notifies only when the
  /// value differs.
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
  /// The label and slider rects are copies made in afterInit, so the position shift is applied to
  /// them as well.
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
  internal override void draw()
  {
			beforeDraw();
    // A touch that begins inside the slider area claims _draggedElement; a mouse press with either
    // button only sets isPicked.
    if (!isPicked && !readOnly)
    {
      if (iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began &&
          getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D))
      {
        iGUIRoot._draggedElement = this;
        isPicked = true;
        executeEvent("DragStart");
        if(dragStartCallback != null){
          dragStartCallback(this);
        }
        executeActions(onDragStart);
      }
      else
      {
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
          if (getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D))
          {
            isPicked = true;
            executeEvent("DragStart");
            if (dragStartCallback != null)
            {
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
    // max and min are passed in that order so the top end is max and dragging up raises the value.
    newFloatValue = GUI.VerticalSlider(sliderRect, sliderValue, max, min, sliderStyle, thumbStyle);
    // Read-only, or a touch drag owned by another element: the result is discarded, so the thumb
    // stays at sliderValue.
    if(readOnly || (iGUIRoot.hasTouch && iGUIRoot._draggedElement != this)){
      if (iGUIRoot.realtimeSinceStartup < tipTimer)
      {
        root.drawTooltip();
      }
      base.draw();
      return;
    }
        
    m_newValue = Mathf.RoundToInt(newFloatValue);
    if(restrictValue){
      if(m_newValue < allowedMin){
        m_newValue = allowedMin;
      }
      if(m_newValue > allowedMax){
        m_newValue = allowedMax;
      }
    }
    
    // Unlike the horizontal slider, the thumb position follows the clamped value here, before
    // release handling.
    sliderValue = m_newValue;
    
    if (iGUIRoot.realtimeSinceStartup < tipTimer)
    {
      root.drawTooltip();
    }

    if(lastFloatValue != newFloatValue){
      lastFloatValue = newFloatValue;
    }

    if(isPicked){
      // Release counts as a touch Ended or Canceled, or isTouchPlayer with no touch, and otherwise
      // a mouse button going up; only the touch path clears _draggedElement.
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
    // In changeValueOnDragEnd mode this stays true for the whole drag, so the tip is refreshed
    // every pass until release commits the value.
    if(m_newValue != value){
      if(!changeValueOnDragEnd){
        value = m_newValue;
        if(!Application.isPlaying)
          return;
        executeEvent("ValueChange");
        if(valueChangeCallback != null){
          valueChangeCallback(this);
        }
        executeActions(onValueChange);
      }
      if(valueTipDuration > 0){
        if(customTipCallback == null){
          tipContent.text = m_newValue.ToString();
          root.prepareTooltipFixedLeft(tipContent, getRectCenter(getAbsoluteRectNonScaled()).x);
        }
        else{
          root.prepareTooltipFixedLeft(customTipCallback(this),getRectCenter(getAbsoluteRectNonScaled()).x);
        }
        // The tip deadline is the current time plus the duration: at time 4 with 0.5, the tip is
        // shown until 4.5.
        tipTimer = iGUIRoot.realtimeSinceStartup + valueTipDuration;
      }
    }
  }
  
  public void setDynamicFontSize(float labelFontSize, float tipFontSize){
    labelDynamicFontSize = labelFontSize;
    tipDynamicFontSize = tipFontSize;
    // Font sizes track the element height: a height of 200 × 0.1 = 20.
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
  /// This is the hit-test area: the absolute rect with the label strip, scaled by dpiScale, removed
  /// from the top.
  /// </summary>
  private Rect getAbsoluteSliderRect(){
    Rect result = getAbsoluteRect();
    result.y += labelRect.height * root.dpiScale;
    result.height -= labelRect.height * root.dpiScale;
    return result;
  }
}
}
