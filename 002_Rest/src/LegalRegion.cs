/// <summary>
/// Region that decides which legal terms apply.
/// </summary>
public enum LegalRegion
{
    EU,                 // Designated EU_28
    ROW,                // All other countries that do business with HOD.
    /// <summary>
    /// GERMANY stands apart from EU in this list.
    /// </summary>
    GERMANY,
    NA,
    UNKNOWN
}
