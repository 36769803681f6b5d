using System;
using System.Collections.Generic;

/// <summary>
/// Domain object for all gear definitions the player has available
/// </summary>
public class GearDefinitionsDO : DomainObject
{
    /// <summary>
    /// Null until it is assigned, so lookups fail before the definitions are loaded.
    /// </summary>
    private Dictionary<String, GearDefinitionDO> m_definitions;
   
    /// <summary>
    /// Default constructor
    /// </summary>
    public GearDefinitionsDO() : base()
    {
    }

    public Dictionary<String, GearDefinitionDO> GearDefinitions
    {
        get { return m_definitions; }
        set { m_definitions = value; Change(); }       
    }

    /// <summary>
    /// Gets the single GearDefinition for the given key string
    /// </summary>
    /// <description>
    /// Given the ID of a particular gear definition object, return that object
    /// if it is part of the loaded definitions.
    /// </description>    
    /// <param name="id">GUID ID of the desired gear definition object</param>
    /// <returns>the gear definition whose id matches the input, or null if not found</returns>
    public GearDefinitionDO GetGearDefinition(String id)
    {
        GearDefinitionDO def = null;

        // Throws if the map has not been set yet or if the id is null. A missing key gives null.
        m_definitions.TryGetValue(id, out def);

        return def;
    }
}
