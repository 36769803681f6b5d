using System.Collections.Generic;

/// <summary>
/// Holds XP tables keyed by string ID. Assigning the whole dictionary calls Change().
/// </summary>
public class XpTablesDO : DomainObject
{
    public XpTablesDO()
    {
    }

    private Dictionary<string, XpTableDO> _XpTables = new Dictionary<string, XpTableDO>();
    
    public Dictionary<string, XpTableDO> XpTables
    {
        get { return _XpTables; }
        set
        {
            _XpTables = value;
            Change();
        }
    }

    public XpTableDO FindTable(string tableId)
    {
        XpTableDO result;
        // TryGetValue leaves result null for an unknown ID, so callers get null instead of an
        // exception; a null tableId still throws.
        _XpTables.TryGetValue(tableId, out result);
        return result;
    }
}
