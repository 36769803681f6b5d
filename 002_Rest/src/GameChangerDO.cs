/*
 * Decides whether a unit passes one event filter built from a protobuf message. The constructor
 * splits the comma-separated value into strings and casts the numeric type into a filter kind, and
 * Matches compares those strings against the unit's definition in the way that kind calls for.
 */
using System;

public class GameChangerDO : DomainObject
{

    GameEventDO.GameChangerTypes _type;
    public GameChangerDO(Protos.GameChanger gameChanger)
    {
        // Split keeps spaces and empty entries, so "A, B" yields "A" and " B", and " B" will not
        // equal a group or id of "B" in the exact matches below.
        _values = gameChanger.Value.Split(',');
        _type = (GameEventDO.GameChangerTypes)gameChanger.Type;
    }

    public GameEventDO.GameChangerTypes Type
    {
        get { return _type; }
    }

    string[] _values;

    public string[] Values
    {
        get { return _values; }
    }

    /// <summary>
    /// Kinds without a case here, such as NO_FILTER, RUNE and RARITY, fall through to false; GIANT
    /// ignores the values and reads only the unit's flag.
    /// </summary>
    public bool Matches(UnitDO unit)
    {
        switch (_type)
        {
            case GameEventDO.GameChangerTypes.FACTION:
       
                // True as soon as any listed faction is among the unit's factions.
                foreach (string s in _values)
                {
                    UnitFaction f = EnumUtil.Parse<UnitFaction>(s); 
                    if (unit.UnitDef.Faction.AsList().Contains(f))
                    {
                        return true;
                    }
                }
                break;

            case GameEventDO.GameChangerTypes.GIANT:
                return unit.UnitDef.Giant;

            case GameEventDO.GameChangerTypes.GROUP:
                foreach (string group in unit.UnitDef.Groups)
                {
                    if (Array.IndexOf(_values, group) > -1)
                        return true;
                }
                break;

            case GameEventDO.GameChangerTypes.INITIATIVE:
                // Numbers are compared as text, so value "3" matches initiative 3 but "03" does
                // not.
                return Array.IndexOf(_values, unit.UnitDef.Initiative.ToString()) > -1;

            case GameEventDO.GameChangerTypes.UNIT_ID:
                return Array.IndexOf(_values, unit.UnitDef.Id.ToString()) > -1;

            case GameEventDO.GameChangerTypes.UNIT_TARGET:
                return Array.IndexOf(_values, unit.UnitDef.AbilityUnitTarget.ToString()) > -1;

            case GameEventDO.GameChangerTypes.SPECIALTY:
                foreach (string specialty in unit.UnitDef.Specialties)
                {
                    if (Array.IndexOf(_values, specialty) > -1)
                        return true;
                }
                break;
        }

        return false;
    }
}
