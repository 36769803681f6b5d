using iGUI;
using UnityEngine;

/// <summary>
/// Class represents a Paginated Grid layout, i.e. a vertical scroll of a set of paginated collections
/// of in game units that link to further lists of items, such as Roster, or Chaos Rift Leaderboard
/// </summary>
public class PaginatedGridLayout : MonoBehaviour
{
    [SerializeField]
    private GridLayout _grid; // Encapsulates the Grid that houses each Grid Element
    [SerializeField]
    private iGUIScrollView _scrollView; // Encapsulates the scrolling that pans up and down the Grid
    [SerializeField]
    private iGUIButton _nextButton; // Encapsulates the behaviour of the next page navigator button
    [SerializeField]
    private iGUIButton _previousButton; // Encapsulates the behaviour of the previous page navigator button
    private IPaginatedCollection _collection; // Collection to be represented on this Grid Layout

    // Backing properties.
    public UnitDragObject ConstantUnit { get; private set; }

    // Unity functions.

    private void Awake()
    {
        if (_nextButton != null)
        {
            _nextButton.clickUpCallback = OnLoadNext;
        }
        if (_previousButton != null)
        {
            _previousButton.clickUpCallback = OnLoadPrevious;
        }
    }

    // UI callbacks.
    private void OnLoadPrevious(iGUIElement element = null)
    {
        // show previous page.
        ShowPage(_collection.CurrentPageIndex - 1);
    }

    private void OnLoadNext(iGUIElement element = null)
    {
        // show next page.
        ShowPage(_collection.CurrentPageIndex + 1);
    }

    /// <summary>
    /// Sets the collection that this 
    /// pagination utility shifts between paged regions of.
    /// </summary>
    /// <param name="collection"></param>
    public void SetCollection(IPaginatedCollection collection)
    {
        _collection = collection;
    }

    /// <summary>
    /// Shows the page with the given index.
    /// </summary>
    /// <param name="newPageIndex">Index of page to show.</param>
    /// <param name="force">If true, the page will be shown regardless of if it is active or not.</param>
    public void ShowPage(int newPageIndex, bool force = false)
    {
        // Find out what elements are currently visible.
        int currentlyVisibleUnitStart;
        int currentlyVisibleUnitEnd;
        // This range is read before the page changes. A -1 at either end means nothing is visible,
        // so the view is not re-anchored below.
        _collection.FindVisibleUnitIndexRange(out currentlyVisibleUnitStart, out currentlyVisibleUnitEnd);

        // This is used to determine if we need to retain our grid display.
        bool withinRange = currentlyVisibleUnitStart != -1 && currentlyVisibleUnitEnd != -1;
        int currentPageIndex = withinRange ? _collection.CurrentPageIndex : -1;

        // Compute all of the display states for the given collection, enabling the page as required.
        if (!_collection.ShowPage(Mathf.Clamp(newPageIndex, 0, _collection.NumberOfPages), force))
        {
            // If the collection refuses the page, the buttons, layout, scroll position and
            // ConstantUnit all keep their previous state.
            return;
        }

        // Get the new visible indices (after the page change).
        int newVisibleUnitStart;
        int newVisibleUnitEnd;
        _collection.FindVisibleUnitIndexRange(out newVisibleUnitStart, out newVisibleUnitEnd);

        // Update navigation options.
        var previousPageItemCount = _collection.NumberOfItemsOnPage(_collection.CurrentPageIndex - 1);
        // The previous page's count is kept in a variable because it also decides whether the
        // previous button is enabled.
        _grid.UpdatePreviousButtonText("SQUAD_ROSTER_PREVIOUS_PAGE", previousPageItemCount);
        _grid.UpdateNextButtonText("SQUAD_ROSTER_NEXT_PAGE", _collection.NumberOfItemsOnPage(_collection.CurrentPageIndex + 1));
        // Next is offered only while the current index is below the last page index, NumberOfPages
        // - 1.
        _grid.ToggleNextButton(_collection.CurrentPageIndex < _collection.NumberOfPages - 1);
        _grid.TooglePreviousButton(_collection.CurrentPageIndex > 0 && previousPageItemCount > 0);

        // Update Layout immediately.
        _grid.UpdateLayout(true);
        // Layout is applied now and again one frame later. The scroll positions below use the
        // rects as they are in this frame.
        GridLayout.UpdateLayoutAfterOneFrame(_grid, true);

        // If we're going to a further page, pan above the 'previous button', if present.
        if (withinRange && currentPageIndex < _collection.CurrentPageIndex)
        {
            // Display the Unit that used to be on the center of the screen.
            ConstantUnit = _collection.GetUnitAtIndex((newVisibleUnitEnd + currentlyVisibleUnitEnd + 1) / 2);

            // We need to re-regulate our scroll position to maintain the top unit (or the previous button) position.
            int numVisibleUnits = currentlyVisibleUnitEnd - newVisibleUnitStart + 1;
            // Going forward, this anchors to half the span from the new start to the old end,
            // minus the view height. For example, an old end of 19, a new start of 10 and units 50
            // high give 10 units: ceil(250) - 400 = -150 for a 400-high view.
            float startPos = Mathf.Ceil(numVisibleUnits * _collection.DragUnitElementHeight / 2.0f) - _scrollView.rect.height;
            // If the previous button is visible, account for it.
            if (_previousButton != null)
            {
                // An enabled previous button adds twice its height. A disabled one adds nothing.
                startPos += 2.0f * (_previousButton.enabled ? _previousButton.rect.height : 0);
            }
            _scrollView.setVerticalScrollPosition(startPos);
        }
        else if (withinRange && currentPageIndex != _collection.CurrentPageIndex)
        {
            // Display the Unit that used to be on the center of the screen.
            ConstantUnit = _collection.GetUnitAtIndex((currentlyVisibleUnitStart + newVisibleUnitStart - 1) / 2);

            // We need to re-regulate our scroll position.
            int numVisibleUnits = currentlyVisibleUnitStart - newVisibleUnitStart;
            // Going backward, this uses half the units between the new and old starts. For
            // example, an old start of 20, a new start of 10 and units 50 high give ceil(10 * 50 /
            // 2) = 250.
            float startPos = Mathf.Ceil(numVisibleUnits * _collection.DragUnitElementHeight / 2.0f);
            // If the previous button is not visible, account for it.
            if (_previousButton != null)
            {
                // This is the mirror of the forward case: the button's height is removed only when
                // the button is disabled.
                startPos -= _previousButton.enabled ? 0 : _previousButton.rect.height;
            }
            _scrollView.setVerticalScrollPosition(startPos);
        }
        else
        {
            // Display the Unit on the center of the new page view.
            ConstantUnit = _collection.GetUnitAtIndex((newVisibleUnitEnd + newVisibleUnitStart) / 2);
        }
    }

    public void ResetScrollPosition()
    {
        // A position of 0 is the top of the scroll view.
        _scrollView.setVerticalScrollPosition(0.0f);
    }
}
