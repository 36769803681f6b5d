using System.Collections.Generic;

/// <summary>
/// Domain object for all gear the player has
/// </summary>
public class GearListDO : DomainObject
{
    /// <summary>
    /// Built over this list in the constructor, and rebuilt after AddGear and RemoveGear so its
    /// filtered views stay current.
    /// </summary>
    private GearFilterSorter m_filter;
    private List<GearDO> m_list = new List<GearDO>();
   
    /// <summary>
    /// Default constructor
    /// </summary>
    public GearListDO() : base()
    {
        m_filter = new GearFilterSorter(this);
    }

    /// <summary>
    /// List of all the players gear
    /// </summary>
    public List<GearDO> GearList
    {
        get { return m_list; }
        // Replacing the list, or calling Clear, rebuilds the filter so its filtered views
        // reflect the new contents.
        set { m_list = value; m_filter.RebuildFilteredGear(); Change(); }        
    }

    public GearFilterSorter FilterSorter
    {
        get { return m_filter; }
    }

    //helper method
    public void AddGear( GearDO gear )
    {
        m_list.Add(gear);
        m_filter.RebuildFilteredGear();
        Change();
    }

    //helper method
    public void RemoveGear( string gearDefId )
    {
        int index = 0;
        foreach( GearDO gear in m_list )
        {
            if( gear.DefinitionId == gearDefId )
            {
                // It is safe to remove during the foreach only because the loop breaks straight
                // afterwards.
                m_list.RemoveAt(index);
                m_filter.RebuildFilteredGear();
                Change();
                break;
            }

            ++index;
        }        
    }

    public void Clear()
    {
        m_list.Clear();
        m_filter.RebuildFilteredGear();
        Change();
    }

    public bool PutsOverMaxGearSizeLimit( int gearToAdd )
    {
        // Strictly greater than the limit. For example, 95 pieces plus 5 against a limit of 100 is
        // allowed, but plus 6 is not.
        return ( m_list.Count + gearToAdd ) > Config.Instance.GetPlayerMaxGearSize();
    }

    public IEnumerable<GearDO> FindGearForFilter(GearCategories category)
    {
        return m_filter.FindGearForFilter(category);
    }

    public int CountGearForFilter(GearCategories category)
    {
        return m_filter.CountGearForFilter(category);
    }
}
