/*
 * Keeps a set of child iGUI elements under this object's transform and lays them out inside its
 * own rect. Children are added from a generic type, from a type name string or by cloning a named
 * smart object; each add parents the new GameObject here, gives it an order-prefixed name and,
 * unless it is a Silent variant, calls refreshRect. refreshRect first computes this container's
 * own rect and DPI-scaled values, then fetches the items and has initItems hand each child a
 * client rect that depends on the layout. Removal destroys child GameObjects at once, and draw
 * paints the items before the base element.
 */
using UnityEngine;
using System;
using System.Linq;

namespace iGUI{
	public class iGUIContainer : iGUIElement{
		
		/// <summary>
		/// Shrinks the client rect on all four sides before any layout runs, so children are placed
		/// inside rect minus padding.
		/// </summary>
		public UnityEngine.RectOffset padding		= new RectOffset();
		/// <summary>
		/// Added around every laid-out child; in the Vertical and Horizontal layouts it is also
		/// taken out of the space shared among the items.
		/// </summary>
		public UnityEngine.RectOffset itemsMargin	= new RectOffset();
		/// <summary>
		/// The space the container keeps around itself among its siblings.
		/// </summary>
		public UnityEngine.RectOffset margin		= new RectOffset();
		public iGUILayout layout;
		/// <summary>
		/// When set, initItems reverses the item array in place before laying out, so children are
		/// placed last to first.
		/// </summary>
		public bool reverseOrder;
		/// <summary>
		/// Passed to fetchItems; needsRefresh reports true only when this is set and the layout is
		/// not Free.
		/// </summary>
		public bool ignoreDisabledElements;
		/// <summary>
		/// Set by afterInit and true only when the runtime type is exactly iGUIContainer and not a
		/// subclass; draw calls beforeDraw only in that case.
		/// </summary>
		bool isContainer;

		/// <summary>
		/// Clones the prefab that SmartObjectLoader returns for the name, parents the clone here
		/// and returns its iGUIElement. Returns null when no prefab is found, and also when
		/// anything inside the try throws, after logging an error.
		/// </summary>
		public iGUIElement addSmartObject(string smartObjectName){
			GameObject smartObject = SmartObjectLoader.getSmartObject(smartObjectName);
			if(smartObject != null){
				try{
					GameObject clone = (GameObject)MonoBehaviour.Instantiate(smartObject);
					clone.transform.parent = this.transform;
					iGUIElement cloneElement = clone.GetComponent<iGUIElement>();
					
					//for iGUISmartObject
					iGUISmartObject cloneSmartObject = clone.GetComponent<iGUISmartObject>();
					// A clone that carries an iGUISmartObject gets a fresh component of the type
					// named by codeTypeName, and that component and its type are stored back on
					// the smart object.
					if(cloneSmartObject){
						cloneSmartObject.variableName = "_noname_";
						cloneSmartObject.codeComponent = clone.AddComponent(Type.GetType(cloneSmartObject.codeTypeName));
						cloneSmartObject.codeType = cloneSmartObject.codeComponent.GetType();
					}
					
					// Called after parenting so the clone is picked up by fetchItems and laid out
					// along with the other children.
					refreshRect();
					return cloneElement;
				}catch{
					Debug.LogError("Smart object with name " + smartObjectName + " cannot created.");
				}
			}
			return null;
		}

		/// <summary>
		/// Shared by every generic add: creates a bare GameObject, adds T, runs onCreate, parents
		/// it here and gives it a default name. Runs no layout, so callers must call refreshRect
		/// themselves.
		/// </summary>
		private T _addElement<T>() where T : iGUIElement{
			GameObject go = new GameObject();
			T element = go.AddComponent<T>();
			// onCreate runs before parenting and before any caller sets positionAndSize, so an
			// explicit rect passed to an overload overrides the defaults onCreate sets.
			element.onCreate();
			element.transform.parent = this.transform;
			// childCount is read after parenting, so it counts the new child. Example: the third
			// child of type iGUI.iGUIButton becomes "3-Button", because both "iGUI" substrings and
			// the dot are removed from the full type name.
			element.name = this.transform.childCount.ToString() + "-" + element.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		public T addElement<T>() where T : iGUIElement{
			T element = _addElement<T>();
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="name">Name for the element.</param>
		public T addElement<T>(string name) where T : iGUIElement{
			T element = _addElement<T>();
			// Replaces the default name from _addElement, keeping the child-count prefix.
			element.name = this.transform.childCount.ToString() + "-" + name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="order">Element order.</param>
		/// <param name="name">Name for the element.</param>
		public T addElement<T>(int order, string name) where T : iGUIElement{
			T element = _addElement<T>();
			// order only sets the name prefix here; this method does not change the transform's
			// sibling position.
			element.name = order.ToString() + "-" + name;
			refreshRect();	
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="order">Element order.</param>
		public T addElement<T>(int order) where T : iGUIElement{
			T element = _addElement<T>();
			element.name = order.ToString() + "-" + element.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="positionAndSize">Rect Argument for position and size.</param>
		public T addElement<T>(Rect positionAndSize) where T : iGUIElement{
			T element = _addElement<T>();
			// Assigned before refreshRect so the layout pass uses this rect rather than the one
			// onCreate left.
			element.positionAndSize = positionAndSize;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="name">Name for the element.</param>
		/// <param name="positionAndSize">Rect Argument for position and size.</param>
		public T addElement<T>(string name, Rect positionAndSize) where T : iGUIElement{
			T element = _addElement<T>();
			element.positionAndSize = positionAndSize;
			element.name = this.transform.childCount.ToString() + "-" + name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="order">Element order.</param>
		/// <param name="name">Name for the element.</param>
		/// <param name="positionAndSize">Rect for position and size.</param>
		public T addElement<T>(int order, string name, Rect positionAndSize) where T : iGUIElement{
			T element = _addElement<T>();
			element.positionAndSize = positionAndSize;
			element.name = order.ToString() + "-" + name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="order">Element order.</param>
		/// <param name="positionAndSize">Rect Argument for position and size.</param>
		public T addElement<T>(int order, Rect positionAndSize) where T : iGUIElement{
			T element = _addElement<T>();
			element.positionAndSize = positionAndSize;
			element.name = order.ToString() + "-" + element.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
			refreshRect();	
			return element;
		}



		/// <summary>
		/// Same steps as the generic helper, but the component type is found with Type.GetType from
		/// the given name and cast to iGUIElement.
		/// </summary>
		private iGUIElement _addElement(string elementTypeName){
			GameObject go = new GameObject();
			iGUIElement element = (iGUIElement)go.AddComponent(Type.GetType(elementTypeName));
			element.onCreate();
			element.transform.parent = this.transform;
			element.name = this.transform.childCount.ToString() + "-" + element.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		public iGUIElement addElement(string elementTypeName){
			iGUIElement element = _addElement(elementTypeName);
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="name">Name for the element.</param>
		public iGUIElement addElement(string elementTypeName, string name){
			iGUIElement element = _addElement(elementTypeName);
			element.name = this.transform.childCount.ToString() + "-" + name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="order">Element order.</param>
		/// <param name="name">Name for the element.</param>
		public iGUIElement addElement(string elementTypeName, int order, string name){
			iGUIElement element = _addElement(elementTypeName);
			element.name = order.ToString() + "-" + name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="order">Element order.</param>
		public iGUIElement addElement(string elementTypeName, int order){
			iGUIElement element = _addElement(elementTypeName);
			element.name = order.ToString() + "-" + element.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="positionAndSize">Rect Argument for position and size.</param>
		public iGUIElement addElement(string elementTypeName, Rect positionAndSize){
			iGUIElement element = _addElement(elementTypeName);
			element.positionAndSize = positionAndSize;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="name">Name for the element.</param>
		/// <param name="positionAndSize">Rect Argument for position and size.</param>
		public iGUIElement addElement(string elementTypeName, string name, Rect positionAndSize){
			iGUIElement element = _addElement(elementTypeName);
			element.positionAndSize = positionAndSize;
			element.name = this.transform.childCount.ToString() + "-" + name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="order">Element order.</param>
		/// <param name="name">Name for the element.</param>
		/// <param name="positionAndSize">Rect for position and size.</param>
		public iGUIElement addElement(string elementTypeName, int order, string name, Rect positionAndSize){
			iGUIElement element = _addElement(elementTypeName);
			element.positionAndSize = positionAndSize;
			element.name = order.ToString() + "-" + name;
			refreshRect();
			return element;
		}
		
		/// <summary>
		/// Creates an iGUI element.
		/// </summary>
		/// <param name="order">Element order.</param>
		/// <param name="positionAndSize">Rect Argument for position and size.</param>
		public iGUIElement addElement(string elementTypeName, int order, Rect positionAndSize){
			iGUIElement element = _addElement(elementTypeName);
			element.positionAndSize = positionAndSize;
			element.name = order.ToString() + "-" + element.GetType().ToString().Replace("iGUI", string.Empty).Replace(".", string.Empty);
			refreshRect();	
			return element;
		}
		
		
		




		/// <summary>
		/// Creates an iGUI element without refreshing.
		/// </summary>
		public T addElementSilent<T>() where T : iGUIElement{
			return _addElement<T>();
		}

		/// <summary>
		/// Creates an iGUI element without refreshing.
		/// </summary>
		public iGUIElement addElementSilent(string elementTypeName){
			return _addElement(elementTypeName);
		}
		
		/// <summary>
		/// Same clone and smart-object setup as addSmartObject, without the refreshRect call.
		/// </summary>
		public iGUIElement addSmartObjectSilent(string smartObjectName){
			GameObject smartObject = SmartObjectLoader.getSmartObject(smartObjectName);
			if(smartObject != null){
				try{
					GameObject clone = (GameObject)MonoBehaviour.Instantiate(smartObject);
					clone.transform.parent = this.transform;
					iGUIElement cloneElement = clone.GetComponent<iGUIElement>();
					
					//for iGUISmartObject
					iGUISmartObject cloneSmartObject = clone.GetComponent<iGUISmartObject>();
					if(cloneSmartObject){
						cloneSmartObject.variableName = "_noname_";
						cloneSmartObject.codeComponent = clone.AddComponent(Type.GetType(cloneSmartObject.codeTypeName));
						cloneSmartObject.codeType = cloneSmartObject.codeComponent.GetType();
					}
					
					return cloneElement;
				}catch{
					Debug.LogError("Smart object with name " + smartObjectName + " cannot created.");
				}
			}
			return null;
		}
		
		/// <summary>
		/// Destroys the element only if it appears in allItems and reports whether it did; no
		/// layout refresh follows.
		/// </summary>
		public bool removeElementSilent(iGUIElement element){
			bool found = false;
			foreach(iGUIElement search in this.allItems){
				if(search == element){
					found = true;
				}
			}
			if(found){
				// DestroyImmediate removes the object right away rather than at the end of the
				// frame.
				MonoBehaviour.DestroyImmediate(element.gameObject);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Removes the element and child element recursively.
		/// </summary>
		/// <param name="element">The element to remove.</param>
		public bool removeElement(iGUIElement element){
			bool found = false;
			foreach(iGUIElement search in this.allItems){
				if(search == element){
					found = true;
				}
			}
			if(found){
				// The immediate destroy has to happen before refreshRect so that fetchItems no
				// longer finds the removed child.
				MonoBehaviour.DestroyImmediate(element.gameObject);
				this.refreshRect();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Removes all child elements.
		/// </summary>
		public void removeAll(){
			// Destroys every non-null entry in items, then refreshes the layout once for all of
			// them.
			foreach(iGUIElement child in this.items){
				if(child != null){
					MonoBehaviour.DestroyImmediate(child.gameObject);
				}
			}
			this.refreshRect();
		}
		
		/// <summary>
		/// Same as removeAll but leaves the layout untouched until the caller refreshes.
		/// </summary>
		public void removeAllSilent(){
			foreach(iGUIElement child in this.items){
				if(child != null){
					MonoBehaviour.DestroyImmediate(child.gameObject);
				}
			}
		}

		/// <summary>
		/// After the base element moves, its current animPositionDiff is passed on through
		/// updatePositionDiff so the children follow.
		/// </summary>
		public override void updatePosition(Vector2 newPosition){
			base.updatePosition(newPosition);
			updatePositionDiff(animPositionDiff);
		}
//Position update
		public override void updatePositionDiff(Vector2 animPositionDiff){
			base.updatePositionDiff(animPositionDiff);
			// Each non-null child gets the same offset; child containers pass it further down
			// their own items.
			foreach(iGUIElement item in this.items){
				if(item != null){
					item.updatePositionDiff(animPositionDiff);
				}
			}
		}

		/// <summary>
		/// Items are drawn before base.draw; beforeDraw runs only when this object is a plain
		/// iGUIContainer.
		/// </summary>
		internal override void draw(){
			if(isContainer == true)
				beforeDraw();
			
			drawItems();
			
			base.draw();
		}

		/// <summary>
		/// Draws only the base element part without drawing the items.
		/// </summary>
		internal void baseDraw(){
			base.draw();
		}

		/// <summary>
		/// If the base left x, y, width and height all at about 0.5, width and height become 1
		/// while x and y stay 0.5.
		/// </summary>
		public override void onCreate(){
			base.onCreate();
			if(Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f)){
				this.positionAndSize.width = 1f;
				this.positionAndSize.height = 1f;
			}
		}

		/// <summary>
		/// Order matters here: rect must be computed before initItems, which derives every child's
		/// client rect from it.
		/// </summary>
		public override void refreshRect() {
			rect = generateRect(containerRect, positionAndSize, alwaysRelative);
			m_center = iGUIElement.getRectCenter(rect);
			scaledRect = iGUIUtil.scaleRect(rect, root.dpiCenter, root.dpiScale);
			scaledCenter = iGUIUtil.scalePoint(m_center, root.dpiCenter, root.dpiScale);

			// When the rect is not static, scaledCenter is recomputed around the center of the
			// root container rect moved back by the scaled XY offset from getXYDiff, divided by
			// dpiScale.
			if(!isRectStatic){
				Rect zeroContainerRect = root.containerRect;
				Vector2 containerDiff = iGUIUtil.scalePoint(getXYDiff(false), root.dpiCenter, root.dpiScale);
				zeroContainerRect.x = -containerDiff.x * (1f/root.dpiScale);
				zeroContainerRect.y = -containerDiff.y * (1f/root.dpiScale);
				scaledCenter = iGUIUtil.scalePoint(m_center, getRectCenter(zeroContainerRect), root.dpiScale);
			}

			// fetchItems fills the item list that initItems lays out, and afterInit then updates
			// isContainer.
			fetchItems(ignoreDisabledElements);
			initItems();
			afterInit();
		}
		
		protected override void afterInit(){
			isContainer = this.GetType().Equals(typeof(iGUIContainer));
		}

		/// <summary>
		/// Example: rect (0,0,200,100) with padding 10 on each side gives the client rect
		/// (10,10,180,80) before any layout-specific margins.
		/// </summary>
		protected internal override void initItems(){
			Rect clientRect = rect;
			clientRect.x += padding.left; 
			clientRect.y += padding.top;
			clientRect.width -= padding.left + padding.right;
			clientRect.height -= padding.top + padding.bottom;
			
			if(Application.isPlaying){
				// Variable injection is done only while the application is playing, not in the
				// editor.
				injectVariables();
			}

			if (reverseOrder)
				System.Array.Reverse(m_items);
			
			switch(layout){
				case iGUILayout.Free:
					// Free layout gives every child the same full client rect and leaves placement
					// to each child's own positionAndSize.
					for(int i = 0; i < itemCount; i++){
						if(items[i] != null){
							items[i].baseRect = this.rect;
							items[i].isRectStatic = isRectStatic;
							items[i].init(this, clientRect);
						}
					}
				break;
				// Splits the height evenly. Example: height 80, top and bottom margins of 5 and 3
				// items gives (80 - 10*3)/3 ≈ 16.67 per item; y moves on by top margin, height and
				// bottom margin for each child.
				case iGUILayout.Vertical:
					clientRect.x += itemsMargin.left;
					clientRect.width -= itemsMargin.left + itemsMargin.right;
					if(itemCount > 1)
						clientRect.height = (clientRect.height - (itemsMargin.top + itemsMargin.bottom) * itemCount)/itemCount;
					for(int i = 0; i < itemCount; i++){
						if(items[i] != null)
						{
							clientRect.y += itemsMargin.top;
							items[i].baseRect = this.rect;
							items[i].isRectStatic = isRectStatic;
							items[i].init(this, clientRect);
							clientRect.y += itemsMargin.bottom;
							clientRect.y += clientRect.height;
						}
					}
				break;
				// Mirror of Vertical along the x axis: widths are shared evenly and x moves on by
				// left margin, width and right margin.
				case iGUILayout.Horizontal:
					clientRect.y += itemsMargin.top;
					clientRect.height -= itemsMargin.top + itemsMargin.bottom;
					if(itemCount > 1)
						clientRect.width = (clientRect.width - (itemsMargin.left + itemsMargin.right) * itemCount)/itemCount;
					for(int i = 0; i < itemCount; i++){
						if(items[i] != null)
						{
							clientRect.x += itemsMargin.left;
							items[i].baseRect = this.rect;
							items[i].isRectStatic = isRectStatic;
							items[i].init(this, clientRect);
							clientRect.x += itemsMargin.right;
							clientRect.x += clientRect.width;
						}
					}
				break;

				// Children keep their own heights: the next y is taken from the child's actual
				// rect after init, plus that child's height and the bottom margin, so the items
				// stack tightly.
				case iGUILayout.VerticalDense:
					clientRect.x += itemsMargin.left;
					clientRect.width -= itemsMargin.left + itemsMargin.right;
					for(int i = 0; i < itemCount; i++){
						if(items[i] != null){
							clientRect.y += itemsMargin.top;
							items[i].baseRect = this.rect;
							items[i].isRectStatic = isRectStatic;
							items[i].init(this, clientRect);
							clientRect.y = items[i].rect.y;
							clientRect.y += itemsMargin.bottom;
							clientRect.y += items[i].rect.height;
						}
					}
				break;

				// Horizontal counterpart of VerticalDense, moving x on by each child's actual rect
				// x, its width and the right margin.
				case iGUILayout.HorizontalDense:
					clientRect.y += itemsMargin.top;
					clientRect.height -= itemsMargin.top + itemsMargin.bottom;
					for(int i = 0; i < itemCount; i++){
						if(items[i] != null){
							clientRect.x += itemsMargin.left;
							items[i].baseRect = this.rect;
							items[i].isRectStatic = isRectStatic;
							items[i].init(this, clientRect);
							clientRect.x = items[i].rect.x;
							clientRect.x += itemsMargin.right;
							clientRect.x += items[i].rect.width;
						}
					}
				break;

				// Stacks upward from the bottom: the bottom margin is taken off the height, and
				// after each child the height is cut to end a top margin above that child's top,
				// so the next child sits above it.
				case iGUILayout.VerticalDenseFromBottom:
					clientRect.x += itemsMargin.left;
					clientRect.width -= itemsMargin.left + itemsMargin.right;
					for(int i = 0; i < itemCount; i++){
						if(items[i] != null){
							clientRect.height -= itemsMargin.bottom;
							
							items[i].baseRect = this.rect;
							items[i].isRectStatic = isRectStatic;
							items[i].init(this, clientRect);
							clientRect.height = items[i].rect.y - clientRect.y - itemsMargin.top;
						}
					}
				break;

				// Fills from the right: the right margin is taken off the width, then the width is
				// cut to end a left margin before the child's x, leaving the space to its left for
				// the next child.
				case iGUILayout.HorizontalDenseFromRight:
					clientRect.y += itemsMargin.top;
					clientRect.height -= itemsMargin.top + itemsMargin.bottom;
					for(int i = 0; i < itemCount; i++){
						if(items[i] != null){
							clientRect.width -= itemsMargin.right;

							items[i].baseRect = this.rect;
							items[i].isRectStatic = isRectStatic;
							items[i].init(this, clientRect);
							clientRect.width = items[i].rect.x - clientRect.x - itemsMargin.left;
						}
					}
				break;
			}
		}

		/// <summary>
		/// Maps a point to an index among the children. It returns -1 outside this element's
		/// absolute rect, and itemCount for Free layout or when no child starts after the point.
		/// </summary>
		public override int positionToChildOrder(Vector2 position){
			
			Rect absRect = getAbsoluteRect();
			int result = -1;
			
			if(absRect.Contains(position)){
				result = this.itemCount;
				switch(layout){
					
					case iGUILayout.Free:
						return this.itemCount;
						
					case iGUILayout.Vertical:
					case iGUILayout.VerticalDense:
						// Returns the first child whose top edge lies below the point, so a point
						// above that child yields its index.
						for(int i = 0; i < itemCount; i++){
							if(items[i] != null){
								Rect childRect = items[i].getAbsoluteRect();
								if(childRect.y > position.y){
									return i;
								}
							}
						}
					break;
					case iGUILayout.Horizontal:
					case iGUILayout.HorizontalDense:
						// Same search along x, returning the first child whose left edge lies to
						// the right of the point.
						for(int i = 0; i < itemCount; i++){
							if(items[i] != null){
								Rect childRect = items[i].getAbsoluteRect();
								if(childRect.x > position.x){
									return i;
								}
							}
						}
					break;
				}
			}
			
			return result;
		}

		/// <summary>
		/// A refresh is asked for only when disabled children are skipped and the layout actually
		/// packs the items, since then the positions of the other children depend on which items
		/// are enabled.
		/// </summary>
		protected override bool needsRefresh(){
			return ignoreDisabledElements && layout != iGUILayout.Free;
		}
		
		 /// <summary>
		 /// Builds the union of the children's content bounds. If there are no items, the length
		 /// check returns rect before the float.MaxValue starting values are ever used.
		 /// </summary>
		 public override Rect GetContentBounds () {
			float min_x = float.MaxValue;
			float min_y = float.MaxValue;
			float max_x = 0f;
			float max_y = 0f;
		
			foreach(iGUIElement item in this.items){
				if(item == null)
					continue;
				Rect local = item.GetContentBounds();
				if(local.x < min_x)
					min_x = local.x;
				if(local.y < min_y)
					min_y = local.y;
				if(local.xMax > max_x)
					max_x = local.xMax;
				if(local.yMax > max_y)
					max_y = local.yMax;
			}
			// When the union matches this rect exactly, rect itself is returned instead of a new
			// Rect.
			if(items.Length == 0 || (min_x == rect.x && min_y == rect.y && max_x - min_x == rect.width && max_y - min_y == rect.height))
				return rect;
			else
				return new Rect (min_x, min_y, max_x - min_x, max_y - min_y);
		}
	}
}
