/*
 * Shows one loading overlay on the iGUI root: a borderless window holding a rotating indicator, a
 * progress bar, or both, sized from the shorter side of the root container. showLoading refuses to
 * build a new overlay while an indicator or bar from an earlier call still exists, so hideLoading
 * must come first. hideLoading removes the window and clears the three shared static fields.
 * progress reads and writes the bar's value and reads 0 when there is no bar.
 */
using System.Linq;
using UnityEngine;

namespace iGUI
{
	public class iGUILoadingHelper
	{
		public static void showLoading ()
		{
			showLoading (iGUILoading.Indicator, 0.3f);
		}
		
		public static void showLoading (iGUILoading loadingType, float size)
		{
			if (indicator != null || progressBar != null) {
				Debug.LogWarning ("You have to hide previous loading before showing a new one.");
				return;
			}
			
			if (iGUIRoot.instance != null) {
				Rect indicatorRect = new Rect (0.5f, 0.5f, 1f, 1f);
				Rect holderRect = new Rect (0.5f, 0.5f, 1, 1);
				Rect progressBarRect = new Rect (0.5f, 0.05f, 0, 1f);
		
				// The shorter container side sets the size. For example, an 800x600 container with
				// size 0.3 gives 180 for the holder's width and height, and 270 for the bar width.
				if (iGUIRoot.instance.containerRect.width < iGUIRoot.instance.containerRect.height) {
					holderRect.width = inputValueToRectValue (iGUIRoot.instance.containerRect.width, size);
				} else {
					holderRect.width = inputValueToRectValue (iGUIRoot.instance.containerRect.height, size);
				}
				holderRect.height = holderRect.width;
				progressBarRect.width = holderRect.width * 1.5f;
				progressBarRect.height = iGUIRoot.instance.guiSkin.horizontalSlider.fixedHeight;
			
				loadingHolder = iGUIRoot.instance.addElement<iGUIWindow> ("_Loading_", indicatorRect);
				loadingHolder.padding = new RectOffset (0, 0, 0, 0);
				loadingHolder.style = new GUIStyle (); // will only get rid of box and window texture from current skin style
				loadingHolder.layout = iGUILayout.VerticalDense;
				loadingHolder.isModal = false;
				
				switch (loadingType) {
				case iGUILoading.Indicator:
					indicator = loadingHolder.addElement<iGUILoadingIndicator> (holderRect);
					break;
				case iGUILoading.ProgressBar:
					// A lone bar moves to the vertical middle, while with Both it keeps y 0.05 and
					// order 1.
					progressBarRect.y = 0.5f;
					progressBar = loadingHolder.addElement<iGUIProgressBar> (progressBarRect);
					break;
				case iGUILoading.Both:
					indicator = loadingHolder.addElement<iGUILoadingIndicator> (holderRect);
					indicator.label.text = string.Empty;
					progressBar = loadingHolder.addElement<iGUIProgressBar> (progressBarRect);
					progressBar.order = 1;
					progressBar.value = 0f;
					break;
				}
				// A 0..1 range means progress takes fractions of completion.
				if (progressBar != null) {
					progressBar.min = 0f;
					progressBar.max = 1f;
				}
				loadingHolder.refreshRect ();
				loadingHolder.bringToFrontLate ();
			} else {
				Debug.LogWarning ("Cannot find iGUIRoot instance.");
			}
		}
		
		public static void hideLoading ()
		{
			if (iGUIRoot.instance != null) {
				iGUIRoot.instance.removeElement (loadingHolder);
			} else {
				Debug.LogWarning ("Cannot find iGUIRoot instance.");
			}
			// These fields are cleared even when the root is missing, so a later showLoading is
			// not blocked.
			indicator = null;
			progressBar = null;
			loadingHolder = null;
		}
		
		private static int inputValueToRectValue (float parentValue, float inputValue)
		{
			// A size of magnitude 2 or more counts as pixels, so 150 stays 150. A smaller size is
			// a fraction of the parent, so 0.3 of 600 gives 180.
			if (inputValue <= -2 || inputValue >= 2) {
				return Mathf.CeilToInt (inputValue);
			}
			return Mathf.CeilToInt (parentValue * inputValue);
		}
		
		public static bool isActive {
			get { return loadingHolder != null; }
		}
		
		public static float progress {
			get { 
				if (progressBar != null) {
					return progressBar.value;
				}
				return 0f;
			}
			set {
				if (progressBar != null) {
					progressBar.value = value;
				}
			}
		}
		
		public static iGUILoadingIndicator indicator;
		public static iGUIProgressBar progressBar;
		public static iGUIWindow loadingHolder;
	}
}
