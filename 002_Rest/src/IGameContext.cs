/// <summary>
/// A context holding global State
/// </summary>
public interface IGameContext
{
    /// <summary>
    /// The caller supplies the value returned when no filter has been set.
    /// </summary>
    UnitCategories GetCurrentFortifyFilter(UnitCategories defaultValue);
    void SetCurrentFortifyFilter(UnitCategories type);

    /// <summary>
    /// Flag pair controlling a warning shown when fortified units are slotted.
    /// </summary>
    bool GetShouldShowWarningWhenSlottingFortifiedUnits();
    void SetShouldShowWarningWhenSlottingFortifiedUnits(bool value);

    /// <summary>
    /// Records whether the newsfeed tap telemetry has already been sent.
    /// </summary>
    bool GetHasSentNewsfeedItemTappedTelemetry();
    void SetHasSentNewsfeedItemTappedTelemetry(bool value);

    /// <summary>
    /// Here the setter comes first and the getter name drops Should, unlike the fortified pair
    /// above.
    /// </summary>
    void SetShowWarningWhenSlottingGearedUnits(bool value);
    bool GetShowWarningWhenSlottingGearedUnits();
}
