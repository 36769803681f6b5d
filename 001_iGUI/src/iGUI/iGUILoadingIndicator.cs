using UnityEngine;

/// <summary>
/// Rotating indicator that is used to indicate the user that an operation is processing.
/// </summary>
namespace iGUI
{
	/// <summary>
	/// Element that is used in loading.
	/// </summary>
	public class iGUILoadingIndicator : iGUIElement
	{
		/// <summary>
		/// Indicator type. 
		/// Smooth is a smooth rotating indicator, Stepped is a stepped rotating indicator
		/// </summary>
		public iGUILoadingType type;
		
		/// <summary>
		/// Scalemode of indicator image. Works like image scalemode in iGUIImage.
		/// </summary>
		public ScaleMode scaleMode = ScaleMode.ScaleToFit;
		
		/// <summary>
		/// Whether the indicator image is drawn with alpha blending.
		/// </summary>
		public bool alpha = true;
		
		/// <summary>
		/// Gets or sets the indicator image if custom type is chosen.
		/// </summary>
		public Texture2D image;
		
		/// <summary>
		/// Aspect ratio of image if custom type is chosen. Negative values mirrors the image.
		/// </summary>
		public float aspectRatio;
		
		/// <summary>
		/// Number of steps in a complete turn. If 0, rotation is smooth.
		/// </summary>
		public int rotationSteps;
		
		/// <summary>
		/// Direction of rotation.
		/// </summary>
		public iGUIRotateDirection rotateDirection = iGUIRotateDirection.CounterClockWise;
		
		/// <summary>
		/// Speed of rotation. This is a multiplier that affects the rotation speed.
		/// </summary>
		public float rotationSpeed = 1f;
		
		/// <summary>
		/// The font size of label text when dynamic font resizing is turned on.
		/// </summary>
		public float dynamicFontSize;
		
		/// <summary>
		/// Style of label.
		/// </summary>
		public GUIStyle labelStyle;
		
		protected float indicatorRotation;
		protected bool isRotate;
		protected bool isStepped;
		protected float stepTimer;
		protected Rect imageRect;
		
		public override void onCreate ()
		{
			base.onCreate ();
			labelStyle = getCopyStyle (labelStyle, "label");
			label.text = "Loading ...";
			backgroundColor = Color.black;
			labelStyle.normal.textColor = Color.black;
		}
		
		public override void refreshStyle ()
		{
			// Built-in types overwrite rotationSteps and image on every style refresh; only Custom
			// keeps user-set values.
			if (type == iGUILoadingType.Smooth) {
				rotationSteps = 0;
				image = Resources.Load ("loadingSmooth", typeof(Texture2D)) as Texture2D;
			} else if (type == iGUILoadingType.Stepped) {
				rotationSteps = 18;
				image = Resources.Load ("loadingStepped", typeof(Texture2D)) as Texture2D;
			}
			
			if (type != iGUILoadingType.Custom) {
				// A negative aspect ratio mirrors the built-in image so it matches the
				// counter-clockwise spin.
				if (rotateDirection == iGUIRotateDirection.CounterClockWise) {
					aspectRatio = -1;
				} else {
					aspectRatio = 1;
				}
			}
			
			// Zero steps means smooth rotation driven by frame time.
			isStepped = rotationSteps > 0;
			
			generateLabelStyle ();
			setDynamicFontSize (dynamicFontSize);
		}
		
		public void setDynamicFontSize (float fontSize)
		{
			dynamicFontSize = fontSize;
			
			if (root.dynamicFontResizing) {
				labelStyle.fontSize = Mathf.RoundToInt (rect.height * fontSize);
			} else if (iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1) {
				labelStyle.fontSize = 0;
			}
		}
		
		public override void refreshRect ()
		{
			base.refreshRect ();
			setDynamicFontSize (dynamicFontSize);
		}
		
		/// <summary>
		/// Override this method to fine-tune style of label
		/// </summary>
		protected virtual void generateLabelStyle ()
		{
			labelStyle.alignment = TextAnchor.UpperCenter;
			labelStyle.clipping = TextClipping.Overflow;
			// Top padding pushes the label below the indicator image.
			float diff = iGUIElement.inputValueToRectValue (containerRect.height, positionAndSize.height, false);
			labelStyle.padding.top = Mathf.RoundToInt (diff);
		}
		
		/// <summary>
		/// Draws the element
		/// </summary>
		internal override void draw ()
		{
			beforeDraw ();
			
			// Rotation runs only in play mode and with a non-zero speed.
			isRotate = Application.isPlaying && !Mathf.Approximately (rotationSpeed, 0f);
			
			if (image != null) {
				// The angle advances only on Repaint so extra IMGUI events in a frame do not speed
				// up the spin.
				if (isRotate && e.type == EventType.Repaint) {
					if (isStepped) {
						// Stepped mode jumps one step per interval of 1 / (speed * steps) seconds.
						// Example: 18 steps at speed 1 turns 20 degrees every 1/18 second, one
						// turn per second.
						if (Time.realtimeSinceStartup > stepTimer) {
							if (rotateDirection == iGUIRotateDirection.CounterClockWise) {
								// Integer division: the step angle is truncated when 360 is not a
								// multiple of rotationSteps.
								indicatorRotation -= 360 / rotationSteps;
								stepTimer = Time.realtimeSinceStartup + (1f / (rotationSpeed * rotationSteps));
							} else {
								indicatorRotation += 360 / rotationSteps;
								stepTimer = Time.realtimeSinceStartup + (1f / (rotationSpeed * rotationSteps));
							}
						}
					} else {
						if (rotateDirection == iGUIRotateDirection.CounterClockWise) {
							// Smooth mode turns rotationSpeed full turns per second.
							indicatorRotation -= (rotationSpeed * 360f) * root.deltaTime;
						} else {
							indicatorRotation += (rotationSpeed * 360f) * root.deltaTime;
						}
					}
					// Keeps the angle within one turn so it does not grow without bound.
					indicatorRotation %= 360f;
					GUIUtility.RotateAroundPivot (indicatorRotation, scaledCenter);
				}
				
				if (image != null) {
					Color newColor = backgroundColor;
					// Tints with backgroundColor while keeping the current GUI alpha.
					newColor.a = GUI.color.a;
					GUI.color = newColor;
					GUI.DrawTexture (rect, image, scaleMode, alpha, aspectRatio);
					GUI.color = this.newColor;
				}
				
				if (isRotate) {
					// Undoes the rotation so the label and later elements are drawn upright.
					GUIUtility.RotateAroundPivot (-indicatorRotation, scaledCenter);
				}
			}
			
			// use label font size zero for touch devices
			if (iGUIRoot.isTouchDevice || root._isBuildTargetTouchDevice) {
				labelStyle.fontSize = 0;
			}
			
			GUI.Label (rect, label, labelStyle);
			
			base.draw ();
		}
	}
}
