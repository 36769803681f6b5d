using System.Collections.Generic;

/// <summary>
/// Unit list shown a page at a time in drag panels.
/// </summary>
public interface IPaginatedCollection
{
    void Clear();
    float DragUnitElementHeight { get; }
    /// <summary>
    /// forceShow redraws at once even if nothing looks changed.
    /// </summary>
    void SetUnits(IEnumerable<UnitDO> units, bool forceShow = true);
    void SetFilteredUnits(IEnumerable<UnitDO> units, bool forceShow = true);
    /// <summary>
    /// Returns whether the page was shown; forceUpdate redraws it even when it is already current.
    /// </summary>
    bool ShowPage(int newCurrentPage, bool forceUpdate);
    /// <summary>
    /// Page size must be set before the units are set, or the pages are split using the old size.
    /// </summary>
    void SetNumberOfItemsPerPage(int itemsPerPage); //must be done before calling SetUnits(IEnumerable<UnitDO> units)
    int NumberOfItemsOnPage(int page);
    int NumberOfPages { get; }
    /// <summary>
    /// The index counts across all pages, not within the current page.
    /// </summary>
    UnitDragObject GetUnitAtIndex(int i);
    int NumberOfItems { get; }

    // Return an enumerable collection of 
    // UnitDragObjects across all pages (e.g. the roster of units
    // currently owned by the player).
    IEnumerable<UnitDragObject> DragObjects { get; }
    int CurrentPageIndex { get; }

    UnitDragObject FindUnitDragObject(string uuid);
    int FindUnitPageIndex(string uuid);
    /// <summary>
    /// Returns the indices of the first and last units in view.
    /// </summary>
    void FindVisibleUnitIndexRange(out int minIndex, out int maxIndex);
}
