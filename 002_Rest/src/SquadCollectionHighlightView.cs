using iGUI;
using UnityEngine;

/// <summary>
/// A highlight laid over one squad slot button of the SquadCollectionView beside it, to point the
/// player at a slot that was just unlocked. The highlight stays until TurnOffHighlight.
/// </summary>
public class SquadCollectionHighlightView : MonoBehaviour
{
	[SerializeField]
	private iGUIImage _highlightImage;

	private int _highlightedIndex = -1;

	/// <summary>
	/// The index of the highlighted slot, or -1 when none is.
	/// </summary>
	public int HighlightedIndex
	{
		get { return _highlightedIndex; }
	}

	public void HighlightSquadSlot(iGUIButton slotButton, int index)
	{
		_highlightedIndex = index;
		Rect slotRect = slotButton.getAbsoluteRect();
		Rect containerRect = _highlightImage.container.getAbsoluteRect();
		_highlightImage.setPositionAndSize(new Rect(slotRect.x - containerRect.x, slotRect.y - containerRect.y, slotRect.width, slotRect.height));
		_highlightImage.setEnabled(true);
	}

	public void TurnOffHighlight()
	{
		_highlightedIndex = -1;
		_highlightImage.setEnabled(false);
	}
}
