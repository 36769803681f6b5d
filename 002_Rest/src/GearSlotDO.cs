/// <summary>
/// Domain Object for a single gear slot
/// </summary>
/// <description>
/// Provides meaning to the data fetched from server
/// </description>
public class GearSlotDO : DomainObject
{
    /// <summary>
    /// Default constructor
    /// </summary>
    public GearSlotDO() : base()
    {        
    }
}
