/*
 * In edit mode, adds a component of the type named by codeTypeName to this GameObject, once, and
 * keeps it in codeComponent. In play mode, once the root element has a runtime code component, it
 * stores that component by reflection into the root code's field named variableName.
 * componentCreated is serialized, so the add is not repeated after a reload. isInjected is not
 * serialized and is set once the root is ready.
 */
using UnityEngine;
using System;

namespace iGUI {
	[ExecuteInEditMode]
	public class iGUISmartObject : MonoBehaviour {

		public Type codeType = null;
		public Component codeComponent = null;
		
		[HideInInspector]
		public string codeTypeName = null;
		
		[HideInInspector]
		public string script = null;
		
		[HideInInspector]
		public string scriptAbsolutePath = null;
		
		[HideInInspector]
		public string scriptRelativePath = null;

		[HideInInspector]
		[SerializeField]
		bool componentCreated = false;

		bool isInjected = false;

		public string variableName = "_noname_";
		
		// --- PUBLIC METHODS ---
		
		void Update() {
			if ( !Application.isPlaying ) {
				// If the add gives null, the flag stays false and the next Update tries again.
				if ( !componentCreated ) {
					codeComponent = gameObject.AddComponent( System.Type.GetType( codeTypeName ) );
					if ( codeComponent != null ) {
						codeType = codeComponent.GetType();
						componentCreated = true;
					}
				}
				return;
			} else {
				if ( !isInjected ) {
					
					iGUIElement element = GetComponent<iGUIElement>();
					
					if ( element != null && element.root != null && element.root.codeComponentRuntime != null ) {
						
						System.Reflection.FieldInfo field = element.root.codeTypeRuntime.GetField( variableName );
						
						if ( field != null ) {
							field.SetValue( element.root.codeComponentRuntime, codeComponent );
						}
						
						// Set even when no field matches variableName, so the lookup runs only
						// once.
						isInjected = true;
					}
				}
			} 
		}
	}
}
