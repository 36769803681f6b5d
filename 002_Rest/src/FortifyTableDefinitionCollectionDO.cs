/*
 * Keeps one fortify table definition per archetype id and looks tables up by id. The id "default"
 * is used as the fallback table.
 */
using System.Collections.Generic;
using Protos;

public class FortifyTableDefinitionCollectionDO : DomainObject, ILoggable
{
    private const string DEFAULT_TABLE_ID = "default";

    private IProvider<FortifyTableDO> _fortifyTableProvider;

    private readonly Dictionary<string, FortifyTableDefinitionDO> _fortifyTables = new Dictionary<string, FortifyTableDefinitionDO>();

    public FortifyTableDefinitionCollectionDO()
    {
    }

    public void Populate(List<ArchetypeDef> archetypes, UnitDefinitionsDO unitDefs, FortifyBonusCalculatorDO fortifyCalculator)
    {
        // Repopulating discards every earlier table; if two archetypes share an id, the later one
        // wins.
        _fortifyTables.Clear();
        foreach(var archetype in archetypes)
        {
            _fortifyTables[archetype.Id] = new FortifyTableDefinitionDO(archetype, unitDefs, fortifyCalculator);
        }
    }

    public FortifyTableDefinitionDO FindTable(string uuid)
    {
        FortifyTableDefinitionDO table = null;
        // An unknown id leaves the value null, so callers get null rather than an exception.
        _fortifyTables.TryGetValue(uuid, out table);
        return table;
    }

    public FortifyTableDefinitionDO FindDefaultTable()
    {
        return FindTable(DEFAULT_TABLE_ID);
    }

    public int MaxNUmberOfSlots
    {
        get
        {
            // Stays -1 when no tables have been populated, and that case is logged.
            var max = -1;
            foreach(var table in _fortifyTables.Values)
            {
                if (max < table.NumberOfSlots)
                {
                    max = table.NumberOfSlots;
                }
            }
            if (max == -1)
            {
                this.LogError("Not able to determine the max number of fortify slots");
            }
            return max;
        }
    }
}
