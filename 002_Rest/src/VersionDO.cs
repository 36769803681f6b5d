/// <summary>
/// Holds asset, store and units version values. Every setter stores the value and then calls the
/// inherited Change(), even when the value is unchanged.
/// </summary>
public class VersionDO : DomainObject
{
    private int _AssetVersion;
    public int AssetVersion
    {
        get
        {
            return _AssetVersion;
        }
        set
        {
            _AssetVersion = value;
            Change();
        }
    }

    private string _StoreVersion;
    public string StoreVersion
    {
        get
        {
            return _StoreVersion;
        }
        set
        {
            _StoreVersion = value;
            Change();
        }
    }

    private string _UnitsVersion;
    public string UnitsVersion
    {
        get
        {
            return _UnitsVersion;
        }
        set
        {
            _UnitsVersion = value;
            Change();
        }
    }
}
