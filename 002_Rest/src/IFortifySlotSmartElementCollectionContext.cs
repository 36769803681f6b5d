/// <summary>
/// Pool for fortify slot elements, which should be released after use.
/// </summary>
public interface IFortifySlotSmartElementCollectionContext
{
    FortifySlotSmartElements GetSmartElementFromPool();

    void ReleaseSmartElementToPool(FortifySlotSmartElements elements);
}
