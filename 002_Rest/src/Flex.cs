/*
 * Sets the width or height of the iGUIElement on the same GameObject, which Awake looks up and
 * logs when it is absent.
 */
using UnityEngine;
using iGUI;

public class Flex : MonoBehaviour {

	public float FlexShare = 1f;

	iGUIElement element;
	void Awake() {
		element = gameObject.GetComponent<iGUIElement>();
		if (element == null) {
			Debug.Log("Flex component attached to GameObject named " + gameObject.name + " which does not have an iGUIElement attached");
		}
	}

	public void FillWidth(float pixelWidth) {
		// Widths below 2.001 pixels are raised to 2.001.
		element.positionAndSize.width = Mathf.Max(2.001f, pixelWidth);
	}

	public void FillHeight(float pixelHeight) {
		element.positionAndSize.height = Mathf.Max(2.001f, pixelHeight);
	}
}
