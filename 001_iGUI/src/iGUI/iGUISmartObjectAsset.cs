/*
 * Holds serialized JSON and icon bytes, two textures that Unity does not save, and a flag for a
 * separate code file.
 */
using UnityEngine;
using System;

namespace iGUI {
	public class iGUISmartObjectAsset : ScriptableObject {
		
		[HideInInspector]
		public string json;
		
		[HideInInspector]
		public byte[] icon;

		[NonSerialized]
		public Texture2D preview;

		[NonSerialized]
		public Texture2D toolboxIcon;

		public bool generateSeparateCodeFile = true;
	}
}
