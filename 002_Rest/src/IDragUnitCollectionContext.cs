/// <summary>
/// Fills unit portraits for drag objects, and lends portrait elements from a pool that takes them
/// back on release.
/// </summary>
public interface IDragUnitCollectionContext
{
    void SetUnitPortraitData(UnitDragObject dragObject);

    UnitSmartElements GetUnitPortraitFromPool();
    void ReleasePortraitToPool(UnitSmartElements elements);
}
