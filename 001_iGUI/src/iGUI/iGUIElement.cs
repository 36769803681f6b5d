using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace iGUI
{
	/// <summary>
	/// Typed to iGUITextureAnimation, so iGUIEventCallback handlers cannot be assigned here.
	/// </summary>
	public delegate void iGUIAnimationEventCallback(iGUITextureAnimation caller);
	public delegate void iGUIEventCallback(iGUIElement caller);

	/// <summary>
	/// Base of every iGUI element: a component on a GameObject whose parent GameObject holds its
	/// container element. The root lays its child elements out through init, each element gets
	/// its rect from positionAndSize inside the area its container offers, and the root's OnGUI
	/// draws the tree through draw.
	/// </summary>
	public class iGUIElement : MonoBehaviour
	{
		/// <summary>
		/// The GUI event of the OnGUI pass being drawn.
		/// </summary>
		public static Event e;

		/// <summary>
		/// Depth of the root whose element holds GUIUtility.hotControl.
		/// </summary>
		protected static int curGUIHotControlRootDepth;

		/// <summary>
		/// Values between -2 and 2 (exclusive) are fractions of the container, others are pixels.
		/// For x and y a fraction places the element: 0 left or top, 0.5 centred, 1 right or
		/// bottom.
		/// </summary>
		public Rect positionAndSize = new Rect(0.5f, 0.5f, 0.5f, 0.5f);
		public GUIContent label = new GUIContent();
		public string variableName = string.Empty;
		/// <summary>
		/// Items are laid out and drawn by ascending order, then by their place among the
		/// GameObject's children.
		/// </summary>
		public int order;
		/// <summary>
		/// The order under its other name: an element of a higher layer draws over its lower
		/// siblings.
		/// </summary>
		public int layer {
			get { return order; }
			set { order = value; }
		}
		public bool passive;
		public float opacity = 1f;
		public Color backgroundColor = Color.white;
		public Color labelColor = Color.white;
		public float rotation;
		public Vector2 scale = Vector2.one;
		/// <summary>
		/// Makes every value of positionAndSize a fraction of the container.
		/// </summary>
		public bool alwaysRelative;

		public iGUIAction[] onMouseOver = new iGUIAction[0];
		public iGUIAction[] onMouseOut = new iGUIAction[0];
		public iGUIAction[] onEnable = new iGUIAction[0];
		public iGUIAction[] onDisable = new iGUIAction[0];

		[NonSerialized, HideInInspector]
		public iGUIEventCallback mouseOverCallback;
		[NonSerialized, HideInInspector]
		public iGUIEventCallback mouseOutCallback;

		/// <summary>
		/// Any value the game keeps with the element.
		/// </summary>
		[NonSerialized, HideInInspector]
		public object userData;

		[NonSerialized, HideInInspector]
		public bool isEnableAnimRunning;
		[NonSerialized, HideInInspector]
		public bool isDisableAnimRunning;

		[NonSerialized, HideInInspector]
		private iGUIRoot _root;

		/// <summary>
		/// The root the element is drawn under: set when its container places it, or, for an
		/// element hung under another that its container has not placed yet (a list item just
		/// pushed), the root of the element above it.
		/// </summary>
		public iGUIRoot root {
			get {
				if (_root == null && transform.parent != null) {
					iGUIElement above = transform.parent.GetComponent<iGUIElement>();
					if (above != null) {
						_root = above.root;
					}
				}
				return _root;
			}
			set { _root = value; }
		}
		[NonSerialized, HideInInspector]
		public iGUIElement container;
		[NonSerialized, HideInInspector]
		public Rect rect;
		[NonSerialized, HideInInspector]
		public Rect containerRect;
		[NonSerialized, HideInInspector]
		public Rect baseRect;
		[NonSerialized, HideInInspector]
		public Rect scaledRect;
		[NonSerialized, HideInInspector]
		public Vector2 scaledCenter;
		[NonSerialized, HideInInspector]
		public Vector2 animPositionDiff;
		/// <summary>
		/// True when rect is in the root's coordinates; false when it is relative to a container
		/// that moves its children (window, scroll view, list box).
		/// </summary>
		[NonSerialized, HideInInspector]
		public bool isRectStatic;
		/// <summary>
		/// Set by an element that draws again after its container, through lateDraw.
		/// </summary>
		[NonSerialized, HideInInspector]
		public bool isLateDraw;
		[NonSerialized, HideInInspector]
		public bool isTapped;

		protected Vector2 m_center;
		protected iGUIElement[] m_items = new iGUIElement[0];
		protected int m_itemCount;
		protected List<string> eventNames = new List<string>();

		protected bool m_isMouseOver;
		protected bool lastIsMouseOver;
		protected bool isParentAllowsMouseOver = true;
		protected bool isScaled;
		protected bool isRotated;
		protected float lastTouchDownTime;
		protected Vector2 lastTouchDownPosition;

		protected Color originalColor;
		protected Color newColor;
		protected bool originalGUIEnabled;
		protected Matrix4x4 originalMatrix;
		protected Color lateColor;
		protected Color lateBackgroundColor;
		protected Color lateLabelColor;
		protected Matrix4x4 lateMatrix;

		/// <summary>
		/// Set by updatePosition, so that the updatePositionDiff that follows it moves only what
		/// lies beside and below this element's own rect.
		/// </summary>
		bool positionUpdated;

		public bool isMouseOver {
			get { return m_isMouseOver; }
		}

		public Vector2 center {
			get { return m_center; }
		}

		/// <summary>
		/// The child elements as last fetched, in order.
		/// </summary>
		public iGUIElement[] items {
			get { return m_items; }
		}

		public int itemCount {
			get { return m_itemCount; }
		}

		/// <summary>
		/// Every child element of this GameObject, disabled ones included, in order.
		/// </summary>
		public iGUIElement[] allItems {
			get {
				List<iGUIElement> list = new List<iGUIElement>();
				for (int i = 0; i < transform.childCount; i++) {
					iGUIElement item = transform.GetChild(i).GetComponent<iGUIElement>();
					if (item != null) {
						list.Add(item);
					}
				}
				// A stable sort, so equal orders keep the children's order.
				iGUIElement[] sorted = new iGUIElement[list.Count];
				int n = 0;
				foreach (iGUIElement item in list) {
					int k = n++;
					while (k > 0 && sorted[k - 1].order > item.order) {
						sorted[k] = sorted[k - 1];
						k--;
					}
					sorted[k] = item;
				}
				return sorted;
			}
		}

		/// <summary>
		/// Called once on an element made by code, before it is put into its container.
		/// </summary>
		public virtual void onCreate() {
		}

		/// <summary>
		/// Puts the element into its container: containerRect is the area the container offers.
		/// </summary>
		internal void init(iGUIElement container, Rect containerRect) {
			this.container = container;
			this.containerRect = containerRect;
			root = container.root;
			beforeInit();
			refreshStyle();
			refreshRect();
			afterInit();
		}

		protected virtual void beforeInit() {
		}

		protected virtual void afterInit() {
		}

		public virtual void refreshStyle() {
		}

		public virtual void refreshRect() {
			rect = generateRect(containerRect, positionAndSize, alwaysRelative);
			m_center = getRectCenter(rect);
			if (root == null) {
				scaledRect = rect;
				scaledCenter = m_center;
				return;
			}
			scaledRect = iGUIUtil.scaleRect(rect, root.dpiCenter, root.dpiScale);
			scaledCenter = iGUIUtil.scalePoint(m_center, root.dpiCenter, root.dpiScale);
			if (!isRectStatic && container != null) {
				// Rotation and scale pivot on the centre as the GUI matrix sees it, which for a
				// moved container lies at the container's offset.
				Rect zeroRect = root.containerRect;
				Vector2 diff = iGUIUtil.scalePoint(getXYDiff(false), root.dpiCenter, root.dpiScale);
				zeroRect.x = -diff.x * (1f / root.dpiScale);
				zeroRect.y = -diff.y * (1f / root.dpiScale);
				scaledCenter = iGUIUtil.scalePoint(m_center, getRectCenter(zeroRect), root.dpiScale);
			}
		}

		public Rect generateRect(Rect positionAndSize) {
			return generateRect(containerRect, positionAndSize, alwaysRelative);
		}

		/// <summary>
		/// For example a container of (0, 0, 800, 600) and (0.5, 1, 0.25, 60) give (300, 540, 200,
		/// 60).
		/// </summary>
		public Rect generateRect(Rect containerRect, Rect positionAndSize, bool alwaysRelative) {
			Rect r = new Rect();
			r.width = inputValueToRectValue(containerRect.width, positionAndSize.width, alwaysRelative);
			r.height = inputValueToRectValue(containerRect.height, positionAndSize.height, alwaysRelative);
			r.x = containerRect.x + positionValue(containerRect.width - r.width, positionAndSize.x, alwaysRelative);
			r.y = containerRect.y + positionValue(containerRect.height - r.height, positionAndSize.y, alwaysRelative);
			return r;
		}

		static float positionValue(float freeSpace, float inputValue, bool alwaysRelative) {
			if (alwaysRelative || (inputValue > -2 && inputValue < 2)) {
				return Mathf.Ceil(freeSpace * inputValue);
			}
			return Mathf.Ceil(inputValue);
		}

		/// <summary>
		/// Values between -2 and 2 (exclusive) are fractions of the parent size; anything else is
		/// taken as pixels. Example: parent 800, size 0.3 gives 240; size 64 gives 64.
		/// </summary>
		public static float inputValueToRectValue(float parentValue, float inputValue, bool alwaysRelative = false) {
			if (alwaysRelative || (inputValue > -2 && inputValue < 2)) {
				return Mathf.Ceil(parentValue * inputValue);
			}
			return Mathf.Ceil(inputValue);
		}

		public static Vector2 getRectCenter(Rect rect) {
			return new Vector2(rect.x + rect.width * 0.5f, rect.y + rect.height * 0.5f);
		}

		/// <summary>
		/// The offset from rect to root coordinates: with self true for this element's own rect,
		/// with self false for the rects of its children. A plain element adds nothing of its own,
		/// so it takes its container's offset even when static (a list box lays items out with
		/// direction None in its scrolled area, keeping its own isRectStatic on them).
		/// </summary>
		public virtual Vector2 getXYDiff(bool self) {
			if (container == null) {
				return Vector2.zero;
			}
			return container.getXYDiff(false);
		}

		/// <summary>
		/// The rect on screen, in GUI coordinates, after the root's scale.
		/// </summary>
		public Rect getAbsoluteRect() {
			Rect r = getAbsoluteRectNonScaled();
			if (root == null) {
				return r;
			}
			return iGUIUtil.scaleRect(r, root.dpiCenter, root.dpiScale);
		}

		public Rect getAbsoluteRectNonScaled() {
			Rect r = rect;
			Vector2 diff = getXYDiff(true);
			r.x += diff.x;
			r.y += diff.y;
			return r;
		}

		public virtual Rect GetContentBounds() {
			return rect;
		}

		public virtual int positionToChildOrder(Vector2 position) {
			return -1;
		}

		/// <summary>
		/// True when enabling or disabling a child must lay the others out again.
		/// </summary>
		protected virtual bool needsRefresh() {
			return false;
		}

		/// <summary>
		/// Takes the child elements in order; with ignoreDisabledElements the disabled ones are
		/// left out.
		/// </summary>
		protected void fetchItems(bool ignoreDisabledElements) {
			List<iGUIElement> list = new List<iGUIElement>();
			foreach (iGUIElement item in allItems) {
				if (!ignoreDisabledElements || (item.enabled && item.gameObject.activeSelf)) {
					list.Add(item);
				}
			}
			m_items = list.ToArray();
			m_itemCount = m_items.Length;
		}

		/// <summary>
		/// Lays the items out over this element's rect.
		/// </summary>
		protected internal virtual void initItems() {
			if (Application.isPlaying) {
				injectVariables();
			}
			for (int i = 0; i < itemCount; i++) {
				if (items[i] != null) {
					items[i].baseRect = rect;
					items[i].isRectStatic = isRectStatic;
					items[i].init(this, rect);
				}
			}
		}

		/// <summary>
		/// Writes each named item into the field of that name of the root's code component.
		/// </summary>
		protected void injectVariables() {
			if (root == null || root.codeComponentRuntime == null) {
				return;
			}
			foreach (iGUIElement item in items) {
				if (item == null || string.IsNullOrEmpty(item.variableName)) {
					continue;
				}
				FieldInfo field = root.codeTypeRuntime.GetField(item.variableName);
				if (field != null && field.FieldType.IsAssignableFrom(item.GetType())) {
					field.SetValue(root.codeComponentRuntime, item);
				}
			}
		}

		/// <summary>
		/// Draws the enabled items of active GameObjects in order.
		/// </summary>
		protected void drawItems() {
			foreach (iGUIElement item in m_items) {
				if (item != null && item.enabled && item.gameObject.activeSelf) {
					item.draw();
				}
			}
		}

		/// <summary>
		/// Applies the element's colours, opacity, passive state, scale and rotation to the GUI
		/// and finds the mouse over and taps; draw puts the GUI back.
		/// </summary>
		protected virtual void beforeDraw() {
			originalColor = GUI.color;
			originalMatrix = GUI.matrix;
			GUI.backgroundColor = backgroundColor;
			GUI.contentColor = labelColor;
			newColor = originalColor;
			newColor.a *= opacity;
			GUI.color = newColor;
			originalGUIEnabled = GUI.enabled;
			GUI.enabled = originalGUIEnabled && !passive;
			isScaled = scale != Vector2.one;
			if (isScaled) {
				GUIUtility.ScaleAroundPivot(scale, scaledCenter);
			}
			isRotated = false;
			if (!Mathf.Approximately(rotation, 0f)) {
				rotation %= 360f;
				GUIUtility.RotateAroundPivot(rotation, scaledCenter);
				isRotated = true;
			}
			if (isLateDraw) {
				lateBackgroundColor = backgroundColor;
				lateLabelColor = labelColor;
				lateColor = newColor;
				lateMatrix = GUI.matrix;
			}
			if (!iGUIRoot.isTouchDevice || Application.isEditor) {
				m_isMouseOver = false;
				if (isParentAllowsMouseOver && getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI)) {
					m_isMouseOver = true;
					iGUIRoot.mouseOverElement = this;
				}
				if (!passive) {
					if (!lastIsMouseOver && m_isMouseOver) {
						executeEvent("MouseOver");
						if (mouseOverCallback != null) {
							mouseOverCallback(this);
						}
						executeActions(onMouseOver);
					} else if (lastIsMouseOver && !m_isMouseOver) {
						executeEvent("MouseOut");
						if (mouseOutCallback != null) {
							mouseOutCallback(this);
						}
						executeActions(onMouseOut);
					}
				}
				lastIsMouseOver = m_isMouseOver;
			} else {
				// A tap is a press under 0.5 s that moves less than 0.15 x dpi (clamped to
				// 150..300); it counts for the events up to the next repaint.
				if (Event.current.type == EventType.Repaint) {
					isTapped = false;
				}
				if (Event.current.type == EventType.MouseDown) {
					lastTouchDownTime = iGUIRoot.realtimeSinceStartup;
					lastTouchDownPosition = Event.current.mousePosition;
				} else if (Event.current.type == EventType.MouseUp) {
					isTapped = false;
					if (iGUIRoot.realtimeSinceStartup - lastTouchDownTime < 0.5f) {
						Vector2 move = Event.current.mousePosition - lastTouchDownPosition;
						if (Mathf.Abs(move.x) + Mathf.Abs(move.y) < 0.15f * Mathf.Clamp(iGUIRoot.dpi, 150f, 300f)) {
							isTapped = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Ends the element's drawing: queues a late draw and puts back what beforeDraw changed.
		/// </summary>
		internal virtual void draw() {
			if (isLateDraw) {
				iGUIRoot._itemsToDrawLater.Add(this);
			}
			if (isScaled || isRotated) {
				GUI.matrix = originalMatrix;
			}
			GUI.color = originalColor;
			GUI.backgroundColor = Color.white;
			GUI.contentColor = Color.white;
			GUI.enabled = originalGUIEnabled;
			positionUpdated = false;
		}

		/// <summary>
		/// Draws what must lie above the elements drawn after this one.
		/// </summary>
		protected internal virtual void lateDraw() {
		}

		public void dontAllowMouseOver() {
			isParentAllowsMouseOver = false;
		}

		public void allowMouseOver() {
			isParentAllowsMouseOver = true;
		}

		public virtual List<string> getEventNames() {
			eventNames.Clear();
			eventNames.Add("MouseOver");
			eventNames.Add("MouseOut");
			eventNames.Add("Enable");
			eventNames.Add("Disable");
			return eventNames;
		}

		/// <summary>
		/// Calls the handler of the root's code component named variableName_eventName, if
		/// there is one.
		/// </summary>
		protected void executeEvent(string eventName) {
			if (root == null || root.codeComponentRuntime == null || string.IsNullOrEmpty(variableName)) {
				return;
			}
			MethodInfo handler = root.codeTypeRuntime.GetMethod(variableName + "_" + eventName,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(iGUIElement) }, null);
			if (handler != null) {
				handler.Invoke(root.codeComponentRuntime, new object[] { this });
			}
		}

		public void executeActions(iGUIAction[] actions) {
			foreach (iGUIAction action in actions) {
				if (action != null) {
					action.startActRoutine(this);
				}
			}
		}

		public void initActions(iGUIAction[] actions) {
			foreach (iGUIAction action in actions) {
				if (action != null) {
					action.init(this);
				}
			}
		}

		/// <summary>
		/// Adds an action component of type T to the element's iGUIAction[] field named
		/// eventName, such as "onMouseOut" or "onEnable".
		/// </summary>
		public T addAction<T>(string eventName) where T : iGUIAction {
			T action = gameObject.AddComponent<T>();
			FieldInfo field = GetType().GetField(eventName);
			iGUIAction[] actions = (iGUIAction[])field.GetValue(this);
			iGUIAction[] added = new iGUIAction[actions.Length + 1];
			actions.CopyTo(added, 0);
			added[actions.Length] = action;
			field.SetValue(this, added);
			action.init(this);
			return action;
		}

		/// <summary>
		/// Shows or hides the element and runs its Enable or Disable actions. With Disable
		/// actions the element stays drawn until an iGUIDisableCompletedAction ends them.
		/// </summary>
		public void setEnabled(bool enabled) {
			if (enabled) {
				isEnableAnimRunning = onEnable.Length > 0;
				this.enabled = true;
				executeEvent("Enable");
				executeActions(onEnable);
			} else if (onDisable.Length > 0) {
				isDisableAnimRunning = true;
				executeEvent("Disable");
				executeActions(onDisable);
			} else {
				this.enabled = false;
				executeEvent("Disable");
			}
			if (container != null && container.needsRefresh()) {
				container.refreshRect();
			}
		}

		/// <summary>
		/// Moves the element's GameObject under the container's and lays the container out again.
		/// </summary>
		public void forceReparentToContainer(iGUIContainer container, bool refresh = true) {
			transform.parent = container.transform;
			if (refresh) {
				container.refreshRect();
			}
		}

		public void setLayer(int layer) {
			this.layer = layer;
		}

		public void setVariableName(string variableName) {
			this.variableName = variableName;
		}

		public void setOpacity(float opacity) {
			this.opacity = opacity;
		}

		/// <summary>
		/// Sets both the background and the label colour.
		/// </summary>
		public void setColor(Color color) {
			backgroundColor = color;
			labelColor = color;
		}

		public void setBackgroundColor(Color color) {
			backgroundColor = color;
		}

		public void setLabelColor(Color color) {
			labelColor = color;
		}

		public void setRotation(float rotation) {
			this.rotation = rotation;
		}

		public void setScale(Vector2 scale) {
			this.scale = scale;
			isScaled = scale != Vector2.one;
		}

		public void setScale(float scale) {
			setScale(new Vector2(scale, scale));
		}

		public void setPositionAndSize(Rect positionAndSize) {
			this.positionAndSize = positionAndSize;
			refreshRect();
		}

		public void setPosition(Vector2 position) {
			positionAndSize.x = position.x;
			positionAndSize.y = position.y;
			refreshRect();
		}

		public void setX(float x) {
			positionAndSize.x = x;
			refreshRect();
		}

		public void setY(float y) {
			positionAndSize.y = y;
			refreshRect();
		}

		public void setWidth(float width) {
			positionAndSize.width = width;
			refreshRect();
		}

		public void setHeight(float height) {
			positionAndSize.height = height;
			refreshRect();
		}

		/// <summary>
		/// Places the rect itself, as a position and size animation does each frame.
		/// </summary>
		public void updateRect(Rect rect) {
			updatePosition(new Vector2(rect.x, rect.y));
			this.rect.width = rect.width;
			this.rect.height = rect.height;
			m_center = getRectCenter(this.rect);
		}

		/// <summary>
		/// Moves the rect to newPosition and keeps the move in animPositionDiff for the rects that
		/// must follow it.
		/// </summary>
		public virtual void updatePosition(Vector2 newPosition) {
			animPositionDiff = newPosition - new Vector2(rect.x, rect.y);
			rect.x = newPosition.x;
			rect.y = newPosition.y;
			m_center = getRectCenter(rect);
			positionUpdated = true;
		}

		public virtual void updatePositionDiff(Vector2 animPositionDiff) {
			if (positionUpdated) {
				positionUpdated = false;
				return;
			}
			rect.x += animPositionDiff.x;
			rect.y += animPositionDiff.y;
			m_center = getRectCenter(rect);
		}

		public void fadeTo(float to, float time) {
			tween(opacity, to, 0f, time, iTweeniGUI.EaseType.linear, "setOpacity");
		}

		public void fadeTo(float to, float delay, float time) {
			tween(opacity, to, delay, time, iTweeniGUI.EaseType.linear, "setOpacity");
		}

		public void fadeTo(float to, float delay, float time, iTweeniGUI.EaseType easeType) {
			tween(opacity, to, delay, time, easeType, "setOpacity");
		}

		public void fadeTo(float from, float to, float delay, float time) {
			tween(from, to, delay, time, iTweeniGUI.EaseType.linear, "setOpacity");
		}

		public void fadeTo(float from, float to, float delay, float time, iTweeniGUI.EaseType easeType) {
			tween(from, to, delay, time, easeType, "setOpacity");
		}

		public void colorTo(Color to, float time) {
			tween(backgroundColor, to, 0f, time, iTweeniGUI.EaseType.linear, "setColor");
		}

		public void colorTo(Color to, float delay, float time) {
			tween(backgroundColor, to, delay, time, iTweeniGUI.EaseType.linear, "setColor");
		}

		public void colorTo(Color from, Color to, float delay, float time) {
			tween(from, to, delay, time, iTweeniGUI.EaseType.linear, "setColor");
		}

		public void rotateTo(float from, float to, float delay, float time, iTweeniGUI.EaseType easeType) {
			tween(from, to, delay, time, easeType, "setRotation");
		}

		public void scaleTo(float to, float time) {
			tween(scale, new Vector2(to, to), 0f, time, iTweeniGUI.EaseType.linear, "setScale");
		}

		public void scaleTo(float from, float to, float delay, float time, iTweeniGUI.EaseType easeType) {
			tween(new Vector2(from, from), new Vector2(to, to), delay, time, easeType, "setScale");
		}

		public void scaleTo(Vector2 to, float time, iTweeniGUI.EaseType easeType) {
			tween(scale, to, 0f, time, easeType, "setScale");
		}

		public void scaleTo(Vector2 from, Vector2 to, float delay, float time) {
			tween(from, to, delay, time, iTweeniGUI.EaseType.linear, "setScale");
		}

		/// <summary>
		/// Animates positionAndSize to the given one.
		/// </summary>
		public void moveTo(Rect to, float time) {
			tween(positionAndSize, to, 0f, time, iTweeniGUI.EaseType.linear, "setPositionAndSize");
		}

		public void moveTo(Rect to, float time, iTweeniGUI.EaseType easeType) {
			tween(positionAndSize, to, 0f, time, easeType, "setPositionAndSize");
		}

		public void moveTo(Rect from, Rect to, float time) {
			tween(from, to, 0f, time, iTweeniGUI.EaseType.linear, "setPositionAndSize");
		}

		/// <summary>
		/// A zero time sets the end value at once.
		/// </summary>
		void tween(object from, object to, float delay, float time, iTweeniGUI.EaseType easeType, string onUpdate) {
			Hashtable args = new Hashtable();
			args.Add("from", from);
			args.Add("to", to);
			args.Add("delay", delay);
			args.Add("time", time);
			args.Add("easetype", easeType);
			args.Add("ignoretimescale", true);
			args.Add("onupdate", onUpdate);
			iTweeniGUI.ValueTo(gameObject, args);
		}

		/// <summary>
		/// The GUI skin's style of that name, or null.
		/// </summary>
		public static GUIStyle getStyle(string name) {
			if (iGUIRoot.skin == null) {
				return null;
			}
			return iGUIRoot.skin.FindStyle(name);
		}

		public static GUIStyle getCopyStyle(GUIStyle style, string name) {
			return getCopyStyle(style, name, name);
		}

		/// <summary>
		/// Keeps a style already set; else returns a copy of the skin's style named name, or
		/// fallbackName, so that changing it leaves the skin alone.
		/// </summary>
		public static GUIStyle getCopyStyle(GUIStyle style, string name, string fallbackName) {
			if (style != null && !string.IsNullOrEmpty(style.name)) {
				return style;
			}
			GUIStyle skinStyle = getStyle(name);
			if (skinStyle == null) {
				skinStyle = getStyle(fallbackName);
			}
			if (skinStyle == null) {
				return style != null ? style : new GUIStyle();
			}
			return new GUIStyle(skinStyle);
		}

		/// <summary>
		/// "Normal" gives "normal".
		/// </summary>
		public static string getCamelCase(string name) {
			if (string.IsNullOrEmpty(name)) {
				return name;
			}
			return char.ToLowerInvariant(name[0]) + name.Substring(1);
		}
	}
}
