/*
 * Holds one unit's leveling numbers (definition id, xp, level, power, health) plus a link to its
 * definition, whose level table supplies the XP thresholds for the current and next level.
 */
using ProtoBuf;

public class UnitLevelingStatsDO : DomainObject
{
    private int _definition_id;
    public int definition_id
    {
        get => _definition_id;
        set
        {
            _definition_id = value;
            Change();
        }
    }

    private int _xp;
    public int xp
    {
        get => _xp;
        set
        {
            _xp = value;
            Change();
        }
    }

    private int _level;
    public int level
    {
        get => _level;
        set
        {
            _level = value;
            Change();
        }
    }

    private int _power;
    public int power
    {
        get => _power;
        set
        {
            _power = value;
            Change();
        }
    }

    private int _health;
    public int health
    {
        get => _health;
        set
        {
            _health = value;
            Change();
        }
    }

    /// <summary>
    /// unitDef and its LevelTable must be set before reading these; level 3 reads the XP for level
    /// 3 here and the XP for level 4 in next_level_xp.
    /// </summary>
    public int current_level_xp => _unitDefinition.LevelTable.GetXpForLevel(_level);

    public int next_level_xp => _unitDefinition.LevelTable.GetXpForLevel(_level + 1);

    private UnitDefinitionDO _unitDefinition;
    public UnitDefinitionDO unitDef
    {
        get => _unitDefinition;
        set
        {
            _unitDefinition = value;
            Change();
        }
    }
}
