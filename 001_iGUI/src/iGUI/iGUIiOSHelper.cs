/*
 * Wraps Unity's on-screen keyboard and the iPhone autorotation settings. Awake applies the root's
 * allowed orientations through refresh. The open methods replace a single stored keyboard,
 * deactivating any active one first. isActive, isDone and text read or write that keyboard, giving
 * false or empty before any has been opened.
 */
using UnityEngine;

namespace iGUI
{
	public class iGUIiOSHelper:MonoBehaviour
	{
		/// <summary>
		/// Stored as object and cast to TouchScreenKeyboard at each use; null until the first open.
		/// </summary>
		object keyboard;
		
		void Awake ()
		{
			refresh ();
		}
		
		public void refresh ()
		{
			// On the iPhone player only, all autorotate flags are cleared first, so orientations
			// not listed stay off.
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Screen.autorotateToLandscapeLeft = false;
				Screen.autorotateToLandscapeRight = false;
				Screen.autorotateToPortrait = false;
				Screen.autorotateToPortraitUpsideDown = false;
				foreach(ScreenOrientation o in iGUIRoot.instance.allowedScreenOrientations)
				{
					// Landscape and LandscapeLeft both enable left-landscape rotation.
					if(o == ScreenOrientation.Landscape || o == ScreenOrientation.LandscapeLeft)
						Screen.autorotateToLandscapeLeft = true;
					else if(o == ScreenOrientation.LandscapeRight)
						Screen.autorotateToLandscapeRight = true;
					else if(o == ScreenOrientation.Portrait)
						Screen.autorotateToPortrait = true;
					else if(o == ScreenOrientation.PortraitUpsideDown)
						Screen.autorotateToPortraitUpsideDown = true;
				}
			}
		}
		
		
		
		public void openNumberKeyboard (string text)
		{
			if (keyboard != null && ((TouchScreenKeyboard)keyboard).active) {
				((TouchScreenKeyboard)keyboard).active = false;
			}
			// Android gets the Default keyboard type; every other platform gets
			// NumbersAndPunctuation.
			if (Application.platform == RuntimePlatform.Android) {
				keyboard = TouchScreenKeyboard.Open (text, TouchScreenKeyboardType.Default);
			} else {
				keyboard = TouchScreenKeyboard.Open (text, TouchScreenKeyboardType.NumbersAndPunctuation);
			}
		}

		public void openKeyboard (string text, bool autocorrection, bool multiline, bool secure)
		{
			if (isActive) {
				isActive = false;
			}
			keyboard = TouchScreenKeyboard.Open (text, TouchScreenKeyboardType.Default, autocorrection, multiline, secure);
		}
		
		public void openKeyboard (string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure)
		{
			if (isActive) {
				isActive = false;
			}
			keyboard = TouchScreenKeyboard.Open (text, type, autocorrection, multiline, secure);


		}
		
		public bool isActive{
			get { return keyboard != null ? ((TouchScreenKeyboard)keyboard).active : false; }
			set{ if(keyboard != null) ((TouchScreenKeyboard)keyboard).active = value; }
		}
		
		public bool isDone{
			get { return keyboard != null ? ((TouchScreenKeyboard)keyboard).done : false; }
		}

		
		public string text{
			get { return keyboard != null ? ((TouchScreenKeyboard)keyboard).text : string.Empty; }
			// Text is written only while the keyboard is active.
			set{ if(keyboard != null && ((TouchScreenKeyboard)keyboard).active) ((TouchScreenKeyboard)keyboard).text = value; }
		}
	}
}
