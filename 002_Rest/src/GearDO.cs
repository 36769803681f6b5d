using UnityEngine;

/// <summary>
/// Gear Domain Object
/// </summary>
/// <description>
/// Provides meaning to the data fetched from server
/// </description>
public class GearDO : DomainObject
{
    private string m_id;                //the ID of this gear from the database
    private string m_defId;             //the ID of the GearDefinition that this gear represents
    /// <summary>
    /// Refreshed only in the DefinitionId setter, so definitions loaded later are not picked up
    /// until DefinitionId is set again.
    /// </summary>
    private GearDefinitionDO m_gearDef; //cached reference. see DefinitionId setter.

    /// <summary>
    /// Default constructor
    /// </summary>
    public GearDO() : base()
    {
    }

    /// <summary>
    /// A string (GUID) which is the database ID of this piece of gear.
    /// </summary>
    public string Id
    {
        get { return m_id; }
        set { m_id = value; Change(); }
    }

    /// <summary>
    /// String ID of the GearDefinitionDO
    /// </summary>
    public string DefinitionId
    {
        get { return m_defId; }
        set
        {
            m_defId = value;

            // GetGearDefinition uses the id as a dictionary key, so a null id, or a definitions
            // map that has not been loaded yet, throws here before Change runs.
            m_gearDef = (_domain ?? Injector.Instance.Get<Domain>()).GearDefinitions.GetGearDefinition(m_defId);
            if( m_gearDef == null && Debug.isDebugBuild)
            {
                Log.Warning("Gear definition ID " + m_defId + " not found");
            }

            Change();
        }
    }
    
    public GearDefinitionDO GearDefintion
    {
        get { return m_gearDef; }
    }

    public string Icon
    {
        // Without a definition, Icon and Rarity return neutral defaults instead of throwing.
        get { return m_gearDef == null ? string.Empty : m_gearDef.Icon; }
    }

    public RarityEnum Rarity
    {
        get { return m_gearDef == null ? RarityEnum.Undefined : m_gearDef.Rarity; }
    }
}
