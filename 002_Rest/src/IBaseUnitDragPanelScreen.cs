/// <summary>
/// Returns an empty grid slot object, chosen by the isGiant flag.
/// </summary>
public interface IBaseUnitDragPanelScreen
{
    UnityEngine.GameObject GetEmptyGridLocation(bool isGiant);
}
