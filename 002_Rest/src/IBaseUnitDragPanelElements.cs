/// <summary>
/// Exposes the grid layouts, roster scroll view and category filter that a unit drag panel uses.
/// </summary>
public interface IBaseUnitDragPanelElements
{
    GridLayout Grid { get; }
    PaginatedGridLayout PaginatedGrid { get; }
    iGUI.iGUIScrollView RosterScrollView { get; }
    UnitFilterElements UnitCategoryFilter { get; }
}
