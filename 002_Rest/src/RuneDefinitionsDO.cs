/*
 * Holds the rune definitions keyed by id.
 */
using System.Collections.Generic;

public class RuneDefinitionsDO : DomainObject
{
    private Dictionary<string, RuneDefinitionDO> _RuneDefinitions = new Dictionary<string, RuneDefinitionDO>();

    public RuneDefinitionsDO() {}

    public Dictionary<string, RuneDefinitionDO> RuneDefinitions
    {
        // Replacing the dictionary raises Change, but adding to or removing from the returned
        // dictionary does not.
        get { return _RuneDefinitions; }
        set { _RuneDefinitions = value; Change(); }
    }

    public RuneDefinitionDO FindRuneDefinition(string id)
    {
        RuneDefinitionDO runeDefinitionDO = null;
        // Returns null for an unknown id.
        RuneDefinitions.TryGetValue(id, out runeDefinitionDO);
        return runeDefinitionDO;
    }
}
