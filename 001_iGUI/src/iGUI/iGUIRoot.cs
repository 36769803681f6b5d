using UnityEngine;
using System;
using System.Collections.Generic;

namespace iGUI
{
	/// <summary>
	/// The top of an element tree: a container over the whole screen. Each frame it reads the
	/// pointer from Input, and in OnGUI it draws its elements, which take their clicks from the
	/// GUI events. Roots draw by depth, lower depths on top.
	/// </summary>
	public class iGUIRoot : iGUIContainer
	{
		public static iGUIRoot instance;

		/// <summary>
		/// The element that holds the current drag, such as a scroll view or a slider.
		/// </summary>
		public static iGUIElement _draggedElement;
		/// <summary>
		/// Elements whose lateDraw runs after their container has drawn.
		/// </summary>
		public static List<iGUIElement> _itemsToDrawLater = new List<iGUIElement>();
		public static iGUIElement mouseOverElement;
		/// <summary>
		/// Set by elements that need the GUI layout pass in this OnGUI.
		/// </summary>
		public static bool useLayout;

		public static Touch touch;
		public static bool hasTouch;
		public static Vector2 mousePositionGUI;
		public static Vector2 mousePositionGUI2D;
		public static Vector2 lastMousePositionGUI2D;
		public static Vector2 mainEventMousePosition;

		/// <summary>
		/// Height in pixels of the labels beside form elements.
		/// </summary>
		public static float labelHeight = 20f;
		public static int isUnityVersionOver4_0_1 = 1;

		static int windowIdPool = 1000;
		static int inputFrame = -1;
		static iGUIiOSHelper m_iOSHelper;

		public int depth;
		public float dpiScale = 1f;
		public GUISkin guiSkin;
		/// <summary>
		/// Drawn with when scroll bars are hidden.
		/// </summary>
		public GUISkin emptySkin;
		public bool dynamicFontResizing;
		public ScreenOrientation[] allowedScreenOrientations = new ScreenOrientation[0];

		[NonSerialized, HideInInspector]
		public Vector2 dpiCenter;
		/// <summary>
		/// Seconds since this root's last frame, in real time.
		/// </summary>
		[NonSerialized, HideInInspector]
		public float deltaTime;
		[NonSerialized, HideInInspector]
		public string tooltip = string.Empty;
		[NonSerialized, HideInInspector]
		public bool showTooltip;
		/// <summary>
		/// Called with the root each time it is enabled.
		/// </summary>
		public iGUIEventCallback enableCallback;
		/// <summary>
		/// Asked whether tooltips may show now; null lets them.
		/// </summary>
		public System.Func<bool> IsTooltipShouldBeShown;
		/// <summary>
		/// The code component whose fields and handlers are named after the elements'
		/// variableName.
		/// </summary>
		[NonSerialized, HideInInspector]
		public Type codeTypeRuntime;
		[NonSerialized, HideInInspector]
		public Component codeComponentRuntime;
		[NonSerialized, HideInInspector]
		public bool _isBuildTargetTouchDevice;
		[NonSerialized, HideInInspector]
		public List<Texture2D> _generatedTextures = new List<Texture2D>();
		[NonSerialized, HideInInspector]
		public List<iGUIElement> _generatedTextureParents = new List<iGUIElement>();

		GUIContent tooltipContent = new GUIContent();
		Rect tooltipRect;
		float lastRealtime = -1f;
		/// <summary>
		/// The control id this root holds a press with, until its release; 0 for none.
		/// </summary>
		int pressId;
		int lastScreenWidth;
		int lastScreenHeight;

		public static float realtimeSinceStartup {
			get { return Time.realtimeSinceStartup; }
		}

		public static float dpi {
			get { return Screen.dpi; }
		}

		public static float screenWidth {
			get { return Screen.width; }
		}

		public static float screenHeight {
			get { return Screen.height; }
		}

		public static bool isTouchDevice {
			get { return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android; }
		}

		public static bool isTouchPlayer {
			get { return isTouchDevice && !Application.isEditor; }
		}

		/// <summary>
		/// The skin elements take their styles from: the drawing root's, or the GUI's own.
		/// </summary>
		public static GUISkin skin {
			get {
				if (instance != null && instance.guiSkin != null) {
					return instance.guiSkin;
				}
				return GUI.skin;
			}
		}

		static iGUIiOSHelper iOSHelper {
			get {
				if (m_iOSHelper == null && instance != null) {
					m_iOSHelper = instance.gameObject.AddComponent<iGUIiOSHelper>();
				}
				return m_iOSHelper;
			}
		}

		public static bool isiPhoneKeyboardActive {
			get { return iOSHelper != null && iOSHelper.isActive; }
			set {
				if (iOSHelper != null) {
					iOSHelper.isActive = value;
				}
			}
		}

		public static bool isiPhoneKeyboardDone {
			get { return iOSHelper != null && iOSHelper.isDone; }
		}

		public static string iPhoneKeyboardText {
			get { return iOSHelper != null ? iOSHelper.text : string.Empty; }
			set {
				if (iOSHelper != null) {
					iOSHelper.text = value;
				}
			}
		}

		public static void openiPhoneKeyboard(string text, bool autocorrection, bool multiline, bool secure) {
			iOSHelper.openKeyboard(text, autocorrection, multiline, secure);
		}

		public static void openiPhoneKeyboard(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure) {
			iOSHelper.openKeyboard(text, type, autocorrection, multiline, secure);
		}

		public static void openiPhoneNumericKeyboard(string text) {
			iOSHelper.openNumberKeyboard(text);
		}

		static TextEditor focusedTextEditor {
			get { return (TextEditor)GUIUtility.GetStateObject(typeof(TextEditor), GUIUtility.keyboardControl); }
		}

		/// <summary>
		/// Moves the cursor of the focused text field one place right.
		/// </summary>
		public static void moveCursorRight() {
			TextEditor editor = focusedTextEditor;
			if (editor != null) {
				editor.MoveRight();
			}
		}

		public static string getHighlightedText() {
			TextEditor editor = focusedTextEditor;
			return editor != null ? editor.SelectedText : string.Empty;
		}

		public static Texture2D getTexture(string name) {
			return Resources.Load(name, typeof(Texture2D)) as Texture2D;
		}

		public static Texture2D getTexturePsd(string name) {
			return Resources.Load(name, typeof(Texture2D)) as Texture2D;
		}

		/// <summary>
		/// Sizes the style's background inside rect for the scale mode, centred, through the
		/// style's overflow: an image of size 100 x 50 in a 200 x 200 rect with ScaleAndFit fills
		/// 200 x 100.
		/// </summary>
		public static void applyImageScaleMode(GUIStyle style, Vector2 size, Rect rect, iGUIImageScaleMode scaleMode) {
			float width = rect.width;
			float height = rect.height;
			if (scaleMode != iGUIImageScaleMode.StretchToFill && size.x > 0 && size.y > 0) {
				float factor = 1f;
				if (scaleMode == iGUIImageScaleMode.ScaleAndFit) {
					factor = Mathf.Min(rect.width / size.x, rect.height / size.y);
				} else if (scaleMode == iGUIImageScaleMode.ScaleAndCrop) {
					factor = Mathf.Max(rect.width / size.x, rect.height / size.y);
				}
				width = size.x * factor;
				height = size.y * factor;
			}
			int dx = Mathf.RoundToInt((rect.width - width) * 0.5f);
			int dy = Mathf.RoundToInt((rect.height - height) * 0.5f);
			style.overflow = new RectOffset(-dx, -dx, -dy, -dy);
		}

		/// <summary>
		/// Moves current towards target, by speed times the frame time of the way.
		/// </summary>
		public static Vector2 Vector2Update(Vector2 current, Vector2 target, float speed) {
			return current + (target - current) * Mathf.Clamp01(speed * Time.deltaTime);
		}

		public int getWindowId() {
			return windowIdPool++;
		}

		/// <summary>
		/// Places the tip centred on the pointer with its bottom edge at y.
		/// </summary>
		public void prepareTooltipFixedBottom(GUIContent content, float y) {
			tooltipContent = content;
			Vector2 size = skin.box.CalcSize(content);
			tooltipRect = new Rect(mousePositionGUI2D.x - size.x * 0.5f, y - size.y, size.x, size.y);
		}

		/// <summary>
		/// Places the tip centred on the pointer with its left edge at x.
		/// </summary>
		public void prepareTooltipFixedLeft(GUIContent content, float x) {
			tooltipContent = content;
			Vector2 size = skin.box.CalcSize(content);
			tooltipRect = new Rect(x, mousePositionGUI2D.y - size.y * 0.5f, size.x, size.y);
		}

		public void drawTooltip() {
			GUI.Box(tooltipRect, tooltipContent, skin.box);
		}

		void Awake() {
			if (instance == null) {
				instance = this;
			}
			if (!GestureManager.isReady) {
				GestureManager.init();
				GestureManager.isReady = true;
			}
			if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f)) {
				positionAndSize.width = 1f;
				positionAndSize.height = 1f;
			}
			if (guiSkin == null) {
				guiSkin = GUI.skin;
			}
			// A prefab's elements exist by Awake, so its view can use their rects at once.
			refreshRect();
		}

		/// <summary>
		/// Lays out again the elements added after Awake.
		/// </summary>
		void Start() {
			refreshRect();
		}

		void OnEnable() {
			if (enableCallback != null) {
				enableCallback(this);
			}
		}

		void OnDestroy() {
			foreach (Texture2D texture in _generatedTextures) {
				if (texture != null) {
					Destroy(texture);
				}
			}
			if (instance == this) {
				instance = null;
			}
		}

		/// <summary>
		/// Lays the whole tree out over the screen, descaled by dpiScale about its centre.
		/// </summary>
		public override void refreshRect() {
			root = this;
			container = null;
			isRectStatic = true;
			lastScreenWidth = Screen.width;
			lastScreenHeight = Screen.height;
			dpiCenter = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
			containerRect = iGUIUtil.scaleRect(new Rect(0, 0, Screen.width, Screen.height), dpiCenter, 1f / dpiScale);
			base.refreshRect();
		}

		/// <summary>
		/// Reads the pointer once a frame for all roots: GUI coordinates have their origin top
		/// left, Input's bottom left.
		/// </summary>
		void Update() {
			float now = Time.realtimeSinceStartup;
			deltaTime = lastRealtime < 0 ? 0 : now - lastRealtime;
			lastRealtime = now;
			if (instance == null) {
				instance = this;
			}
			if (Screen.width != lastScreenWidth || Screen.height != lastScreenHeight) {
				refreshRect();
			}
			if (inputFrame != Time.frameCount) {
				inputFrame = Time.frameCount;
				lastMousePositionGUI2D = mousePositionGUI2D;
				mousePositionGUI2D = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				mousePositionGUI = mousePositionGUI2D;
				hasTouch = Input.touchCount > 0;
				if (hasTouch) {
					touch = Input.GetTouch(0);
					GestureManager.pushTouch(touch);
				}
			}
		}

		void OnGUI() {
			instance = this;
			e = Event.current;
			mainEventMousePosition = mousePositionGUI2D;
			useLayout = false;
			GUI.depth = depth;
			if (guiSkin != null) {
				GUI.skin = guiSkin;
			}
			Matrix4x4 matrix = GUI.matrix;
			if (!Mathf.Approximately(dpiScale, 1f)) {
				GUIUtility.ScaleAroundPivot(new Vector2(dpiScale, dpiScale), dpiCenter);
			}
			draw();
			GUI.matrix = matrix;
		}

		internal override void draw() {
			// Taken first, so the root's id is the same in every pass.
			int id = GUIUtility.GetControlID(FocusType.Passive);
			beforeDraw();
			base.draw();
			foreach (iGUIElement item in _itemsToDrawLater) {
				if (item != null) {
					item.lateDraw();
				}
			}
			_itemsToDrawLater.Clear();
			// A press that none of the elements took but that lies on one of them (a label, a
			// passive button) stays with this root, as on the panel a popup's elements lie on: the
			// root holds it to its release, and the roots behind, such as a popup's scrim, see
			// neither.
			if (e.type == EventType.MouseDown && GUIUtility.hotControl == 0 && liesOnElement(this, e.mousePosition)) {
				GUIUtility.hotControl = pressId = id;
				curGUIHotControlRootDepth = depth;
				e.Use();
			} else if (e.type == EventType.MouseUp && pressId != 0) {
				if (GUIUtility.hotControl == pressId) {
					GUIUtility.hotControl = 0;
				}
				pressId = 0;
				e.Use();
			}
		}

		/// <summary>
		/// Whether the point lies on one of the drawn elements under this one, containers aside.
		/// </summary>
		static bool liesOnElement(iGUIElement element, Vector2 point) {
			foreach (iGUIElement item in element.items) {
				if (item == null || !item.enabled || !item.gameObject.activeSelf) {
					continue;
				}
				if ((!(item is iGUIContainer) && item.getAbsoluteRect().Contains(point)) || liesOnElement(item, point)) {
					return true;
				}
			}
			return false;
		}
	}
}
