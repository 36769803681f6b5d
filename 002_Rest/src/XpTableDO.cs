using System.Collections.Generic;

/// <summary>
/// Maps zero-based row indexes to XP thresholds, with MaxLevel equal to the row count.
/// </summary>
public class XpTableDO : DomainObject
{
    public XpTableDO()
    {
    }

    private Dictionary<int, int> _XpTable = new Dictionary<int, int>();
    public Dictionary<int, int> XpTable
    {
        get { return _XpTable; }
    }

    public void AddRow(int index, int xp)
    {
        // Dictionary.Add throws ArgumentException on a duplicate index.
        _XpTable.Add(index, xp);
    }

    /// <summary>
    /// Level numbers start at 1
    /// </summary>
    public int GetXpForLevel(int level)
    {
        // Level 0 or a level above the row count throws KeyNotFoundException.
        return _XpTable[level - 1];
    }

    public int GetLevelForXp(int xp)
    {
        // This needs keys running from 0 without gaps. E.g. rows {0:100, 1:250}: xp 150 fails row
        // 0 and passes row 1, so it returns 1; xp 300 passes no row and returns 2.
        for (int i = 0; i < _XpTable.Count; i++)
        {
            if (xp < _XpTable[i])
                return i;
        }
        return _XpTable.Count;
    }

    public int MaxLevel
    {
        get
        {
            return _XpTable.Count;
        }
    }
}
