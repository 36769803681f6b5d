/*
 * Controls the highlights of five fortify slot paths, each a serialized pair of a path image and a
 * highlight image. Callers switch highlights by zero-based index or hide them all, and can read
 * how many are enabled.
 */
using System;
using UnityEngine;

public class FortifySlotPathElements : Elements, ILoggable {

	//-----------------------------------
	// Inner classes
	//-----------------------------------
	[Serializable]
	private class Path {
		[SerializeField] private iGUI.iGUIImage _path;
		[SerializeField] private iGUI.iGUIImage _highlight;
		[SerializeField] private bool _showHighlight;

		public void ToggleHighlight(bool showHighlight) {
			// Only the highlight image is switched, and the path image itself is left as it is.
			_highlight.setEnabled(showHighlight);
		}

		public bool HighlightIsVisible {
			get { return _highlight.enabled; }
		}
	}

	[SerializeField] private Path _path1;
	[SerializeField] private Path _path2;
	[SerializeField] private Path _path3;
	[SerializeField] private Path _path4;
	[SerializeField] private Path _path5;

	public void HideAllHighlights() {
		
		_path1.ToggleHighlight(false);
		_path2.ToggleHighlight(false);
		_path3.ToggleHighlight(false);
		_path4.ToggleHighlight(false);
		_path5.ToggleHighlight(false);
		
	}

	public void ToggleHighlight(int index, bool show) {
		
		// Index 0 to 4 maps to _path1 to _path5, and any other index only logs an error.
		switch (index) {
		case 0:
			_path1.ToggleHighlight(show);
			break;
		case 1:
			_path2.ToggleHighlight(show);
			break;
		case 2:
			_path3.ToggleHighlight(show);
			break;
		case 3:
			_path4.ToggleHighlight(show);
			break;
		case 4:
			_path5.ToggleHighlight(show);
			break;
		default:
			this.LogError("Don't know what to do with index " + index);
			break;
		}
	}

	public int NumberOfVisibleHighlights {
		get {
			// Counts the enabled highlight images, so the result is always between 0 and 5.
			return (_path1.HighlightIsVisible ? 1 : 0) +
						 (_path2.HighlightIsVisible ? 1 : 0) +
						 (_path3.HighlightIsVisible ? 1 : 0) +
						 (_path4.HighlightIsVisible ? 1 : 0) +
						 (_path5.HighlightIsVisible ? 1 : 0);
				
		}
	}
}
