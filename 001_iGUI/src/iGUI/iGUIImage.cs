/*
 * An image element that draws a texture, any non-null overlay layers and its label, and turns
 * mouse or touch presses inside its rect into Click and DoubleClick notifications. MouseDown
 * claims GUIUtility.hotControl for this control's id. The matching MouseUp releases it and, if the
 * pointer is still inside the rect, fires the named event, then the C# callback, then the
 * configured action list, in that order. Double clicks are detected by elapsed time with a mouse,
 * or by the touch tap count on touch devices.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace iGUI {
	public class iGUIImage : iGUIElement {
		/// <summary>
		/// Hash passed to GetControlID so ids for these controls are keyed by this type's name.
		/// </summary>
		static int imageHash = "iGUIImage".GetHashCode();
		/// <summary>
		/// Squared pixel distance a touch may move between press and release and still count;
		/// sqrt(800) is about 28 pixels.
		/// </summary>
		public static float maxPositionDiffSqr = 800f;
		
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback clickCallback;

		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback doubleClickCallback;
		public bool consumeClicks = false;
		public bool ignoreClicks = false;
		public Texture image;
		public Texture hoverImage;
		public iGUIAction[] onClick = new iGUIAction[0];
		public iGUIAction[] onDoubleClick = new iGUIAction[0];
		public bool fireClickEventOnDoubleClick = true;
		public ScaleMode scaleMode = ScaleMode.StretchToFill;
		public Color hoverColor = Color.white;
		public float aspectRatio;
		public bool alpha = true;
		/// <summary>
		/// Starts at -10 so the first release always exceeds the 0.3 second window and counts as a
		/// single click.
		/// </summary>
		float lastClickTime = -10;
		float clickBetweenTime = 0.3f;
		[SerializeField]
		List<Texture> overlayLayer = new List<Texture>();
		int id;

		public List<Texture> Layers {
			get {
				return overlayLayer;
			}
			set {
				overlayLayer = value;
			}
		}
		/// <summary>
		/// Pads the list with nulls up to the index, so SetLayer(3, t) on an empty list yields
		/// [null, null, null, t]; null slots are skipped when drawing.
		/// </summary>
		public void SetLayer(int layer, Texture texture) {
			while(overlayLayer.Count <= layer) {
				overlayLayer.Add(null);
			}
			overlayLayer[layer] = texture;
		}

		/// <summary>
		/// The width to height ratio the image is drawn at; 0 takes the texture's own.
		/// </summary>
		public void setAspectRatio(float aspectRatio) {
			this.aspectRatio = aspectRatio;
		}

		public override void onCreate () {
			base.onCreate ();

			// A new element whose position and size are all 0.5 keeps its 0.5 position but gets
			// width and height 1.
			if(Mathf.Approximately(positionAndSize.x, 0.5f) 
			   && Mathf.Approximately(positionAndSize.y, 0.5f)
			   && Mathf.Approximately(positionAndSize.width, 0.5f)
			   && Mathf.Approximately(positionAndSize.height, 0.5f)) {
				positionAndSize.width = 1;
				positionAndSize.height = 1;
			}

			// In the editor, a new element without an image gets a placeholder texture and an
			// empty label.
			if(!Application.isPlaying 
			   && image == null) {
				image = iGUIRoot.getTexture("iGUILogoTransparent");
                label.text = string.Empty;
			}
		}
		
		public override List<string> getEventNames ()
		{
            // The base result is discarded; the inherited eventNames field is extended with both
            // click names and returned.
            base.getEventNames();
			eventNames.Add ("DoubleClick");
			eventNames.Add ("Click");
			return eventNames;
		}

	    private Vector2 clickStartPosition;

	    protected override void afterInit() {
			initActions(onClick);
			initActions(onDoubleClick);
		}

		internal override void draw() {
			beforeDraw();
			// Tints with the background colour but keeps the current GUI alpha, so fades applied
			// outside still take effect.
			Color color = backgroundColor;
			color.a = GUI.color.a;
			GUI.color = color;
			// Requested on every event so MouseDown and MouseUp see the same id.
			id = GUIUtility.GetControlID(imageHash, FocusType.Native);
			switch (e.GetTypeForControl(id))
			{
			case EventType.MouseDown:
				if(!ignoreClicks && rect.Contains(e.mousePosition)) {
					// Takes the press when no control holds it, or from one whose root depth is
					// equal or greater.
					if(GUIUtility.hotControl == 0 
					   || root.depth <= curGUIHotControlRootDepth) {
	                    GUIUtility.hotControl = id;
	                    curGUIHotControlRootDepth = root.depth;
                        clickStartPosition = iGUIRoot.mainEventMousePosition;
	                    if(consumeClicks) {
	                        e.Use();
	                    }
					}
				}
				break;
			case EventType.MouseUp:
				// Only the element that captured the press reacts, and it frees hotControl even if
				// released outside the rect.
				if (GUIUtility.hotControl == id) {
					GUIUtility.hotControl = 0;
					if(rect.Contains(e.mousePosition))  {
                        if(iGUIRoot.hasTouch) {
                            // A release too far from its press is treated as a drag and fires
                            // nothing.
                            if((clickStartPosition - iGUIRoot.mainEventMousePosition).SqrMagnitude() < maxPositionDiffSqr) {
                                if(iGUIRoot.touch.tapCount == 2) {
                                    if(fireClickEventOnDoubleClick) {
                                        executeEvent("Click");
                                        if(clickCallback != null) clickCallback(this);
                                        executeActions(onClick);
                                    }
                                    executeEvent("DoubleClick");
                                    if(doubleClickCallback != null) doubleClickCallback(this);
                                    executeActions(onDoubleClick);
                                } else if(isTapped) {
                                    executeEvent("Click");
                                    if(clickCallback != null) clickCallback(this);
                                    executeActions(onClick);
                                }
                            }
                        } else {
    						// Example: releases at 5.0s and 5.2s; the first fires Click and stores
    						// 5.0, the second is 0.2 apart, so it fires DoubleClick and resets to
    						// -10, making a third release a fresh single click.
    						if(iGUIRoot.realtimeSinceStartup - lastClickTime > clickBetweenTime) {
    							executeEvent("Click");
    							if(clickCallback != null) clickCallback(this);
    							executeActions(onClick);
    							lastClickTime = iGUIRoot.realtimeSinceStartup;
    						} else {
    							lastClickTime = -10;

								if(fireClickEventOnDoubleClick) {
									executeEvent("Click");
									if(clickCallback != null) clickCallback(this);
									executeActions(onClick);
								}

    							executeEvent("DoubleClick");
    							if(doubleClickCallback != null) doubleClickCallback(this);
    							executeActions(onDoubleClick);
    						}
                        }
					}
				}
				break;
			case EventType.Repaint:
				// Hover swapping happens only in play mode; without a hover texture, the normal
				// image is drawn with no hoverColor tint.
				if(Application.isPlaying) {
					if(isMouseOver) {
						if(hoverImage != null) {
							Color cache = GUI.color;
							GUI.color = hoverColor;
							GUI.DrawTexture(rect, hoverImage, scaleMode, alpha, aspectRatio);
							GUI.color = cache;
						} else if(image != null) {
							GUI.DrawTexture(rect, image, scaleMode, alpha, aspectRatio);
						}						
					} else if(image != null) {
						GUI.DrawTexture(rect, image, scaleMode, alpha, aspectRatio);
					}
				} else if(image != null) {
					GUI.DrawTexture(rect, image, scaleMode, alpha, aspectRatio);
				}

                // Overlays draw after the base image in list order, so later layers cover earlier
                // ones, and the label draws on top of all of them.
                foreach(Texture overlay in overlayLayer) {
					if(overlay == null) continue;
					GUI.DrawTexture(rect, overlay, scaleMode, alpha, aspectRatio);
				}
                GUI.Label(rect, label);
				break;
			}
			base.draw();
		}
    }
}
