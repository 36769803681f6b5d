/*
 * A two-state switch drawn as a horizontal slider from 0 to 1, with an optional label on its left.
 * afterInit splits rect into a label rect and a slider rect. Each frame, draw picks up the thumb
 * on a touch begin or mouse press inside the slider and reads the slider position. It rounds that
 * position to a bool, biased toward the current value. It fires ValueChange either at once or on
 * release, depending on changeValueOnDragEnd. While not held, the thumb eases toward value;
 * setValue changes the state from code.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using iGUI;

public class iGUISwitch : iGUI.iGUIElement {
	
	// Event callbacks for code
	[NonSerialized]
	[HideInInspector]
	public iGUI.iGUIEventCallback dragStartCallback;	
	[NonSerialized]
	[HideInInspector]
	public iGUI.iGUIEventCallback dragEndCallback;	
	[NonSerialized]
	[HideInInspector]
	public iGUI.iGUIEventCallback valueChangeCallback;
	
	// Event actions
	public iGUI.iGUIAction[] onDragStart = new iGUI.iGUIAction[0];
	public iGUI.iGUIAction[] onDragEnd = new iGUI.iGUIAction[0];
	public iGUI.iGUIAction[] onValueChange = new iGUI.iGUIAction[0];

	public bool changeValueOnDragEnd = false;

	public bool readOnly = false;

	Rect labelRect;
	Rect sliderRect;

	bool hasLabel = false;

	public bool value = false;
	/// <summary>
	/// Bool read from the slider position; draw compares it with value to detect a change.
	/// </summary>
	bool newValue = false;

	public float labelWidth = 0.4f;
	
	/// <summary>
	/// Thumb position, where 0 is off and 1 is on.
	/// </summary>
	float realValue = 0;
	float newRealValue = 0;

	/// <summary>
	/// Rounded position: 1 or 0 sets newValue, and any other result leaves newValue unchanged.
	/// </summary>
	int intValue;

	bool isPicked = false;
	
	public float labelDynamicFontSize;
	
	// Styles
	public GUIStyle onOffStyle = null;
	public GUIStyle thumbStyle = null;
	public GUIStyle labelStyle = null;
	
	#region API
	
	public override List<string> getEventNames(){
		base.getEventNames();
		eventNames.Add( "DragStart" );
		eventNames.Add( "DragEnd" );
		eventNames.Add( "ValueChange" );
		return eventNames;
	}

	public void setLabelWidth( float labelWidth ) {
		this.labelWidth = labelWidth;
		this.refreshRect();
	}
	
	public override void refreshStyle() {
		// A fixed-height style forces the element height, so the label font size is recomputed
		// from the new height.
		if ( onOffStyle != null && onOffStyle.fixedHeight > 0 ) {
			positionAndSize.height = onOffStyle.fixedHeight;
			setDynamicFontSize( labelDynamicFontSize );
		}
	}
	
	public override void refreshRect() {
		base.refreshRect();
		setDynamicFontSize( labelDynamicFontSize );
	}
	
	public override void onCreate() {
		base.onCreate ();
		
		onOffStyle = getCopyStyle( onOffStyle, "Switch", "HorizontalSlider" );
		thumbStyle = getCopyStyle( thumbStyle, "SwitchThumb", "HorizontalSliderThumb" );
		labelStyle = getCopyStyle( labelStyle, "label" );
		
		// When all four values are about 0.5, width and height become 1.0.
		if ( Mathf.Approximately( positionAndSize.x, 0.5f ) && Mathf.Approximately( positionAndSize.y, 0.5f ) && Mathf.Approximately( positionAndSize.width, 0.5f ) && Mathf.Approximately( positionAndSize.height, 0.5f ) ) {
			positionAndSize.width = 1.0f;
			positionAndSize.height = 1.0f;
		}
	}
	
	protected override void afterInit () {

		// Label
		if ( labelWidth > 0 ) {

			hasLabel = true;

			labelRect = rect;
			sliderRect = rect;
			
			labelRect.width = inputValueToRectValue( rect.width,  labelWidth );
			// Centers a label of height iGUIRoot.labelHeight on rect: with y 100, height 20 and
			// labelHeight 30, y becomes 100 - (30-20)*0.5 = 95.
			labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
			labelRect.height = iGUIRoot.labelHeight;
			
			sliderRect.width -= labelRect.width;
			
			// A fixed-width style replaces the width left over after the label.
			if ( onOffStyle.fixedWidth > 0 ) {
				sliderRect.width = onOffStyle.fixedWidth;
			}
			
			sliderRect.x = rect.x + labelRect.width;

		} else {

			hasLabel = false;

			sliderRect = rect;

			if ( onOffStyle.fixedWidth > 0 ) {
				sliderRect.width = onOffStyle.fixedWidth;
			}
		}

		// Value
		if ( value ) {
			realValue = 1;
		} else {
			realValue = 0;
		}
		
		// Event actions
		initActions( onDragStart );
		initActions( onDragEnd );
		initActions( onValueChange );
	}
	
	public override void updatePosition(Vector2 newPosition) {
		base.updatePosition(newPosition);
		// Shifts the label and slider rects by the animPositionDiff member after the base move.
		updatePositionDiff( animPositionDiff );
	}
	
	public override void updatePositionDiff(Vector2 animPositionDiff) {
		
		base.updatePositionDiff(animPositionDiff);

		// The label and slider rects are kept apart from rect, so each offset must be added here
		// too, or they would lag behind the element.
		labelRect.x += animPositionDiff.x;
		labelRect.y += animPositionDiff.y;
		
		sliderRect.x += animPositionDiff.x;
		sliderRect.y += animPositionDiff.y;
	}
	
	#endregion
	
	internal override void draw () {
		
		beforeDraw();
		
		// Pick up
		if ( !isPicked ) {
			
			// On touch, claims iGUIRoot._draggedElement; the check at the value update then
			// ignores this switch while another element holds the touch.
			if ( iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began && getAbsoluteSliderRect().Contains( iGUIRoot.mousePositionGUI2D ) ) {
				
				iGUIRoot._draggedElement = this;
				
				isPicked = true;
				// @obsolete
				executeEvent( "DragStart" );
				// @obsolete
				if ( dragStartCallback != null ) {
					dragStartCallback( this );
				}
				executeActions( onDragStart );
				
			} else if ( Input.GetMouseButtonDown( 0 ) ) {
				
				if ( getAbsoluteSliderRect().Contains( iGUIRoot.mousePositionGUI2D ) ) {
					
					isPicked = true;
					// @obsolete
					executeEvent( "DragStart" );
					// @obsolete
					if ( dragStartCallback != null ) {
						dragStartCallback( this );
					}
					
					executeActions( onDragStart );
				}
			}
		}
		
		// Editor replication
		if ( !Application.isPlaying ) {
			// In the editor the thumb shows value directly, with no easing.
			if ( value ) {
				realValue = 1;
			} else {
				realValue = 0;
			}
		}
		
		// Draw
		if ( hasLabel ) {			
			GUI.Label( labelRect, label, labelStyle );
		}
		
		// The slider is always drawn, but its result is dropped when readOnly is set or another
		// element owns the touch.
		newRealValue = GUI.HorizontalSlider( sliderRect, realValue, 0, 1, onOffStyle, thumbStyle );

		// Update value
		if ( readOnly || ( iGUIRoot.hasTouch && iGUIRoot._draggedElement != this ) ) {
			base.draw();
			return;
		}

		realValue = newRealValue;

		// The 0.1 bias favors the current state: with value true, 0.15 gives Ceil(0.05)=1 and
		// stays on, while 0.1 gives 0 and turns off. With value false, at least 0.9 is needed:
		// Floor(0.9+0.1)=1.
		if ( value ) {
			intValue = Mathf.CeilToInt( realValue - 0.1f );
		} else {
			intValue = Mathf.FloorToInt( realValue + 0.1f );
		}
		
		if ( intValue == 1 ) {
			newValue = true;
		} else if ( intValue == 0 ) {
			newValue = false;
		}
		
		if ( isPicked ) {
			// Released
			if ( ( iGUIRoot.hasTouch && ( iGUIRoot.touch.phase == TouchPhase.Ended || iGUIRoot.touch.phase == TouchPhase.Canceled ) ) || (iGUIRoot.isTouchPlayer && !iGUIRoot.hasTouch) ) {
		
				// Only the touch release clears the dragged element.
				iGUIRoot._draggedElement = null;
				isPicked = false;
				// @obsolete
				executeEvent( "DragEnd" );
				// @obsolete
				if ( dragEndCallback != null ) {
					dragEndCallback( this );
				}
				
				executeActions( onDragEnd );
				
				// In deferred mode, newValue is committed only here, on release.
				if ( changeValueOnDragEnd ) {
					
					if ( newValue != value ) {
						value = newValue;
						// @obsolete
						executeEvent( "ValueChange" );
						// @obsolete
						if ( valueChangeCallback != null ) {
							valueChangeCallback( this );
						}
						
						executeActions( onValueChange );
					}
				}
				
			} else if ( Input.GetMouseButtonUp( 0 ) ) {
			
				isPicked = false;
				// @obsolete
				executeEvent( "DragEnd" );
				// @obsolete
				if ( dragEndCallback != null ) {
					dragEndCallback( this );
				}
				
				executeActions( onDragEnd );
				
				if ( changeValueOnDragEnd ) {
					
					if ( newValue != value ) {
						value = newValue;
						// @obsolete
						executeEvent( "ValueChange" );
						// @obsolete
						if ( valueChangeCallback != null ) {
							valueChangeCallback( this );
						}
						
						executeActions( onValueChange );
					}
				}
			}
		}
		
		// In immediate mode, ValueChange fires mid-drag each time newValue flips.
		if ( !changeValueOnDragEnd ) {
		
			if ( newValue != value ) {
				value = newValue;
				// @obsolete
				executeEvent( "ValueChange" );
				// @obsolete
				if ( valueChangeCallback != null ) {
					valueChangeCallback( this );
				}
				
				executeActions( onValueChange );
			}
		}

		if ( !isPicked ) {
			if ( value ) {
				// Easing at 3 units per second takes about a third of a second to go from 0 to 1.
				realValue += root.deltaTime * 3.0f;
			} else {
				realValue -= root.deltaTime * 3.0f;
			}
		}
		
		base.draw();
	}
	
	/// <summary>
	/// Sets the value; events and callbacks are skipped when isSilent is true.
	/// </summary>
	public void setValue( bool value, bool isSilent = false ) {
		
		// An unchanged value fires nothing; a change snaps realValue and newRealValue so the next
		// draw shows the new state without easing.
		if ( this.value != value ) {

			if ( value ) {
				realValue = 1.0f;
			} else {
				realValue = 0;
			}
			
			newRealValue = realValue;

			this.value = value;

			if ( !isSilent ) {
				// @obsolete
				executeEvent( "ValueChange" );
				// @obsolete
				if ( valueChangeCallback != null ) {
					valueChangeCallback( this );
				}
				
				executeActions( onValueChange );
			}
		}
	}

	public void setDynamicFontSize( float labelFontSize ) {

		labelDynamicFontSize = labelFontSize;
		
		// With dynamic resizing, size = round(rect.height * factor): a height of 40 and factor 0.5
		// give 20. Otherwise, on touch devices where isUnityVersionOver4_0_1 is below 1, the size
		// is reset to 0.
		if ( root.dynamicFontResizing ) {
			labelStyle.fontSize = Mathf.RoundToInt( rect.height * labelFontSize );
		}
		else if ( iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1 ) {
			labelStyle.fontSize = 0;
		}
	}

	/// <summary>
	/// Hit-test area in absolute coordinates: starts from getAbsoluteRect, moves right past the
	/// label and takes the slider width, both scaled by root.dpiScale.
	/// </summary>
	Rect getAbsoluteSliderRect() {

		Rect absoluteSliderRect = getAbsoluteRect();

		absoluteSliderRect.x += labelRect.width * root.dpiScale;
		absoluteSliderRect.width = sliderRect.width * root.dpiScale;

		return absoluteSliderRect;
	}
}
