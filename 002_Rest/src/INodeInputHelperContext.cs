/// <summary>
/// Map context a node input helper calls back into, to check and change maps, report edges, update
/// scrolling and hand over released nodes.
/// </summary>
public interface INodeInputHelperContext
{
    bool CanChangeMaps(PanningDirection direction);

    IQuestMapDO CurrentMap { get; }

    MapNodes CurrentMapNodes { get; }

    void ChangeCurrentMap(int indexDelta, PanningDirection direction);

    void OnReachedLeftEdgeOfMap();

    void OnReachedRightEdgeOfMap();

    void OnNotOnEdgeOfMap();

    void OnUpdateHorizontalScroller(float position);

    void OnHandleNodeReleased(IQuestMapNodeDO node);
}
