/*
 * Describes one key inventory item: its name, id, maximum count, small and large icon strings and
 * tint color. Every setter stores the value and then calls Change(), so each assignment goes
 * through the base object's change call, even when the value is the same as before.
 */
using System.Security;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class NexusKeyDefinitionDO : DomainObject
{
    private string _InventoryName;
    private int _InventoryId;
    private int _InventoryMax;
    private string _SmallIcon;
    private string _LargeIcon;
    /// <summary>
    /// Defaults to white until a tint is assigned.
    /// </summary>
    private Color _TintColor = Color.white;


    public NexusKeyDefinitionDO()
    {
    }

    public string InventoryName
    {
        get
        {
            return _InventoryName;
        }
        set
        {
            _InventoryName = value;
            Change();
        }
    }

    public int InventoryId
    {
        get
        {
            return _InventoryId;
        }
        set
        {
            _InventoryId = value;
            Change();
        }
    }

    public int InventoryMax
    {
        get
        {
            return _InventoryMax;
        }
        set
        {
            _InventoryMax = value;
            Change();
        }
    }

    public string SmallIcon
    {
        get 
        { 
            return _SmallIcon; 
        }
        set
        {
            _SmallIcon = value;
            Change();
        }
    }

    public string LargeIcon
    {
        get
        {
            return _LargeIcon;
        }
        set
        {
            _LargeIcon = value;
            Change();
        }
    }

    public Color TintColor
    {
        get
        {
            return _TintColor;
        }
        set
        {
            _TintColor = value;
            Change();
        }
    }
}
