/*
 * Holds the list of key definitions and finds one by inventory id or by inventory name.
 */
using System.Security;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class NexusKeyDefinitionsDO : DomainObject
{
    private List<NexusKeyDefinitionDO> _NexusKeyDefinitions = new List<NexusKeyDefinitionDO>();

    public NexusKeyDefinitionsDO()
    {
    }

    public List<NexusKeyDefinitionDO> NexusKeyDefinitions
    {
        get
        {
            return _NexusKeyDefinitions;
        }
        set
        {
            _NexusKeyDefinitions = value;
            // Only replacing the whole list calls Change(); adding to or removing from the list in
            // place does not.
            Change();
        }
    }

    public NexusKeyDefinitionDO GetKeyDefinition(int inventoryId)
    {
        // List.Find returns the first match in list order, or null when none matches.
        return NexusKeyDefinitions.Find(x => x.InventoryId == inventoryId);
    }

    public NexusKeyDefinitionDO GetKeyDefinition(string inventoryName)
    {
        return NexusKeyDefinitions.Find(x => x.InventoryName == inventoryName);
    }
}
