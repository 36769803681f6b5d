/*
 * Holds a unit's faction set as a bitmask and keeps a list of the factions it contains, rebuilt on
 * every Value assignment. The single-faction checks read the mask, while isMulti and
 * getFactionAgainst use the list.
 */
using System.Collections.Generic;

public class UnitFactionDO : DomainObject
{
    private int _Value;
    /// <summary>
    /// Rebuilt in a fixed black, white, red, blue order; Value 0 gives just NONE, and Value 5 gives
    /// BLACK then RED.
    /// </summary>
    private List<UnitFaction> list = new List<UnitFaction>();

    public UnitFactionDO(int value)
    {
        Value = value;
    }

    public int Value
    {
        get => _Value;
        set
        {
            _Value = value;
            list.Clear();
            if (isNone())
            {
              list.Add(UnitFaction.NONE);
            }
            else
            {
              if (isBlack())
                  list.Add(UnitFaction.BLACK);
              if (isWhite())
                  list.Add(UnitFaction.WHITE);
              if (isRed())
                  list.Add(UnitFaction.RED);
              if (isBlue())
                  list.Add(UnitFaction.BLUE);
            }

            Change();
        }
    }

    public bool isNone()
    {
        return _Value == 0;
    }

    public bool isBlack()
    {
        return (1 & _Value) == 0 ? false : true;
    }

    public bool isWhite()
    {
        return (2 & _Value) == 0 ? false : true;
    }

    public bool isRed()
    {
        return (4 & _Value) == 0 ? false : true;
    }

    public bool isBlue()
    {
        return (8 & _Value) == 0 ? false : true;
    }

    /// <summary>
    /// Counts list entries, so Value 5 (black and red) is multi, while Value 0, whose list holds
    /// only NONE, is not.
    /// </summary>
    public bool isMulti()
    {
        return list.Count > 1;
    }

    public bool SharesAnyFactionWith(UnitFactionDO toCompare)
    {
        return
               (isBlue() && toCompare.isBlue())
            || (isBlack() && toCompare.isBlack())
            || (isRed() && toCompare.isRed())
            || (isWhite() && toCompare.isWhite())
            ;
    }

    public UnitFaction getFactionAgainst(UnitFactionDO targetFaction)
    {
        // Shifts the target mask down one bit before masking it with this Value: self 3 against
        // target 4 gives 3 & 2 = 2. The first listed faction whose int value overlaps that mask is
        // returned, else NONE.
        int shiftyFaction = Value & (targetFaction.Value >> 1);

        foreach (UnitFaction faction in this.list)
        {
            if(((int)faction & shiftyFaction) != 0)
            {
                return faction;
            }
        }

        return UnitFaction.NONE;
    }

    /// <summary>
    /// Returns the internal list itself, so a caller's edits change isMulti and later lookups.
    /// </summary>
    public List<UnitFaction> AsList()
    {
        return list;
    }
}
